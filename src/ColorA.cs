/*
 * Pulses the alpha of one graphic on obj between about 0.4 and 1. The graphic is a Text when Text
 * is set, otherwise an Image when UI is set, otherwise a SpriteRenderer. Update moves alpha each
 * frame in the direction held by col. Drop returns the graphic to opaque white and switches the
 * component off, and OnDisable does the same reset whenever the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorA : MonoBehaviour {
	bool col;
	float alfa;
	/// <summary>
	/// Alpha step per frame in 0 to 255 units; Color32 converts to Color, so 10 adds or removes
	/// 10/255, about 0.04. The step is applied per frame, so the pulse rate follows the frame rate.
	/// </summary>
	public byte speed;

	public bool UI;
	public bool Text;
	public bool thisGameObject;

	public GameObject obj;

	void Start () {
		// obj is set here only when thisGameObject is true; otherwise it is given in the inspector.
		if(thisGameObject)
		{
			obj=gameObject;
		}
	}
	void OnDisable()
	{
		if(Text)
		{
			obj.gameObject.GetComponent<Text>().color=new Color32(255,255,255,255);
		}
		else if(!UI && !Text)
		{
			obj.gameObject.GetComponent<SpriteRenderer>().color=new Color32(255,255,255,255);
		}
		else if(!Text)
		{
			obj.gameObject.GetComponent<Image>().color=new Color32(255,255,255,255);
		}
	}
	void Update () {
		if(Text)
		{
			alfa=obj.gameObject.GetComponent<Text>().color.a;
			if (col)
			{
			 obj.gameObject.GetComponent<Text>().color+=new Color32(0,0,0,speed);
			}
			else
			{
			 obj.gameObject.GetComponent<Text>().color-=new Color32(0,0,0,speed);
			}
			
			
			// alfa is read before this frame's change, so the direction flips one frame after a
			// limit is crossed and alpha can pass it by up to one step.
			if(alfa<=0.4f)
			{
				col=true;
			}
			if(alfa>=1)
			{
				col=false;
			}
		}
		if(!UI && !Text)
		{
			alfa=obj.gameObject.GetComponent<SpriteRenderer>().color.a;
			if (col)
			{
			obj.gameObject.GetComponent<SpriteRenderer>().color+=new Color32(0,0,0,speed);
			}
			else
			{
			obj.gameObject.GetComponent<SpriteRenderer>().color-=new Color32(0,0,0,speed);
			}
			
			
			if(alfa<=0.4f)
			{
				col=true;
			}
			if(alfa>=1)
			{
				col=false;
			}
		}
		else if(!Text)
		{
			alfa=obj.gameObject.GetComponent<Image>().color.a;
			if (col)
			{
			 obj.gameObject.GetComponent<Image>().color+=new Color32(0,0,0,speed);
			}
			else
			{
			 obj.gameObject.GetComponent<Image>().color-=new Color32(0,0,0,speed);
			}
			
			
			if(alfa<=0.4f)
			{
				col=true;
			}
			if(alfa>=1)
			{
				col=false;
			}
		}
	}
	public void Drop()
	{
		if(Text)
		{
			obj.gameObject.GetComponent<Text>().color=new Color32(255,255,255,255);
		}
		else if(!UI)
		{
			obj.gameObject.GetComponent<SpriteRenderer>().color=new Color32(255,255,255,255);
		}
		else 
		{
			obj.gameObject.GetComponent<Image>().color=new Color32(255,255,255,255);
		}
		gameObject.GetComponent<ColorA>().enabled=false;
	}
}
