/*
 * Popup that shows a signed amount, drifts up while fading, and then hides itself; it resets its
 * position, text and opacity each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class repUp : MonoBehaviour {

	public UnityEngine.UI.Text Money;
	public int money;
	public Sprite[] sprit;
	
	void OnEnable()
	{
		if(money>0)
		{
			gameObject.GetComponent<Image>().sprite=sprit[0];
		}
		else
		{
			gameObject.GetComponent<Image>().sprite=sprit[1];
		}
		transform.localPosition=new Vector3(-30,50,0);
		if(money>0)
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
	
	void FixedUpdate () {

		transform.Translate(Vector2.up*2*Time.deltaTime);
		// The text loses 2/255 alpha per physics step and the image 1/255, so the text reaches 0.2
		// after about 102 steps and the popup hides with the image near 0.6.
		transform.GetChild(0).gameObject.GetComponent<Text>().color-=new Color32(0,0,0,2);
		gameObject.GetComponent<Image>().color-=new Color32(0,0,0,1);
		if(transform.GetChild(0).gameObject.GetComponent<Text>().color.a<=0.2f)
		{
			gameObject .SetActive(false);
		}

	}
}
