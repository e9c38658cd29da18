/*
 * Reflects an object that hits this collider in the horizontal plane, scaled by force, and marks
 * the contact point with a small red sphere.
 */
using UnityEngine;

public class HorizontalityBatCS : MonoBehaviour {
	public bool m_OnPich = false;
	public Vector3 m_StartPos = Vector3.zero;
	public Vector3 m_EndPos = Vector3.zero;
	public float force = 10.0f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter(Collision coll)
	{
        Physics.gravity = new Vector3(0, -9.81f, 0);

		GameObject go = coll.gameObject;
		// Gravity is turned off on the struck rigidbody, so its new velocity, which has no y part,
		// is not pulled down.
		go.rigidbody.useGravity = false;

        //..... 콜 포인트 .....
		ContactPoint contact = coll.contacts[0];
		GameObject obj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		obj.transform.position = contact.point;
		obj.transform.rotation = Quaternion.Euler (0, 0, 0);
		obj.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
		obj.transform.eulerAngles = new Vector3 (0, 0, 0);
		obj.renderer.material.color = new Color (1, 0, 0, 1);
		obj.name = "ContactObj";
		Destroy(obj.collider);

		//..... Ray 표시 .....
		m_StartPos = contact.point;
		m_EndPos = contact.point + contact.normal * 100;
		m_OnPich = true;
		
		//..... 입사각으로 튕김 .....
		Vector3 vRelVelXZ = new Vector3(coll.relativeVelocity.x, 0, coll.relativeVelocity.z);
		Vector3 vRef = Vector3.Reflect(vRelVelXZ, this.transform.forward);
		Vector3 vDir = vRef * force;
		go.rigidbody.velocity = vDir;
	}
}
