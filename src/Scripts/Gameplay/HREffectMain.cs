/*
 * Keeps one reusable copy each of a home-run effect and a hit effect. Start creates both copies
 * hidden and caches their scripts, so it must run before either start method is called.
 * HREffectStart and HitEffectStart reset the effect, move it and show it, and set its timer to 0.
 * Update adds scaled frame time to both timers and hides each effect once its timer passes 0.65 s,
 * so the timers stop while Time.timeScale is 0.
 */
using UnityEngine;

public class HREffectMain : MonoBehaviour {
	
	//for home run effect
	public GameObject 		m_HomeRunEffect;
	private GameObject 		m_HREffectClone;
	private HREffectScript 	m_HREffectSC;
	private double 			m_AddHRTimerCount;
	
	//for hit effect
	public GameObject 		m_HitEffect;
	private GameObject 		m_HitEffectClone;
	private HitEffectScript m_HitEffectSC;
	private double 			m_AddHitTimerCount;
	
	void Start () {
		//home run clone start
		m_HREffectClone = (GameObject)Instantiate(m_HomeRunEffect, Vector3.zero, Quaternion.identity);
		m_HREffectClone.active = false;
		// Starting at 1, above the 0.65 limit, keeps Update treating the hidden effect as
		// finished.
		m_AddHRTimerCount = 1;
		m_HREffectSC = (HREffectScript)m_HREffectClone.GetComponent("HREffectScript");
		//hit effect clone start
		m_HitEffectClone = (GameObject)Instantiate(m_HitEffect, Vector3.zero, Quaternion.identity);
		m_HitEffectClone.active = false;
		m_AddHitTimerCount = 1;
		m_HitEffectSC = (HitEffectScript)m_HitEffectClone.GetComponent("HitEffectScript");
	}
	
	public void HREffectStart(Vector3 v3StartPos){
		m_HREffectSC.InitHRSet();
		m_HREffectClone.transform.position = v3StartPos;
		m_HREffectClone.active = true;
		m_AddHRTimerCount = 0;
	}
	public void HitEffectStart(Vector3 v3StartPos){
		m_HitEffectSC.InitHitSet();
		m_HitEffectClone.transform.position = v3StartPos;
		m_HitEffectClone.active = true;
		m_AddHitTimerCount = 0;
	}
	/// <summary>
	/// Scales X and Y by the same factor and sets Z scale to 0.
	/// </summary>
	public void HitEffectSize(float fSize){
		m_HitEffectClone.transform.localScale = new Vector3(fSize, fSize, 0);
	}
	
	void Update () {
		m_AddHRTimerCount += Time.deltaTime;
		if( 0.65 < m_AddHRTimerCount){
			// Parking the timer at 1 keeps the effect hidden and the check quiet until the next
			// start call.
			m_AddHRTimerCount = 1;
			m_HREffectClone.active = false;
		}
		m_AddHitTimerCount += Time.deltaTime;
		if( 0.65 < m_AddHitTimerCount){
			m_AddHitTimerCount = 1;
			m_HitEffectClone.active = false;
		}
	}
}
