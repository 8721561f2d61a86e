/*
 * Runs the change step for one chosen element. SelectElement stores the element and previews its
 * grade and name in the first slot. ChangeElement removes it from the saved inventory and passes
 * its name and grade to the second slot. End is started by InventoriControll.AddChange with the
 * new element and shows the result. The private ready flag stays true from ChangeElement until End
 * finishes, so presses in between do nothing, and Controll.Ready blocks panel switching while the
 * result is on screen.
 */
using UnityEngine;
using System.Collections;

public class ChangeControll : MonoBehaviour
{
    public GameObject FinalPanel;
    public static ChangeControll Instance;
    public GameObject InventPanel;
    public GameObject ButtonChange;
    public GameObject[] Elements;

    /// <summary>
    /// текущайся выбранный элемент
    /// </summary>
    public GameObject curElement;
    bool ready;
    void Awake()
    {
        Instance = this;
    }
    void OnEnable()
    {
        InventPanel.SetActive(true);
    }
    void OnDisable()
    {
        for (int i = 0; i < Elements.Length; i++)
        {
            // Every slot is reset when the panel closes, so a reopened panel starts without a
            // preview.
            Elements[i].GetComponent<ChangeElement>().Drop();
        }
        InventPanel.SetActive(false);
        ButtonChange.SetActive(false);
    }
    public void SelectElement(GameObject obj)
    {
        curElement = obj;
        ButtonChange.SetActive(true);
        Elements[0].GetComponent<ChangeElement>().Change(obj.GetComponent<Element>().gradeInt, obj.GetComponent<Element>().nameInt);
    }
    public void ChangeElement()
    {
        if(!ready)
        {
           GBNHZshow.Instance.Show("upgrade");
            ready = true;
            ButtonChange.SetActive(true);
            int Grade = curElement.GetComponent<Element>().gradeInt;
            InventoriControll.Instance.RemoveElementTransmute(curElement);
            // Destroy takes effect at the end of the frame, so curElement.name can still be read
            // here after the removal.
            Elements[1].GetComponent<ChangeElement>().Final(curElement.name, Grade);
        }
        
    }
    public IEnumerator End(GameObject obj)
    {

        Controll.Instanse.Ready = true;
        GameObject objc = Instantiate(obj, FinalPanel.transform.GetChild(0).transform.position, transform.rotation);
        objc.transform.parent = FinalPanel.transform.GetChild(1).transform;
        objc.transform.localScale = new Vector3(2f, 2f, 2f);
        yield return new WaitForSeconds(0.5f);
        FinalPanel.SetActive(true);
        yield return new WaitForSeconds(3);
        Destroy(objc);

        // Ready is cleared before ChanjePanel, because ChanjePanel does nothing while it is true.
        Controll.Instanse.Ready = false;
        FinalPanel.SetActive(false);
        Controll.Instanse.ChanjePanel(3);
        ready = false;
    }
}
