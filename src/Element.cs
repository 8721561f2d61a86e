/*
 * Sets up one element tile's grade frame, element picture and price, and registers new tiles with
 * the object tagged "chest" that Awake finds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Element : MonoBehaviour {
    public GameObject ChestCtrl;
    public Image[] image;
    public Text Cenas;
    public int gradeInt;
    public int nameInt;
    public int cena;
    public bool start;
    public Color32[] GradeColors;

    void Awake()
    {
        if(start)
        ChestCtrl = GameObject.FindGameObjectWithTag("chest");
    }

    public void Spawn(Sprite greadeSprite, Sprite elementSprite, int cenaInt)
    {
        image[0].sprite = greadeSprite;
        image[1].sprite = elementSprite;
        // gradeInt and nameInt come from the sprite names, and TryParse leaves 0 when a name is
        // not a number. FerstSpawn later uses these saved numbers as list indices, so a reload
        // only matches when each sprite's name equals its index.
        int.TryParse(image[1].sprite.name, out nameInt);
        int.TryParse(image[0].sprite.name, out gradeInt);
        // cenaInt picks the price tier. Random.Range excludes the upper bound, so tier 0 gives 1
        // to 99 and tier 5 gives 1000 to 1499, and any other value keeps the old price.
        if(cenaInt == 0)
        {
            cena = UnityEngine.Random.Range(1, 100);
        }
        else if(cenaInt == 1)
        {
            cena = UnityEngine.Random.Range(50, 150);
        }
        else if (cenaInt == 2)
        {
            cena = UnityEngine.Random.Range(150, 200);
        }
        else if (cenaInt == 3)
        {
            cena = UnityEngine.Random.Range(300, 750);
        }
        else if (cenaInt == 4)
        {
            cena = UnityEngine.Random.Range(750, 1000);
        }
        else if (cenaInt == 5)
        {
            cena = UnityEngine.Random.Range(1000, 1500);
        }
        Cenas.text = cena.ToString();
        ChestCtrl.GetComponent<ChestControll>().AddElement(gameObject);
        
    }
    //спаун при старте
    public void FerstSpawn(int GradeInt, int SpriteInt, int Cena)
    {
        // ChestCtrl must already be set, which Awake only does when start is true.
        image[0].sprite = ChestCtrl.GetComponent<ChestControll>().GreadeSprite[GradeInt];
        image[1].sprite = ChestCtrl.GetComponent<ChestControll>().ElementSprite[SpriteInt];
        gradeInt = GradeInt;
        nameInt = SpriteInt;
        cena = Cena;
        Cenas.text = cena.ToString();
    }
}
