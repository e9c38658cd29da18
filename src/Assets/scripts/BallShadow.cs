/*
 * Each frame, places this object at height 0.05 directly under goBall's x and z.
 */
using UnityEngine;

public class BallShadow : MonoBehaviour {
	public GameObject goBall;

	void Start () {
	}
	
	void Update () {
		transform.position = new Vector3(goBall.transform.position.x, 0.05f, goBall.transform.position.z);
	}
}
