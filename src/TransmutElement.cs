/*
 * Shows a grade icon and an element icon in one transmutation slot; Final rolls the new element's
 * price and sprite and adds it to the inventory through AddTransmut.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransmutElement : MonoBehaviour {
	public GameObject FinalObj;
	public Image[] image;
	public Sprite StartSprite;
	public int nameInt;
	public int cena;

	
	public void Final(int grade)
	{
		// Only grades 1 to 5 set a price; any other grade leaves cena at its previous value. Upper
		// bounds are exclusive, so grade 1 gives 50 to 149.
		if(grade==1) cena=Random.Range(50,150) ;
		else if(grade==2) cena=Random.Range(150,200) ;
		else if(grade==3)  cena=Random.Range(300,750) ;
		else if(grade==4)  cena=Random.Range(750,1000) ;
		else if(grade==5)  cena=Random.Range(1000,1500) ;
		int sprite=Random.Range(0,150);
		image[0].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().GreadeSprite[grade];
		image[1].sprite=Controll.Instanse.gameObject.GetComponent<ChestControll>().ElementSprite[sprite];
		InventoriControll.Instance.AddTransmut(grade,sprite,cena);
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
