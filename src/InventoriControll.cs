/*
 * Awake loads level, experience and money, and FerstStart rebuilds each saved element from
 * FerstPrefab. Every add or remove ends in SaveInventory, which rewrites the per-index keys and
 * renames each object "FerstSpwn(Clone)" plus its index. The remove methods find objects by that
 * name, so names stay unique per slot. Chest, change and transmute screens add results through
 * AddElement, AddChange and AddTransmut; the last two also start the End coroutine of their
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//выдает награду
/// <summary>
/// Owns money, experience, level and the saved inventory, kept in PlayerPrefs under index-based
/// keys.
/// </summary>
public class InventoriControll : MonoBehaviour
{
    public static InventoriControll Instance;
    public List<GameObject> InventoryObjects;
    public int InventorySize;
    public GameObject Panel;
    public GameObject FerstPrefab;
    
    public Text Money;
    public int money;

    public GameObject InfoPanel;
    public Text InfoText;
    GameObject curInfoObj;
    bool info;
    public GameObject textUp;
    public GameObject ExpUp;


    public Text LvlText;
    public Slider EXP;

    public int lvl;
    public float MaxExp;
    public float CurExp;
    public float exp;
    public Text Progress;
    public GameObject NewLevel;
    public Text storeMoneyText;
	void Awake () 
    {
        Instance = this;
        MaxExp = PlayerPrefs.GetFloat("MaxExp", 1000);
        CurExp = PlayerPrefs.GetFloat("CurExp", 0);
        lvl = PlayerPrefs.GetInt("Lvl", 1);

        LvlText.text = lvl.ToString();
        // The slider shows (CurExp + 0.01) / MaxExp, so a fresh save with 0 of 1000 gives 0.00001.
        exp = (CurExp +0.01f)/MaxExp;
        EXP.value = exp;
        money = PlayerPrefs.GetInt("money", 0);
        InventorySize = PlayerPrefs.GetInt("size", 0);
        Money.text = money.ToString();
        FerstStart();
        Progress.text = CurExp.ToString() + "/" + MaxExp.ToString();
    }
    void OnDisable()
    {
        CloseInfo();
    }
    // Update is called once per frame
	void Update ()
    {
        // While the left mouse button is held anywhere, the open info panel closes.
        if (Input.GetMouseButton(0) && info == true)
            CloseInfo();
    }
    public void RemoveElementTransmute(GameObject obj)
    {
        for (int i = 0; i < InventoryObjects.Count; i++)
        {
            // Names are unique after SaveInventory, so at most one entry matches; the remaining
            // entries are re-indexed when saved.
            if(InventoryObjects[i].name == obj.name)
            {
                InventoryObjects.Remove(InventoryObjects[i]);
                Destroy(obj);
            }
        }
        SaveInventory();
    }
    public void RemoveElement(GameObject obj)
    {
        // Selling adds the price here, once; Sell leaves the payment to this method.
        GetMoney(obj.GetComponent<Element>().cena);
        for (int i = 0; i < InventoryObjects.Count; i++)
        {
            if (InventoryObjects[i].name == obj.name)
            {
                InventoryObjects.Remove(InventoryObjects[i]);
                Destroy(obj);
            }
        }
        // Refreshes the store's money label and counts the sale toward Reklama.
        FindObjectOfType<StoreControll>().SoldElemenet();
        SaveInventory();
    }
    public void GetExp(int coll)
    {
        CurExp += coll;
        ExpUp.GetComponent<texUP>().money = coll;
        ExpUp.SetActive(true);
        // Only one level is gained per call, and surplus experience is dropped. MaxExp becomes
        // (lvl + 1) * lvl / 2 * 1000, for example 3000 at level 2 and 6000 at level 3. The product
        // of two consecutive numbers is even, so the integer division is exact.
        if(CurExp >= MaxExp)
        {
            lvl++;
            LvlText.text = lvl.ToString();
            CurExp = 0;
            MaxExp = (lvl + 1) * lvl / 2 * 1000;
            EXP.value = 0;
            NewLevel.SetActive(true);
        }
        exp = (CurExp + 0.01f) / MaxExp;
        EXP.value = exp;
        Progress.text = CurExp.ToString() + "/" + MaxExp.ToString();
        PlayerPrefs.SetFloat("MaxExp", MaxExp);
        PlayerPrefs.SetFloat("CurExp", CurExp);
        PlayerPrefs.SetInt("Lvl", lvl);
        AudioControll.Instance.Sound(2);
    }
    public void GetMoney(int coll)
    {
        // Negative amounts come from StoreControll purchases.
        money += coll;
        textUp.GetComponent<texUP>().money = coll;
        PlayerPrefs.SetInt("money", money);
        if(textUp.active == false)
        {
            textUp.SetActive(true);
        }
        else
        {
            textUp.SetActive(false);
            textUp.SetActive(true);
        }
        storeMoneyText.text = money.ToString();
        Money.text = money.ToString();
        AudioControll.Instance.Sound(1);
    }
    public void Sell(GameObject SellObj)
    {
        RemoveElement(SellObj);
    }
    public void AddElement(GameObject obj)
    {
        GameObject T = Instantiate(obj, Panel.transform.position, Panel.transform.rotation);
        // The suffix is the index the new object will take, which matches the name SaveInventory
        // gives it.
        T.name = "FerstSpwn(Clone)" + InventorySize;
        T.transform.parent = Panel.transform;
        T.transform.localScale = new Vector3(1, 1, 1);
        InventoryObjects.Add(T);
        SaveInventory();
    }

    public void AddChange(string name, int grade, int sprit, int cena)
    {
        GameObject T = Instantiate(FerstPrefab, transform.position, transform.rotation);
        T.name = name ;
        T.transform.parent = Panel.transform;
        T.transform.localScale = new Vector3(1, 1, 1);
        T.GetComponent<Element>().FerstSpawn(grade, sprit, cena);
        // ChangeControll.End displays a copy of T and then returns to panel 3.
        ChangeControll.Instance.StartCoroutine("End", T);
        InventoryObjects.Add(T);
        SaveInventory();
    }
    public void AddTransmut(int grade, int sprit, int cena)
    {
        GameObject T = Instantiate(FerstPrefab, transform.position, transform.rotation);
        T.name = T.name + InventorySize.ToString();
        T.transform.parent = Panel.transform;
        T.transform.localScale = new Vector3(1, 1, 1);
        T.GetComponent<Element>().FerstSpawn(grade, sprit, cena);
        TransmutControll.Instance.StartCoroutine("End", T);
        InventoryObjects.Add(T);
        SaveInventory();
    }

    public void FerstStart()
    {
        // Reads "size" and then the grade, sprite and price keys for each index, all defaulting to
        // 0.
        for (int i = 0; i < PlayerPrefs.GetInt("size", 0); i++ )
        {
            GameObject T = Instantiate(FerstPrefab, transform.position, transform.rotation);
            T.name = T.name + i.ToString();
            T.transform.parent = Panel.transform;
            T.transform.localScale = new Vector3(1, 1, 1);
            InventoryObjects.Add(T);
            T.GetComponent<Element>().FerstSpawn(PlayerPrefs.GetInt(i.ToString() + "grade", 0), PlayerPrefs.GetInt(i.ToString() + "sprite", 0), PlayerPrefs.GetInt(i.ToString() + "cena", 0));
            
        }
    }
    public void SaveInventory()
    {
        // Only indices below the new size are written; older keys beyond it stay, but FerstStart
        // never reads them.
        for (int i = 0; i < InventoryObjects.Count; i++)
        {
             PlayerPrefs.SetInt(i.ToString() + "grade", InventoryObjects[i].GetComponent<Element>().gradeInt);
             PlayerPrefs.SetInt(i.ToString() + "sprite", InventoryObjects[i].GetComponent<Element>().nameInt);
            PlayerPrefs.SetInt(i.ToString() + "cena", InventoryObjects[i].GetComponent<Element>().cena);
            InventoryObjects[i].name = "FerstSpwn(Clone)" + i.ToString();
        }
        InventorySize = InventoryObjects.Count;
        PlayerPrefs.SetInt("size", InventorySize);
    }
    //информация об элементе
    public void Info(GameObject objInfo)
    {
        AudioControll.Instance.Sound(4);
        // Shows a clone at 2x scale in InfoPanel's first child. The text joins Controll's Greade
        // and ElementText entries at the element's grade and name numbers, coloured by GradeColors
        // at its grade.
        GameObject slot = InfoPanel.transform.GetChild(0).gameObject;
        GameObject T = Instantiate(objInfo, new Vector3(slot.transform.position.x, slot.transform.position.y, 0), transform.rotation);
        T.transform.parent = slot.transform;
        T.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 250);
        T.transform.localScale = new Vector3(2, 2, 2);
        curInfoObj = T;
        InfoText.text = Controll.Instanse.Greade[objInfo.GetComponent<Element>().gradeInt] + Controll.Instanse.ElementText[objInfo.GetComponent<Element>().nameInt];
        InfoText.color = objInfo.GetComponent<Element>().GradeColors[objInfo.GetComponent<Element>().gradeInt];
        InfoPanel.SetActive(true);
        info = true;
    }
    void CloseInfo()
    {
        Destroy(curInfoObj);
        info = false;
        InfoPanel.SetActive(false);

    }
    public void ProverkaQuest(int grade, int sprite)
    {
        for (int i = 0; i < InventoryObjects.Count; i++)
        {
            // Every matching element is passed to QuestControll, so duplicates give several calls.
            if(grade == InventoryObjects[i].GetComponent<Element>().gradeInt && sprite == InventoryObjects[i].GetComponent<Element>().nameInt)
            {
                FindObjectOfType<QuestControll>().ProverkaGood(InventoryObjects[i]);
            }
        }
    }
}
