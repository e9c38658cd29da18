/*
 * Drives Camera.main through four modes, chosen in Update in priority order. Home-run chase runs
 * while the ball reports a hit, then the intro flyover, then the outro flyover, and otherwise a
 * fixed rest pose. The intro lerps through the start-scene keyframes while fading the FadeOut quad
 * from black. OnEndScene replays them backwards while fading to black, then loads "Result".
 * ChangeCamMode picks a preset from camPos, arms the effect and release triggers, and
 * PlayHomeRunSceneTypeOther consumes them.
 */
using UnityEngine;

public class CameraAction : MonoBehaviour {
	/// <summary>
	/// Arrays hold 10 slots, but Start fills poses 0–3 and times 0–2. Unset times read as 0.
	/// </summary>
	private Vector3[] v3CamStartScenePos;
	private Vector3[] v3CamStartSceneAngle;
	private float[] fStartScenePlayTime;
	private float fTempTime;
	private float fTotalFadeOutTime;
	private float fFadeOutTime;
	private int iSceneIndex;
	private bool bEndScene;
	
	private Vector3 v3CamOriginPos;
	private Vector3 v3CamOriginAngles;
	
	private Vector3 v3Scene1Pos;
	
	private BallComponent1 ballCom;
	private GameObject goBall;
	private GameObject goFadeOut;
	
	/// <summary>
	/// Slots 0–9 are start presets and slot index+10 is that preset's target. Slots 13–15 reuse the
	/// objects of 3–5, so those targets equal their starts.
	/// </summary>
	private Transform[] camPos;
	private int m_iCameraIndex;
	private float m_fCamMoveSpeed;
	private float m_fCamRotAngle;
	
	/// <summary>
	/// Orbit pivot for PlayHomeRunSceneType5, captured from the ball's position when ChangeCamMode
	/// runs.
	/// </summary>
	private Vector3 vRot= new Vector3(0.0f,0.0f,0.0f);
	/// <summary>
	/// m_CamState 0 = rootCam
	/// m_CamState 1 = after swing before ball release
	/// m_CamState 2 = after ball released and hit in center field
	/// </summary>
	private int m_CamState;
		
	/// <summary>
	/// GameObject.Find returns null when a name is absent, and the following .transform then
	/// throws. Every preset and the Ball01 object must exist in the scene.
	/// </summary>
	void Start () {
		camPos = new Transform[20];
		camPos[0] = GameObject.Find("CamPos00").transform; //Follow
		camPos[1] = GameObject.Find("CamPos01").transform;
		camPos[2] = GameObject.Find("CamPos02").transform;
		camPos[3] = GameObject.Find("CamPos03").transform;
		camPos[4] = GameObject.Find("CamPos04").transform;
		camPos[5] = GameObject.Find("CamPos05").transform;
		camPos[6] = GameObject.Find("CamPos06").transform; //hr 6
		camPos[7] = GameObject.Find("CamPos07").transform; //hr 7
		camPos[8] = GameObject.Find("CamPos08").transform; //hr 8
		camPos[9] = GameObject.Find("CamPos09").transform; //hr 9

		camPos[10] = GameObject.Find("CamPos00_To").transform; //Follow
		camPos[11] = GameObject.Find("CamPos01_To").transform;
		camPos[12] = GameObject.Find("CamPos02_To").transform;
		camPos[13] = GameObject.Find("CamPos03").transform;
		camPos[14] = GameObject.Find("CamPos04").transform;
		camPos[15] = GameObject.Find("CamPos05").transform;
		camPos[16] = GameObject.Find("CamPos06_To").transform; //hr 6
		camPos[17] = GameObject.Find("CamPos07_To").transform; //hr 7
		camPos[18] = GameObject.Find("CamPos08_To").transform; //hr 8
		camPos[19] = GameObject.Find("CamPos09_To").transform; //hr 9

		v3CamOriginPos = Camera.main.transform.position;
		v3CamOriginAngles = Camera.main.transform.eulerAngles;

		//Ball
		goBall = GameObject.Find("Ball01");
		ballCom = goBall.GetComponent<BallComponent1>();			
		m_CamState = 0;

		v3Scene1Pos = new Vector3(0.0f, 21.0f, 43.0f);

		// This also stamps fTempTime, so the intro's timing starts here.
		SetPosAndAngleForStartScene();
		
		goFadeOut = GameObject.Find("FadeOut");
		Color color = Color.black;
		color.a = 1.0f;
		// The quad starts fully opaque so the intro can fade in over 0.6 s.
		goFadeOut.renderer.material.color = color;
		fTotalFadeOutTime = 0.6f;
		fFadeOutTime = 0.0f;
	}
	
	/// <summary>
	/// Four poses make three segments; segment i runs from pose i to pose i+1 over
	/// fStartScenePlayTime[i]. That is 1.0 + 1.3 + 1.5 = 3.8 s in all.
	/// </summary>
	private void SetPosAndAngleForStartScene() {
		v3CamStartScenePos = new Vector3[10];
		v3CamStartSceneAngle = new Vector3[10];
		
		v3CamStartScenePos[0] = new Vector3(0.233f, 0.6348f, 0.739f);
		v3CamStartSceneAngle[0] = new Vector3(338.4f, -136.0f, 0.0f);
		v3CamStartScenePos[1] = new Vector3(0.6f, 0.7f, 1.48f);
		v3CamStartSceneAngle[1] = new Vector3(356.06f, -137.25f, 0.0f);
		
		v3CamStartScenePos[2] = new Vector3(1.786f, 0.8f, -0.119f);		
		v3CamStartSceneAngle[2] = new Vector3(357.43f, -90.0f, 0.0f);
		
		v3CamStartScenePos[3] = new Vector3(0.0f, 0.8293f, -3.426f);
		v3CamStartSceneAngle[3] = new Vector3(355.0f, 0.0f, 0.0f);
		
		iSceneIndex = 0;
		fStartScenePlayTime = new float[10];
		fStartScenePlayTime[0] = 1.000f;
		fStartScenePlayTime[1] = 1.3f;
		fStartScenePlayTime[2] = 1.5f;
		
		fTempTime = Time.time;
	}

	/// <summary>
	/// iCameraIndex must be 0–9, because the chase later reads camPos[index+10]. Presets 5 and 6
	/// move at 4, all others at 2.
	/// </summary>
	public void ChangeCamMode(int iCameraIndex) {
		bReleaseTrigger = true;
		bEffectTrigger = true;
		m_iCameraIndex = iCameraIndex;
		
		if (m_iCameraIndex == 5) {
			m_fCamMoveSpeed = 4.0f;
		} else if (m_iCameraIndex == 6) {
			m_fCamMoveSpeed = 4.0f;
		} else {
			m_fCamMoveSpeed = 2.0f;
		}
		
		Camera.main.transform.position = camPos[iCameraIndex].position;
		// Seeds the orbit counter with one frame's step, so Type5 starts just under zero.
		m_fCamRotAngle = Time.deltaTime * -m_fCamMoveSpeed;
		vRot = goBall.transform.position;
	}
	
	bool bStartScene = true;
	/// <summary>
	/// Only re-raises the flag; iSceneIndex and fTempTime keep their old values.
	/// </summary>
	public void OnStartScene() {
		bStartScene = true;
	}
	
	/// <summary>
	/// The fade-out spans segments 2 and 1, 1.3 + 1.5 = 2.8 s, walking back from pose 3.
	/// </summary>
	public void OnEndScene() {
		bEndScene = true;
		fTempTime = Time.time;
		fTotalFadeOutTime = fStartScenePlayTime[1] + fStartScenePlayTime[2];
		fFadeOutTime = 0.0f;
		iSceneIndex = 3;
	}
	
	public int GetCameraState() {
		return m_CamState;
	}

	public void PlayStartScene() {
		// Each segment advances once its time has elapsed, later ones 0.008 s early. After segment
		// 2, bStartScene clears and Update stops calling this.
		if (Time.time - fTempTime >= fStartScenePlayTime[iSceneIndex] && iSceneIndex==0) {
			iSceneIndex = 1;
			fTempTime = Time.time;
		} else if (Time.time - fTempTime >= fStartScenePlayTime[iSceneIndex] - 0.008f && iSceneIndex == 1) {
			iSceneIndex = 2;
			fTempTime = Time.time;
		} else if (Time.time - fTempTime >= fStartScenePlayTime[iSceneIndex] - 0.008f && iSceneIndex == 2) {
			bStartScene = false;
		}
		
		if (iSceneIndex == 0 || iSceneIndex == 1) {
			fFadeOutTime += Time.deltaTime;
			Color color = goFadeOut.renderer.material.color;
			// Alpha reaches 0 after 0.6 s, well inside segments 0 and 1.
			color.a = 1.0f - fFadeOutTime / fTotalFadeOutTime;
			goFadeOut.renderer.material.color = color;
		}
		
		// Unity's Vector3.Lerp clamps t to 0..1, so overrun frames hold the end pose.
		Camera.main.transform.position = Vector3.Lerp(v3CamStartScenePos[iSceneIndex], v3CamStartScenePos[iSceneIndex + 1], (Time.time - fTempTime) / fStartScenePlayTime[iSceneIndex]);
		Camera.main.transform.eulerAngles = Vector3.Lerp(v3CamStartSceneAngle[iSceneIndex], v3CamStartSceneAngle[iSceneIndex + 1], (Time.time - fTempTime) / fStartScenePlayTime[iSceneIndex]);
	}
	
	bool bEffectTrigger;
	bool bReleaseTrigger;
	bool bTraceEnable;
	
	void PlayEndScene() {
		// fStartScenePlayTime[3] is never set and reads 0, so the first call steps straight to
		// segment 2 before lerping.
		if (Time.time - fTempTime >= fStartScenePlayTime[iSceneIndex] && iSceneIndex == 3) {
			iSceneIndex = 2;
			fTempTime = Time.time;
		} else if (Time.time - fTempTime >= fStartScenePlayTime[iSceneIndex] - 0.008f && iSceneIndex == 2) {
			iSceneIndex = 1;
			fTempTime = Time.time;
		} else if (Time.time - fTempTime >= fStartScenePlayTime[iSceneIndex] - 0.008f && iSceneIndex == 1) {
			bEndScene = false;
			// The lerp below still runs this frame with index 1 toward pose 0.
			Application.LoadLevel("Result");
		}
		
		if (iSceneIndex == 1 || iSceneIndex == 2) {
			fFadeOutTime += Time.deltaTime;
			Color color = goFadeOut.renderer.material.color;
			// Alpha rises from 0 to 1 across the 2.8 s of segments 2 and 1.
			color.a = fFadeOutTime / fTotalFadeOutTime;
			goFadeOut.renderer.material.color = color;
		}
		
		Camera.main.transform.position = Vector3.Lerp(v3CamStartScenePos[iSceneIndex], v3CamStartScenePos[iSceneIndex - 1], (Time.time- fTempTime) / fStartScenePlayTime[iSceneIndex]);
		Camera.main.transform.eulerAngles = Vector3.Lerp(v3CamStartSceneAngle[iSceneIndex], v3CamStartSceneAngle[iSceneIndex - 1], (Time.time - fTempTime) / fStartScenePlayTime[iSceneIndex]);
		
	}
	
	
	void Update () {
		
		// A hit takes precedence over both flyovers and the rest pose.
		if (ballCom.GetHitState()) {
			if (m_iCameraIndex == 5 ){
				PlayHomeRunSceneType5();
			} else {
				PlayHomeRunSceneTypeOther();
			}

		} else if (bStartScene) {
			PlayStartScene();
		} else if (bEndScene){
			PlayEndScene();
		} else {
			m_CamState = 0;
 			Camera.main.transform.position = v3CamOriginPos;
			Camera.main.transform.eulerAngles = v3CamOriginAngles;
			// Restores the pose and field of view every idle frame, undoing any chase movement.
			Camera.main.fov = 48.0f;
		}
		
	}

	/// <summary>
	/// Each frame rotates the offset from vRot by speed·dt radians about y (Quaternion.EulerAngles
	/// takes radians) and looks back at the pivot. The counter stops the orbit at −7; at speed 4
	/// that is about 1.75 s.
	/// </summary>
	private void PlayHomeRunSceneType5()
	{
		if (m_fCamRotAngle > -7.0f)
		{
			m_CamState = 1;
			m_fCamRotAngle += (Time.deltaTime * -m_fCamMoveSpeed);
			Vector3 vRot1 = Camera.main.transform.position - vRot;
			Quaternion qRot = Quaternion.EulerAngles(0.0f, Time.deltaTime * -m_fCamMoveSpeed, 0.0f);
			Camera.main.transform.rotation = qRot;
			Camera.main.transform.position = qRot * vRot1 + vRot; // move the camera around
			Camera.main.transform.LookAt(vRot);
		} else {
			ballCom.DisableHRSceneCam();
			m_CamState = 2;
			// Below z 70 the camera closes on the ball at speed·dt; beyond it, at the slower
			// 0.3·dt.
			if (Camera.main.transform.position.z < 70)
			{
				Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position, goBall.transform.position, Time.deltaTime * m_fCamMoveSpeed);
				Camera.main.transform.LookAt(goBall.transform.position);
				
			} else {
				Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position, goBall.transform.position, Time.deltaTime * 0.3f);
				Camera.main.transform.LookAt(goBall.transform.position);
			} 			
		}
	}
	
	private void PlayHomeRunSceneTypeOther()
	{	
		// Distance to this preset's target, slot index+10. It gates the effect and release
		// triggers below.
		float fDist = Vector3.Distance(Camera.main.transform.position, camPos[m_iCameraIndex + 10].position);
		
		// Fires at most once per ChangeCamMode, with a distance threshold per preset. Presets
		// below 6 never fire it.
		if (bEffectTrigger) {
			if (fDist < 30.0f && m_iCameraIndex == 9) 
			{
				ballCom.HitEffectStart(10.0f);
				bEffectTrigger = false;
			} else if (fDist < 10.0f && m_iCameraIndex == 8) 
			{
				ballCom.HitEffectStart(25.0f);
				bEffectTrigger = false;
			} else if (fDist < 10.0f && m_iCameraIndex == 7) 
			{
				ballCom.HitEffectStart(18.0f);
				bEffectTrigger = false;
			} else if (fDist < 27.0f && m_iCameraIndex == 6) {
				ballCom.HitEffectStart(20.0f);
				ballCom.DisableHRSceneCam();
				bEffectTrigger = false;
			}
		}
		
		// The release happens once, closer to the target than the effect. A 50% draw then decides
		// whether the camera chases the ball or keeps heading for its target.
		if (bReleaseTrigger
		    && fDist  < 20.0f && m_iCameraIndex == 9) 
		{
			ballCom.DisableHRSceneCam();
			bReleaseTrigger= false;
			if (Random.Range(0,2) == 0) {
				bTraceEnable = true;
			} else {
				bTraceEnable = false;
			}			
		} else if (bReleaseTrigger
		    && fDist  < 2.0f && m_iCameraIndex == 8) 
		{
			ballCom.DisableHRSceneCam();
			bReleaseTrigger= false;
			if (Random.Range(0,2) == 0) {
				bTraceEnable = true;
			} else {
				bTraceEnable = false;
			}
		} else if (bReleaseTrigger
		    && fDist  < 1.0f && m_iCameraIndex == 7) 
		{
			ballCom.DisableHRSceneCam();
			bReleaseTrigger= false;
			if (Random.Range(0,2) == 0) {
				bTraceEnable = true;
			} else {
				bTraceEnable = false;
			}						
		} else if (bReleaseTrigger && fDist  < 0.6f && m_iCameraIndex == 6)
		{
			ballCom.DisableHRSceneCam();
			bReleaseTrigger= false;
			if (Random.Range(0,2) == 0) {
				bTraceEnable = true;
			} else {
				bTraceEnable = false;
			}				
		}		
		
		// Chasing below z 50, the step is capped at 0.3 per frame, and preset 6 uses the slower
		// 0.3·dt.
		if (!bReleaseTrigger && Camera.main.transform.position.z < 50 && bTraceEnable) {
			m_CamState = 3;
			float fDelta = Time.deltaTime * m_fCamMoveSpeed;
			if (fDelta > 0.3f) {
				fDelta = 0.3f;
			}
			if (m_iCameraIndex == 6) {
				fDelta = Time.deltaTime * 0.3f;
			}
			Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position, goBall.transform.position, fDelta);
			Camera.main.transform.LookAt(goBall.transform.position);
		} else if (!bReleaseTrigger && Camera.main.transform.position.z >= 50 && bTraceEnable) {
			Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position, goBall.transform.position, Time.deltaTime * 0.3f);
			Camera.main.transform.LookAt(goBall.transform.position);
		} else {
			m_CamState = 3;
			Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position, camPos[m_iCameraIndex + 10].position, Time.deltaTime * m_fCamMoveSpeed);
			if (m_iCameraIndex < 5) {
				Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position, goBall.transform.position, Time.deltaTime * 0.5f);
			}
			Camera.main.transform.LookAt(goBall.transform.position);
		}
	}
}
