/*
 * Fills a two-image slot with a grade icon and an element icon taken from the ChestControll on the
 * Controll object. Final also rolls a new element and hands it to the inventory, Change only shows
 * a given grade and sprite, and Drop puts both images back to StartSprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeElement : MonoBehaviour {

	public GameObject FinalObj;
	public Image[] image;
	public Sprite StartSprite;
	public int gradeInt;
	public int nameInt;
	public int cenaInt;


	public void Final(string name,int grade)
	{
		gradeInt=grade;
		// Integer Random.Range excludes its upper bound, so nameInt is 0 to 149 and ElementSprite
		// needs at least 150 entries; each price range below also stops one short, e.g. grade 0
		// gives 1 to 99.
		nameInt=Random.Range(0,150);
		// A grade outside 0 to 5 sets no price, so cenaInt keeps its previous value, and that
		// grade still indexes GreadeSprite below.
		if(grade==0)cenaInt=Random.Range(1,100);
		else if(grade==1)cenaInt=Random.Range(50,150);
		else if(grade==2)cenaInt=Random.Range(150,200);
		else if(grade==3)cenaInt=Random.Range(300,750);
		else if(grade==4)cenaInt=Random.Range(750,1000);
		else if(grade==5)cenaInt=Random.Range(1000,1500);
		image[0].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().GreadeSprite[grade];
		image[1].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().ElementSprite[nameInt];
		InventoriControll.Instance.AddChange(name,gradeInt,nameInt,cenaInt);
		Controll.Instanse.Reklama();
		AudioControll.Instance.Sound(7);
	}
	public void Change(int grade,int sprite)
	{
		image[0].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().GreadeSprite[grade];
		image[1].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().ElementSprite[sprite];
	}
	public void Drop()
	{
		image[0].sprite=StartSprite;
		image[1].sprite=StartSprite;
	}
}
