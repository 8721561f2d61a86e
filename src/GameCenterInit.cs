/*
 * Component whose Awake does nothing, so it adds no behavior where attached.
 */
using UnityEngine;

public class GameCenterInit : MonoBehaviour {

	void Awake () {
	}
}
