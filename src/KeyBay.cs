/*
 * Once the player's level reaches i, enabling this sets the icon fully opaque white and hides this
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyBay : MonoBehaviour {

    public int i;
    public Image icon;
    void OnEnable()
    {
        if(InventoriControll.Instance.lvl >= i)
        {
            icon.color = new Color32(255, 255, 255, 255);
            gameObject.SetActive(false);
        }
    }
	
}
