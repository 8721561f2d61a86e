/*
 * Runs a single quest. A random grade and element sprite are shown, the player takes the quest,
 * and it is completed once an object has been set through ProverkaGood. Whether a quest is active,
 * and which grade and sprite it wants, are saved in PlayerPrefs under quest, Qgrade and Qsprite so
 * that OnEnable can restore it. InventoriControll.ProverkaQuest gets the wanted grade and sprite
 * whenever a quest is taken or restored.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestControll : MonoBehaviour {

	/*Текущей*/public GameObject CurObj;
	public Image[] QuestImage;
	public GameObject[] Buttons;
	public Sprite[] ButtonSprite;
	public int gr;
	public int sp;
	private int cena;
	public bool quest;
	public int q;



	void OnEnable()
	{
		q=PlayerPrefs.GetInt("quest",0);
		if(q==0)
		{
			Buttons[0].SetActive(true);
			Buttons[2].SetActive(false);
			// The upper bound is excluded, so gr is 0 to 5 and sp is 0 to 149; while no quest is
			// taken, a new pair is rolled on every enable.
			gr=Random.Range(0,6);
			sp=Random.Range(0,150);
			QuestImage[0].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().GreadeSprite[gr];
			QuestImage[1].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().ElementSprite[sp];
		}
		else
		{
			Buttons[0].SetActive(false);
			Buttons[2].SetActive(true);
			Buttons[1].GetComponent<Image>().color=new Color32(255,255,255,150);
			QuestImage[0].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().GreadeSprite[PlayerPrefs.GetInt("Qgrade")];
			QuestImage[1].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().ElementSprite[PlayerPrefs.GetInt("Qsprite")];
			gr=PlayerPrefs.GetInt("Qgrade");
			sp=PlayerPrefs.GetInt("Qsprite");

			// Buttons[2] stays dimmed at alpha 150 until ProverkaGood supplies an object.
			if(CurObj==null)
			{
				Buttons[2].GetComponent<Image>().color=new Color32(255,255,255,150);
			}

			quest=true;
			InventoriControll.Instance.ProverkaQuest(gr,sp);
		}
		
	}
	
	public void NewQuest()
	{
		if(!quest)
		{
			gr=Random.Range(0,6);
			sp=Random.Range(0,150);
			QuestImage[0].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().GreadeSprite[gr];
			QuestImage[1].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().ElementSprite[sp];
			AudioControll.Instance.Sound(5);
		}
	}
	public void TakeQuest()
	{
		quest=true;
		Buttons[0].GetComponent<Image>().color=new Color32(255,255,255,150);
		Buttons[1].GetComponent<Image>().color=new Color32(255,255,255,150);
		Buttons[2].GetComponent<Image>().color=new Color32(255,255,255,150);
		Buttons[0].SetActive(false);
		Buttons[2].SetActive(true);
		InventoriControll.Instance.ProverkaQuest(gr,sp);
		PlayerPrefs.SetInt("quest",1);
		PlayerPrefs.SetInt("Qgrade",gr);
		PlayerPrefs.SetInt("Qsprite",sp);
		AudioControll.Instance.Sound(6);
	}
	public void CompliteQuest()
	{
		if(CurObj!=null)
		{
			GBNHZshow.Instance.Show("win");
			Buttons[0].GetComponent<Image>().color=new Color32(255,255,255,255);
			Buttons[1].GetComponent<Image>().color=new Color32(255,255,255,255);
			quest=false;
			PlayerPrefs.SetInt("quest",0);
			// The reward is cena plus 20 percent cut to an int: cena 99 gives 19.8, truncated to
			// 19, so 118 money.
			float sellCena=CurObj.GetComponent<Element>().cena*0.2f;
			InventoriControll.Instance.RemoveElementTransmute(CurObj);
			InventoriControll.Instance.GetMoney(CurObj.GetComponent<Element>().cena+(int)sellCena);
			// quest is already false here, so NewQuest rolls the next grade and sprite.
			NewQuest();
			Buttons[0].SetActive(true);
			Buttons[2].SetActive(false);
			Controll.Instanse.Reklama();
			AudioControll.Instance.Sound(7);
		}
	}
	public void ProverkaGood(GameObject obj)
	{
		CurObj=obj;
		Buttons[2].GetComponent<Image>().color=new Color32(255,255,255,255);
	}


}
