/*
 * Pulses the object's local scale, growing for time seconds and shrinking for time seconds in
 * turn. up picks the first phase, and left limits the change to x.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scale : MonoBehaviour {
	bool move;
	public float ScaleValue;
	public float time;
	Vector3 stScale;
	
	public bool up;
	public bool left;
	
	void OnEnable()
	{
		// The rest scale; OnDisable puts it back, so a disable in mid-pulse doesn't shift the base.
		stScale=new Vector3(1,1,1);
		if(!up)
		{
			StartCoroutine("Down");
		}
		else
		{
			StartCoroutine("Up");
		}
	}
	void OnDisable()
	{
		transform.localScale=stScale;
	}
	void Update () {
		if(!left)
		{
			if(move)
			{
				// ScaleValue is in units per second: 0.2 with time 0.5 changes the scale by 0.1
				// per phase, so when starting with Down it goes from 1 to 0.9 and back.
				transform.localScale+=new Vector3(ScaleValue*Time.deltaTime,ScaleValue*Time.deltaTime,0);
			}
			else
			{
				transform.localScale-=new Vector3(ScaleValue*Time.deltaTime,ScaleValue*Time.deltaTime,0);
			}
		}
		else
		{
			if(move)
			{
				transform.localScale+=new Vector3(ScaleValue*Time.deltaTime,0,0);
			}
			else
			{
				transform.localScale-=new Vector3(ScaleValue*Time.deltaTime,0,0);
			}
		}
	}
	public IEnumerator Up() {
		move=true;
		yield return new WaitForSeconds(time);
		StartCoroutine("Down");
	}
	public IEnumerator Down() {
		move=false;
		yield return new WaitForSeconds(time);
		StartCoroutine("Up");
		
	}
}
