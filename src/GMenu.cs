/*
 * Handles the in-game pause and menu buttons: each plays a click, logs an event name, and then
 * pauses, resumes or loads a scene. Pause and PauseOff switch Time.timeScale between 0 and 1 and
 * show or hide panel[1], and pause is cleared only 0.2 s after resuming.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GMenu : MonoBehaviour {

	public static GMenu Instance;
	public GameObject[] panel;
	public AudioSource buttonClick;
	public AudioClip click;
	public bool pause;
	private Camera cam;
	public float screenAspect;
	float width;
	float heigth;

	void Awake()
	{
		Instance=this;
		panel[0].SetActive(false);
	}
	public void GoToMenu()
	{
		// Time.timeScale is global and survives a scene load, so every scene change here first
		// sets it back to 1.
		Time.timeScale=1;
		AudioControll.Instance.BClick();
		Application.LoadLevel(0);
		LANRIDORFlurry .Instance.pSetEventStr("Tap Main Menu PW");
	}
	
	public void Pause()
	{
		pause=true;
		AudioControll.Instance.BClick();
		Time.timeScale=0;
		panel[1].SetActive(true);
		GBNHZshow.Instance.Show("pause");
		LANRIDORFlurry .Instance.pSetEventStr("Tap Pause Button");
	}
	public void PauseOff()
	{
		AudioControll.Instance.BClick();
		Time.timeScale=1;
		panel[1].SetActive(false);
		LANRIDORFlurry.Instance.pSetEventStr("Tap Resume PW");
		StartCoroutine("paus");
	}

	IEnumerator paus()
	{
		yield return new WaitForSeconds(0.2f);
		pause=false;
	}

	public void Replay()
	{
		Time.timeScale=1;
		AudioControll.Instance.BClick();
		LANRIDORFlurry .Instance.pSetEventStr("Tap Replay PW");
		Application.LoadLevel(1);
	}

	public void Restart()
	{
		Time.timeScale=1;
		AudioControll.Instance.BClick();
		// Restart differs from Replay only by this saved flag; both load scene 1.
		PlayerPrefs.SetInt("rest",1);
		LANRIDORFlurry .Instance.pSetEventStr("Tap Restart PW");
		Application.LoadLevel(1);
	}
	public void GetMoney()
	{
		InventoriControll.Instance.GetMoney(50000);
	}
	public void GetExp()
	{
		InventoriControll.Instance.GetExp(60000);
	}
	public void DropSave()
	{
		// Wipes every saved key, including the quest keys QuestControll reads, before reloading
		// scene 1.
		PlayerPrefs.DeleteAll();
		Application.LoadLevel(1);
	}
}
