/*
 * Runs one chest of the tier set by ChestNumber. On enable it fills the candidate items with
 * grades and price tiers, and each item registers itself in EndSpisok. RollElements spends a key
 * and starts a roll. ScrollElement items read the shared Speed field every frame and write
 * curScroll as they pass the marker. Roll slows Speed to zero, then End grants a copy of the
 * stopped element or EndKey grants a key. Controll.Ready is held true from the roll until the
 * reward panel closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChestControll : MonoBehaviour {

    public int ChestNumber;

    public GameObject[] elements;
    public List<Sprite> GreadeSprite;
    public List<Sprite> ElementSprite;
    public List<GameObject> EndSpisok;//все элементы подходящие
    public GameObject[] panel;

    public GameObject[] RollObj;

    /// <summary>
    /// Movement per frame for the rolling items; RollElements sets it to 0.1 and Roll lowers it to
    /// 0.
    /// </summary>
    public float Speed;
    public GameObject curScroll;
    public Text KeyColl;

    void Awake()
    {
        Key();
        
    }

	void OnEnable()
    {
        // Each tier fills index ranges of elements with fixed grades, using the same number as the
        // sprite index and the price tier. The last range runs to elements.Length, so the array
        // needs at least 8 entries for tier 0, 9 for tier 1 and 11 for tiers 2 to 4. For example,
        // copper gives items 0 to 5 grade 0, items 6 to 8 grade 1 and the rest grade 2.
        if (ChestNumber == 0)
        {
            //begginer
            for (int i = 0; i < 8; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[0], 
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)]
                    ,0);
            }
            for (int i = 8; i < elements.Length; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[1],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    1);
            }
        }
        else if (ChestNumber == 1)
        {
            //copper
            for (int i = 0; i < 6; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[0],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    0);
            }
            for (int i = 6; i < 9; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[1],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    1);
            }
            for (int i = 9; i < elements.Length; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[2],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    2);
            }
        }
        else if (ChestNumber == 2)
        {
            //silver
            for (int i = 0; i < 3; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[0],
                    
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    0);
            }
            for (int i = 3; i < 8; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[1],
                    
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    1);
            }
            for (int i = 8; i < 11; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[2],
                    
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    2);
            }
            for (int i = 11; i < elements.Length; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[3],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    3);
            }
        }
        else if (ChestNumber == 3)
        {
            //gold
            for (int i = 0; i < 6; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[1],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    1);
            }
            for (int i = 6; i < 9; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[2],

                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    2);
            }
            for (int i = 9; i < 11; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[3],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    3);
            }
            for (int i = 11; i < elements.Length; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[4],

                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    4);
            }
        }
        else if (ChestNumber == 4)
        {
            //diamond
            for (int i = 0; i < 3; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[1],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],

                    1);
            }
            for (int i = 3; i < 6; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[2],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],
                    2);
            }
            for (int i = 6; i < 9; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[3],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],

                    3);
            }
            for (int i = 9; i < 11; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[4],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],

                    4);
            }
            for (int i = 11; i < elements.Length; i++)
            {
                elements[i].GetComponent<Element>().Spawn(GreadeSprite[5],
                    ElementSprite[UnityEngine.Random.Range(0, ElementSprite.Count)],

                    5);
            }
        }
        // Reloads the count label from Controll.KeyColl each time the chest opens.
        Key();
    }
    void Key()
    {
        // Tier 0 has no count label here; Controll.KeyOn gives it a fixed label instead.
        if(ChestNumber != 0)
        KeyColl.text = "x" + Controll.Instanse.KeyColl[ChestNumber];
    }
	void OnDisable()
    {
        // Closing the chest shows the start panel again and hides panel[1], so the next opening
        // begins before the roll.
        panel[0].SetActive(true);
        panel[1].SetActive(false);
    }
    //когда элемент спаунится
    public void AddElement(GameObject obj)
    {
        EndSpisok.Add(obj);
    }
    //запуск прокрутки
    public void RollElements(GameObject panelRoll)
    {
        // Tier 0 is gated by KeyColl[0] too but never spends it, since the decrement below skips
        // ChestNumber 0, and KeyOn does not load index 0 from PlayerPrefs.
        if(Controll.Instanse.KeyColl[ChestNumber] > 0)
        {
            Speed = 0.1f;
            // Ready blocks Controll.ChanjePanel and ElementButton until End or EndKey clears it.
            Controll.Instanse.Ready = true;
            panelRoll.SetActive(true);
            panel[0].SetActive(false);
            
            // Roll is started by name, so the method name must stay in step with this string.
            StartCoroutine("Roll");
            if (ChestNumber != 0)
            {
                Controll.Instanse.KeyAdd(ChestNumber, -1);
                Key();
            }
            AudioControll.Instance.Sound(3);
            LANRIDORFlurry.Instance.pSetEventKeyVal("Open Chest", ChestNumber.ToString());
        }
    }
    //замедление прокрутки
    public IEnumerator Roll()
    {
        // Holds full speed for 3 seconds, then lowers Speed by 0.0005 each frame, which takes
        // about 200 frames from 0.1. The loop tests the value read before the subtraction, so one
        // more subtraction follows after that value reaches zero and Speed ends below zero. The
        // clamp below then resets it to 0.
        float sp = Speed;
        yield return new WaitForSeconds(3);
        while (sp > 0)
        {
            sp = Speed;
            Speed -= 0.0005f;
            yield return null;
        }
        
        if (Speed < 0)
        {
            Speed = 0;
        }
        // The item under the marker, as last set by ScrollElement, decides the reward: a key
        // instance ends in EndKey and anything else in End.
        if(curScroll.name != "Key(Clone)")
        {
            StartCoroutine("End");
        }
        else
        {
            StartCoroutine("EndKey");

        }

    }
    /// <summary>
    /// после крутки
    /// </summary>
    IEnumerator End()
    {
        // Remove runs first, so EndSpisok is back to its first entry before the next opening adds
        // new candidates.
        Remove();
        panel[2].SetActive(true);
        // This copy is only for display and is destroyed after 2 seconds. The inventory gets its
        // own copy from AddElement, plus experience equal to the element's price.
        GameObject obj = Instantiate(curScroll, panel[2].transform.GetChild(0).transform.position, transform.rotation);
        obj.transform.parent = panel[2].transform.GetChild(1).transform;
        obj.transform.localScale = new Vector3(2f, 2f, 2f);
        InventoriControll.Instance.AddElement(curScroll);
        InventoriControll.Instance.GetExp(curScroll.GetComponent<Element>().cena);
        yield return new WaitForSeconds(2);
        Destroy(obj);
        Controll.Instanse.Ready = false;
        panel[2].SetActive(false);
        Controll.Instanse.ChanjePanel(0);
    }
    IEnumerator EndKey()
    {
        Remove();
        panel[2].SetActive(true);
        // Unlike End, this moves the rolled key instance itself into the panel and destroys it
        // after 3 seconds.
        curScroll.transform.position = panel[2].transform.GetChild(1).transform.position;
        curScroll.transform.parent = panel[2].transform.GetChild(1).transform;
        curScroll.transform.localScale = new Vector3(2f, 2f, 2f);
            curScroll.GetComponent<Key>().Add();
        yield return new WaitForSeconds(3);
        Destroy(curScroll);
        Controll.Instanse.Ready = false;
        panel[2].SetActive(false);
        Controll.Instanse.ChanjePanel(0);
        // KeyOn reloads all counts from PlayerPrefs, which Key.Add has just written through
        // KeyAdd.
        Controll.Instanse.KeyOn();
    }
    void Remove()
    {
        // Removes EndSpisok[1] Count minus 1 times, so only the first entry stays; with 12
        // entries, 11 removals leave index 0.
        for (int i = EndSpisok.Count, g = 1; g < i; g++)
        {
            EndSpisok.Remove(EndSpisok[1]);
        }
    }
}
