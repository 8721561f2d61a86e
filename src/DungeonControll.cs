/*
 * Resets its panels on disable, so the first one is shown when it next opens.
 */
using UnityEngine;

public class DungeonControll : MonoBehaviour
{

    public GameObject[] Panels;

	void OnDisable()
    {
        Panels[0].SetActive(true);
        for (int i = 1; i < Panels.Length; i++)
            Panels[i].SetActive(false);
    }
}
