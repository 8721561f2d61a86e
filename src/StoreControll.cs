/*
 * Store screen that sells chest keys. BayKey checks the required level and price, charges through
 * GetMoney with a negative amount, and adds the key through Controll.KeyAdd, which saves it.
 * Labels are refreshed from Controll and InventoriControll on enable and after each purchase or
 * sale.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreControll : MonoBehaviour
{
    public GameObject InventPanel;
    public Text[] KeyColl;
    public int[] cena;
    public Text Money;
    public GameObject panelMoney;
    public int[] NideLvl;
	void OnEnable()
    {
        for (int i = 0; i < KeyColl.Length; i++)
        {
            KeyColl[i].text = "x" + Controll.Instanse.KeyColl[i];
        }
        InventPanel.SetActive(true);
        Money.text = InventoriControll.Instance.money.ToString();
    }
    void OnDisable()
    {
        InventPanel.SetActive(false);
    }

    public void BayKey(int i)
    {
        if(NideLvl[i] <= InventoriControll.Instance.lvl)
        {
            if (cena[i] <= InventoriControll.Instance.money)
            {
                InventoriControll.Instance.GetMoney(-cena[i]);
                Money.text = InventoriControll.Instance.money.ToString();
                Controll.Instanse.KeyAdd(i, 1);
                KeyColl[i].text = "x" + Controll.Instanse.KeyColl[i];
                // Each purchase counts toward the prompt in Controll.Reklama.
                Controll.Instanse.Reklama();
                LANRIDORFlurry.Instance.pSetEventKeyVal("Key", i.ToString());
            }
        }
    }

    public void SoldElemenet()
    {
        Controll.Instanse.Reklama();
        Money.text = InventoriControll.Instance.money.ToString();
    }
}
