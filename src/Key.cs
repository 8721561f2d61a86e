/*
 * A rolled key item picks a random sprite on start and, when granted, adds one key of the matching
 * type.
 */
using UnityEngine;
using UnityEngine.UI;

public class Key : MonoBehaviour {

    public Image image;
    public Sprite[] sprite;
    public int name;

     void Start()
    {
        int rd = UnityEngine.Random.Range(0, sprite.Length);
        image.sprite = sprite[rd];
        // Types start at 1, so a rolled key never grants index 0.
        name = rd + 1;
    }
    public void Add()
    {
        Controll.Instanse.KeyAdd(name, 1);
    }
}
