using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Arrow that moves between its rest position and an offset by xx and yy.
/// </summary>
public class Strelka : MonoBehaviour {
	public Vector2 pos;
	public Vector2 EndPos;
	public float xx;
	public float yy;
	public bool left;
	public float speed;
	public float time;
	public bool move;
	
	void Start () {
		
		StartCoroutine("Up");
		
	}
	void OnEnable()
	{
		// The rest position is taken each time the object is enabled; OnDisable puts the arrow back
		// there first, so a disable in mid-move doesn't shift the base.
		pos=gameObject.transform.localPosition;
		if(!left)
		{
			// left mirrors the x offset.
			EndPos=new Vector2(gameObject.transform.localPosition.x+xx,gameObject.transform.localPosition.y+yy);
		}
		else
		{
			EndPos=new Vector2(gameObject.transform.localPosition.x-xx,gameObject.transform.localPosition.y+yy);
		}
		// Start also starts Up, so on first enable two chains run at the same time.
		StartCoroutine("Up");
	}
	void OnDisable()
	{
		transform.localPosition=pos;
	}
	void Update () {
		
		if(move)
		{
			transform.localPosition= Vector2.MoveTowards(transform.localPosition,EndPos,speed*Time.deltaTime);
		}
		else
		{
			transform.localPosition= Vector2.MoveTowards(transform.localPosition,pos,speed*Time.deltaTime);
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
