/*
 * Moves m_Object back and forth between two offsets added to its position at Start, going out in
 * m_PlayTime seconds and back in the same time.
 */
using UnityEngine;

public class MovingObject : MonoBehaviour {
	
	public GameObject m_Object;
	public Vector3 m_vStart;
	public Vector3 m_vEnd;
	public float  m_PlayTime = 1.0f;
	
	Vector3 m_vInitPos = new Vector3();
	float m_fTime;
	
	void Start () 
	{
		if(m_Object != null)
		{
			m_vInitPos = m_Object.transform.position;
		}
	}
	
	void Update () 
	{
		m_fTime += Time.deltaTime;
		// Wraps the clock into one round trip of two play times, so with m_PlayTime 1 a time of
		// 2.3 becomes 0.3.
		while(m_fTime >= m_PlayTime * 2)
		{
			m_fTime -= m_PlayTime * 2;
		}
		Vector3 vStartPos = m_vInitPos + m_vStart;
		Vector3 vEndPos   = m_vInitPos + m_vEnd;
		if(m_fTime <= m_PlayTime)
		{
			m_Object.transform.position = Vector3.Lerp(vStartPos, vEndPos, m_fTime / m_PlayTime);
		}
		else
		{
			// Return leg: with m_PlayTime 1 and time 1.5, the fraction is 0.5, halfway back to the
			// start.
			m_Object.transform.position = Vector3.Lerp(vEndPos, vStartPos, (m_fTime-m_PlayTime) / m_PlayTime);
		}
	}
}
