/*
 * Runs the transmutation screen. TaverControll switches among its tab panels and sets two flags on
 * Controll. TransmutControll collects three inventory objects of one grade and, when the button is
 * pressed, removes them and makes one element of the next grade. ChaneElement fills the slots in
 * order, TransmutButtonOn consumes the picks and calls Final on slot 3, and Drop clears the picks
 * when the panel is disabled or a trio is rejected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TaverControll : MonoBehaviour {
	public GameObject[] Panels;

	void OnDisable()
	{
		for(int i=0;i<Panels.Length;i++)
		{
			Panels[i].SetActive(false);
		}
		// Closing resets the view so the next opening starts on Panels[0].
		Panels[0].SetActive(true);
	}

	public void TrasmunPanel()
	{
		for(int i=0;i<Panels.Length;i++)
		{
			Panels[i].SetActive(false);
		}
		Panels[1].SetActive(true);
		Controll.Instanse.PanelBool[4]=true;
		Controll.Instanse.PanelBool[5]=false;
	}
	public void ChangePanel()
	{
		for(int i=0;i<Panels.Length;i++)
		{
			Panels[i].SetActive(false);
		}
		Controll.Instanse.PanelBool[4]=false;
		Controll.Instanse.PanelBool[5]=true;
		Panels[2].SetActive(true);

		AudioControll.Instance.BClick();
	}
}
public class TransmutControll : MonoBehaviour {

	public GameObject InventPanel;
	public GameObject ButtonTransmut;
	public static TransmutControll Instance;
	public GameObject[] Elements;
	public int number;
	private int gradeFinal;
	public List<GameObject> EndList;
	public GameObject FinalPanel;
	private bool ready;
	public bool bead;

	void Awake()
	{
		Instance=this;
	}
	void OnEnable()
	{
		InventPanel.SetActive(true);
	}
	
	void OnDisable()
	{
		Drop();
		InventPanel.SetActive(false);
	}	

	public void ChaneElement(GameObject obj)
	{
		// Picks are matched by name, so two objects with the same name count as one and the second
		// is ignored.
		for(int i=0;i<EndList.Count;i++)
		{
			if(obj.name==EndList[i].name)
			{
				bead=true;
				break;
			}
			else
			{
				bead=false;
			}
		}

		// Once three are held, number is 3 and later calls do nothing until Drop.
		if(number<=2&&!bead)
		{
			Elements[number].GetComponent<TransmutElement>().Change(obj.GetComponent<Element>().gradeInt,obj.GetComponent<Element>().nameInt);
			number++;
			gradeFinal+=obj.GetComponent<Element>().gradeInt;
			EndList.Add(obj);
			if(number==3&&EndList[0].GetComponent<Element>().gradeInt==EndList[1].GetComponent<Element>().gradeInt&&EndList[1].GetComponent<Element>().gradeInt==EndList[2].GetComponent<Element>().gradeInt)
			{
				ready=true;
			}
			// Three equal grades sum to 3 times the grade, so grades 0 to 4 pass, while three
			// grade 5 picks give 15 and are dropped; grades 1, 2, 1 leave ready false and are
			// dropped too.
			if(ready&&(gradeFinal==0||gradeFinal==3||gradeFinal==6||gradeFinal==9||gradeFinal==12))
			{
				ButtonTransmut.SetActive(true);
			}
			else if(number==3)
			{
				Drop();
			}
		}
		bead=false;
	}

	public void TransmutButtonOn()
	{
		for(int i=0;i<EndList.Count;i++)
		{
			InventoriControll.Instance.RemoveElementTransmute(EndList[i]);
		}
		ButtonTransmut.SetActive(false);
		GBNHZshow.Instance.Show("upgrade");
		// Grades 2, 2, 2 sum to 6, and 6/3+1 gives grade 3; the picks stay in EndList until the
		// next Drop.
		Elements[3].GetComponent<TransmutElement>().Final(gradeFinal/3+1);
	}
	public IEnumerator End(GameObject obj)
	{
		Controll.Instanse.Ready=true;
		GameObject objc = Instantiate(obj, FinalPanel.transform.GetChild(0).transform.position, transform.rotation);
		// Setting parent keeps the world position taken from child 0, and the scale of 2 is then
		// relative to child 1.
		objc.transform.parent=FinalPanel.transform.GetChild(1).transform;
		objc.transform.localScale=new Vector3(2,2,2);
		InventoriControll.Instance.GetExp(obj.GetComponent<Element>().cena);
		yield return new WaitForSeconds(0.5f);
		FinalPanel.SetActive(true);
		yield return new WaitForSeconds(3f);
		Destroy(objc);
		Controll.Instanse.Ready=false;
		FinalPanel.SetActive(false);
		Controll.Instanse.ChanjePanel(3);
	}
	private void Drop()
	{
		// Empties the list whatever it holds, so picks left behind in a half-filled panel don't stay.
		EndList.Clear();
		for(int i=0;i<Elements.Length;i++)
		{
			Elements[i].GetComponent<TransmutElement>().Drop();
		}
		ready=false;
		number=0;
		gradeFinal=0;
		ButtonTransmut.SetActive(false);

	}
}
