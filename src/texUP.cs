/*
 * Shows a signed amount that floats up and fades out before hiding itself; with NexLevel set, it
 * stays still and hides after 4 seconds instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class texUP : MonoBehaviour {
	
	public UnityEngine.UI.Text Money;
	public int money;
	
	public bool NexLevel;
	
	void OnEnable()
	{
		if(!NexLevel)
		{
			// Only y is reset, to -30, so each popup keeps the x it was placed at.
			transform.localPosition=new Vector3(transform.localPosition.x,-30,0);
			// Zero counts as a gain here and is shown as +0.
			if(money>=0)
			{
				Money.text="+"+money.ToString();
			}
			else
			{
				Money.text=money.ToString();
			}
			gameObject.GetComponent<Image>().color=new Color32(255,255,255,255);
			transform.GetChild(0).gameObject.GetComponent<Text>().color=new Color32(255,255,255,255);
		}
		else
		{
			StartCoroutine("NextLvl");
		}
	}
	
	void FixedUpdate () {
		if(!NexLevel)
		{
			transform.Translate(Vector2.up*2*Time.deltaTime);
			transform.GetChild(0).gameObject.GetComponent<Text>().color-=new Color32(0,0,0,2);
			gameObject.GetComponent<Image>().color-=new Color32(0,0,0,2);
			if(transform.GetChild(0).gameObject.GetComponent<Text>().color.a<=0.2f)
			{
				gameObject .SetActive(false);
			}
		}

	}
	IEnumerator NextLvl()
	{
		yield return new WaitForSeconds(4);
		gameObject .SetActive(false);
	}
}
