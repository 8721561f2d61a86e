/*
 * Picks sprite[0] when the system language is Russian and sprite[1] for any other language.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiImage : MonoBehaviour {

	public Sprite[] sprite;

	void Awake()
	{
		if(Application.systemLanguage==SystemLanguage.Russian)
		{
			gameObject.GetComponent<Image>().sprite=sprite[0];
		}
		else
		{
			gameObject.GetComponent<Image>().sprite=sprite[1];
		}
	}
}
