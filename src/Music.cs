/*
 * Starts the attached AudioSource and keeps its object alive across scene loads; Sound does
 * nothing.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public AudioClip[] clip;
	public static Music Instance;
	// Use this for initialization
	void Start () {
		Instance=this;
		gameObject.GetComponent<AudioSource>().Play();
		DontDestroyOnLoad(gameObject);
	}
	public void Sound()
	{
	}
}
