/*
 * Drives the main menu panels. panels[0] is shown on Awake, hidden once GBNHZinit reports loading
 * through LoadOff, and shown again for 1.5 s before Next loads scene 1. The listener is removed in
 * OnDestroy so a destroyed menu is not called back after the scene changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Menu : MonoBehaviour {

	public static Menu Instance;
	public AudioSource buttonClick;
	public AudioClip click;
	public GameObject[] panels;
	bool sett;

	void Awake()
	{
		panels[0].SetActive(true);
		Instance=this;
		GBNHZinit.AddOnLoadListener(LoadOff);
	}

	void LoadOff(bool off)
	{
		panels[0].SetActive(false);
	}
	
	void OnDestroy()
	{
		GBNHZinit.RemoveOnLoadListener(LoadOff);
	}
	
	public void BClick()
	{
		buttonClick.PlayOneShot(click);
	}
	public void License()
	{
		BClick();
		if(!panels[1].active )
		{
			panels[1].SetActive(true);
		}
		else
		{
			panels[1].SetActive(false);
		}
	}

	public void PlayLevel()
	{
		BClick();
		panels[2].SetActive(true);
		panels[3].SetActive(false);
		panels[4].SetActive(true);
	}
	
	public void Next()
	{
		StartCoroutine("StartLevel");
	}
	
	public IEnumerator StartLevel()
	{
		panels[0].SetActive(true);
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(1);
	}
	

}
