/*
 * Moves one item of the chest roll. The item holding left slides left by the chest's Speed each
 * frame, while the other stays 251 units right of Obj. Inside the marker window it sets the
 * chest's curScroll to its current child. At x of -650 or less it hands movement to nextObj, jumps
 * back behind Obj and spawns a new random candidate from EndSpisok.
 */
using UnityEngine;

public class ScrollElement : MonoBehaviour {

    public GameObject chest;
    public Vector2 startPos;
    public Transform Obj;

    float speed;
    public GameObject obj;
    public GameObject nextObj;
    public bool left;
	// Use this for initialization
    void Start()
    {
      
    }

    void OnEnable()
    {
        Spawn();
        speed = chest.GetComponent<ChestControll>().Speed;
    }

	// Update is called once per frame
	void Update ()
    {
        speed = chest.GetComponent<ChestControll>().Speed;
        if (left == false)
            transform.localPosition = new Vector2(Obj.localPosition.x + 251, Obj.localPosition.y);
        else
        {
            // Translate is not scaled by deltaTime, so Speed is in units per frame.
            transform.Translate(Vector2.right * -speed);
        }

        // The marker window is x above -115 and up to 130; the last item inside it when Speed
        // reaches 0 becomes the reward.
        if(transform.localPosition.x <= 130 && transform.localPosition.x > -115)
            {
                chest.GetComponent<ChestControll>().curScroll = obj;
            }
            if(transform.localPosition.x <= -650)
            {

                nextObj.gameObject.GetComponent<ScrollElement>().left = true;
                transform.localPosition = new Vector2(Obj.localPosition.x + 251, Obj.localPosition.y);
                left = false;
                Spawn();
                
            }
	}
    public void Spawn()
    {
        if(obj != null)
        Destroy(obj);
        obj = Instantiate(chest.GetComponent<ChestControll>().EndSpisok[Random.Range(0, chest.GetComponent<ChestControll>().EndSpisok.Count)], transform.position, transform.rotation);
        obj.transform.parent = gameObject.transform;
        obj.transform.localScale = new Vector3(1, 1, 1);
    }
}
