using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks a random sprite each time the menu starts.
/// </summary>
public class MenuStart : MonoBehaviour
{

    public Sprite[] sprit;
	// Use this for initialization
	void Start ()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = sprit[Random.Range(0, sprit.Length)];
	}

	// Update is called once per frame
	void Update ()
    {
	
	}
}
