/*
 * Central UI controller reached through the static Instanse. It switches the main panels and swaps
 * their button sprites, keeps per-tier key counts saved in PlayerPrefs under "key" plus the index,
 * and routes element button presses by the PanelBool flags. Ready is a shared lock set by the
 * chest and change screens; while it is true, ChanjePanel and ElementButton ignore input. Reklama
 * counts store actions and, after three outside the cooldown that Update counts down, calls
 * GBNHZshow.Show("buyitem").
 */
using UnityEngine;
using UnityEngine.UI;

public class Controll : MonoBehaviour
{
    public static Controll Instanse;
    GameObject CurPanel;
    public GameObject[] Panels;
    public GameObject[] ChestPanel;
    public GameObject[] DungeonPanels;


    Image CurButton;//для текущей кнопки
    public Image[] ButtonImage;
    public Sprite[] PressButtonSprite;
    public Sprite[] UpButtonSprite;
    int oldSprite = 0;
    /// <summary>
    /// кол. ключей
    /// </summary>
    public int[] KeyColl;
    public Text[] KeyCollText;
    public string[] Greade;
    public string[] ElementText;
    public bool Ready;

    /// <summary>
    /// One flag per panel index; ChanjePanel sets only the chosen one true, and ElementButton reads
    /// them.
    /// </summary>
    public bool[] PanelBool;


    /// <summary>
    /// Seconds left in the cooldown; Update counts it down and keeps rec true while it is above
    /// zero.
    /// </summary>
    public float timerRec;
    public bool rec;
    public int rekColl = 0;
   
 
    void Awake()
    {
        Instanse = this;
        KeyOn();
        
    }
	// Use this for initialization
    void Start()
    {
        CurButton = ButtonImage[0];
        CurPanel = Panels[0];

        
        

    }
	

	// Update is called once per frame
	void Update ()
    {
        if(timerRec > 0)
        {
            timerRec -= Time.deltaTime;
            rec = true;
        }
        else
        {
            rec = false;
        }

        // Holding Space clears all PlayerPrefs data, including keys, money, level and inventory.
        if(Input.GetKey(KeyCode.Space))
        {
            PlayerPrefs.DeleteAll();
        }
        Time.timeScale = 1f;
	}
    public void KeyOn()
    {
        // Index 0 only gets a fixed label and is neither loaded nor saved here; indices from 1
        // read "key" plus the index, defaulting to 0.
        KeyCollText[0].text = 8 + "";
        for (int i = 1; i < KeyColl.Length; i++)
        {
            KeyColl[i] = PlayerPrefs.GetInt(("key" + i),0);
            KeyCollText[i].text = "x" + KeyColl[i];
            
        }
    }
    public void ChanjeChest(int i)
    {
        AudioControll.Instance.BClick();
        ChestPanel[i].SetActive(true);
        DungeonPanels[0].SetActive(false);
    }
    public void BackChanjeChest(GameObject backPanel)
    {
        backPanel.SetActive(false);
        DungeonPanels[0].SetActive(true);
    }
	//сет панели
    public void ChanjePanel(int i)
    {
        if(!Ready)
        {
            // Choosing the current panel again turns it off and on, so its OnDisable and OnEnable
            // handlers run again and reset it.
            if (oldSprite == i)
            {
                Panels[i].SetActive(false);
                Panels[i].SetActive(true);
            }
            if (i != oldSprite)
            {
                CurPanel.SetActive(false);
                Panels[i].SetActive(true);
                CurPanel = Panels[i];

                // oldSprite still holds the previous index here, so the old button gets its
                // released sprite before oldSprite is updated.
                CurButton.sprite = UpButtonSprite[oldSprite];
                ButtonImage[i].sprite = PressButtonSprite[i];
                CurButton = ButtonImage[i];
                oldSprite = i;
            }
            for (int g = 0; g < PanelBool.Length; g++)
            {
                PanelBool[g] = false;
            }
            PanelBool[i] = true;


            AudioControll.Instance.BClick();
            LANRIDORFlurry.Instance.pSetEventKeyVal("Set Panel", Panels[i].name);
        }
    }
	//установить кол. ключей 
    public void KeyAdd(int KeyNumber, int KeyCol)
    {
        KeyColl[KeyNumber] += KeyCol;
        KeyCollText[KeyNumber].text = "x" + KeyColl[KeyNumber];
        PlayerPrefs.SetInt("key" + KeyNumber.ToString(), KeyColl[KeyNumber]);
        

    }

    /// <summary>
    /// действие при нажатие кнопки с элементом
    /// </summary>
    public void ElementButton(GameObject obj)
    {
        // The first matching flag wins: info on panel 1, selling on panel 2, then exchange or
        // changer when panel 3 is set together with 4 or 5.
        if(!Ready)
        {
            if(PanelBool[1])
            InventoriControll.Instance.Info(obj);
            else if (PanelBool[2])
            {
                GBNHZshow.Instance.Show("upgrade");
                InventoriControll.Instance.RemoveElement(obj);
            }
            else if(PanelBool[3] && PanelBool[4])//обмин
            {
                AudioControll.Instance.Sound(8);
                TransmutControll.Instance.ChaneElement(obj);
            }
            else if (PanelBool[3] && PanelBool[5])//пеобразователь
            {
                AudioControll.Instance.Sound(8);
                ChangeControll.Instance.SelectElement(obj);
            }
       
        }
        
    }
    public void Reklama()
    {
        if(!rec)
        {
            rekColl++;
            // Example: with the cooldown over, the third counted call shows the screen, resets the
            // count and starts 30 seconds during which calls are not counted.
            if(timerRec <= 0)
            if(rekColl >= 3)
            {
                timerRec = 30f;
                rekColl = 0;
                GBNHZshow.Instance.Show("buyitem");
                LANRIDORFlurry.Instance.pSetEventStr("Show");
            }
        }
    }
}
