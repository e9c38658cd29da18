/*
 * Keeps this object beside goBall, offset in x by sin(πz/17), and hides its renderer once its z
 * falls below zero.
 */
using UnityEngine;

public class BallComponent2 : MonoBehaviour {
	public GameObject goBall;

	void Start () {
	}

	void FixedUpdate () {
		transform.position = goBall.transform.position + new Vector3(Mathf.Sin(Mathf.PI * goBall.transform.position.z / 17.0f), 0.0f, 0.0f);
	}

	void Update () {
		if(transform.position.z < 0.0f)
		{
			gameObject.renderer.enabled = false;
		}
	}
}
