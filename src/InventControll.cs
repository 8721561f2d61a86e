/*
 * Shows InventPanel while this object is enabled and hides it when disabled.
 */
using UnityEngine;

public class InventControll : MonoBehaviour
{
    public GameObject InventPanel;
    void OnEnable()
    {
        InventPanel.SetActive(true);
    }
    void OnDisable()
    {
        InventPanel.SetActive(false);
    }
}
