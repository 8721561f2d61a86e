/*
 * Rocks the object about its z axis, turning at speed degrees per second and reversing every time
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Rotate : MonoBehaviour {
	public bool rot;
	public float speed;
	public float time;

	/// <summary>
	/// Each coroutine sets rot itself, so rot false starts with the positive turn; speed 30 and
	/// time 1 turn the object 30 degrees out and back every 2 s.
	/// </summary>
	void Start () {
		if (!rot)
		{
			StartCoroutine("OnMoveLeft");
		}
		else
		{
			StartCoroutine("OnMoveRight");
		}
	}
	
	void Update () {
		if (rot) 
		{
			gameObject.transform.Rotate(Vector3.forward * speed * Time.deltaTime);
		}
		else
		{
			gameObject.transform.Rotate (Vector3.forward*-speed * Time.deltaTime);
		}
	}
	public IEnumerator OnMoveLeft() {
		rot=true;
		yield return new WaitForSeconds(time);
		StartCoroutine("OnMoveRight");
	}
	public IEnumerator OnMoveRight() {
		rot=false;
		yield return new WaitForSeconds(time);
		StartCoroutine("OnMoveLeft");
		
	}
}
