/*
 * Drives a batting test scene. Space launches the ball toward the batter under reduced gravity,
 * and a left click while the batter is ready starts a swing. The swing counts as contact when the
 * bat's z minus the ball's z lies in the tuning window. On contact it marks the point with a red
 * sphere, maps the distance to a bat angle for PickRayScript's direction and stores a debug line.
 * BatterAniControl runs last each frame, blending the batter clips and reopening the ready state
 * that permits the next swing.
 */
using UnityEngine;

public class MainGameScript : MonoBehaviour {
	private GameObject		m_PivotObj = null;
	private GameObject 		m_BallObj = null;
	private GameObject 		m_ViewBat = null;
	private GameObject		m_CacObject = null;
	private Vector3			m_HitBallPos = Vector3.zero; //バッターが打った瞬間の座標
	private PickRayScript	m_PickRayCs = null;
	private GameObject		m_HorizonBatObj = null;
	private HorizontalityBatCS	m_HorizonBatCs = null;

	/// <summary>
	/// Only BatterAniControl sets this, in the ready state; a click clears it, so each ready phase
	/// allows one swing.
	/// </summary>
	private bool			m_bBatterReady = false;
	
	//コンタクト点調整用
	float					m_TuningHMin = -1.0f;
	float					m_TuningHMax = 1.0f;

	//ヒットフラグ
	bool					m_OneHit = false;
	/// <summary>
	/// m_OneHit is armed by Space and cleared after the first swing or a reset, so each pitch gets
	/// at most one contact test.
	/// </summary>
	bool					m_HitState = false;

	// デバック用
	Vector3					a_NorHitGet = Vector3.zero;
	Vector3					a_NorHoriGet = Vector3.zero;
	
	//バッターアニメーション関連
	GameObject				m_BatterOBJ = null;
	float					m_fAniPlayTime = 0.0f;
	BATTER_STATE			m_batterState = BATTER_STATE.BATTER_READY;
	enum BATTER_STATE{
		BATTER_READY,
		BATTER_SWING,
		BATTER_TARGETPOSE,
		BATTER_MAX,
	}
	string					m_strMotion = null;

	// Use this for initialization
	void Start () {
		m_PivotObj = GameObject.Find("PivotObject");
		m_BallObj = GameObject.Find("Ball01");
		m_ViewBat = GameObject.Find("ViewBat");
		m_CacObject = GameObject.Find("CalculateObject");
		m_PickRayCs = (PickRayScript)m_CacObject.GetComponent("PickRayScript");
		m_BatterOBJ = GameObject.Find("Batter");
		m_HorizonBatObj = GameObject.Find("HorizontalityBat");
		m_HorizonBatCs = (HorizontalityBatCS)m_HorizonBatObj.GetComponent("HorizontalityBatCS");

		m_bBatterReady = false;
		m_fAniPlayTime = 0.0f; 
		// The batter plays the target pose clip once before the ready state enables swinging.
		m_batterState = BATTER_STATE.BATTER_TARGETPOSE;
		
		m_TuningHMin = -1.0f;
		m_TuningHMax = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
	//リセットキー(データセット登録用)
		if(Input.GetKeyDown(KeyCode.Space)) {
			if(m_BallObj != null) {
				m_BallObj.transform.position = new Vector3(0.0f, 1.5f, -17.6f);
				m_BallObj.rigidbody.velocity = m_BallObj.transform.TransformDirection( new Vector3(0.0f, 1.5f, 16.5f) );
				m_BallObj.rigidbody.useGravity = true;
				TrailRenderer a_Trail = m_BallObj.GetComponentInChildren<TrailRenderer>();
				a_Trail.enabled = true;
				Physics.gravity = new Vector3(0.0f, -4.2f, 0.0f );
				m_OneHit = true;
			}
		}
		
		// バットを振る
		if(m_bBatterReady) {
			if(Input.GetMouseButtonDown(0) ){
				
				m_bBatterReady = false;
				m_batterState = BATTER_STATE.BATTER_SWING;
				
				// One回のみ
				if(m_OneHit) {					
					m_HitBallPos = m_BallObj.transform.position;
					// Positive when the bat is further along z than the ball.
					float a_Difference = m_ViewBat.transform.position.z - m_HitBallPos.z;
					
					if( (m_TuningHMin <= a_Difference) && (a_Difference <= m_TuningHMax) ){
						m_HitState = true;
						//コンタクト点に球を置いて種別判定を分かりやすくするための処理
						GameObject a_ContactObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
						a_ContactObj.transform.position = m_HitBallPos;
						a_ContactObj.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
						a_ContactObj.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
						a_ContactObj.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
						a_ContactObj.renderer.material.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
						a_ContactObj.name = "ContactObj";
						// Removing the collider keeps the marker from deflecting the ball.
						Destroy(a_ContactObj.collider);

						//Vec取得関連
						float a_Difference2 = a_Difference - m_TuningHMin;
						float a_DifferenceTotalvalue = m_TuningHMax - m_TuningHMin;
						//バットの角度制限（-5.8～-4.2）
						float a_Tmp = a_Difference2 * (1.6f / a_DifferenceTotalvalue);
						a_Tmp = -5.8f + a_Tmp;
						Vector3 a_horizonVec = m_PickRayCs.GetHorizonVec(a_Tmp);
						a_NorHitGet = m_HitBallPos;
						// The far end is 100 units along the returned direction, drawn each frame
						// by Debug.DrawLine.
						a_NorHoriGet = m_HitBallPos + a_horizonVec * 100.0f;
					}
					m_OneHit = false;
				}
			}
		}
		
		// 取得エリアテスト
		Debug.DrawLine(a_NorHitGet, a_NorHoriGet, Color.red);
		
		//フェアの判定が欲しい or 捕球できない程度（ココでは 前に100m動くと初期化） 
		if(100.0f < m_BallObj.transform.position.z) {
			m_BallObj.transform.position = new Vector3(0.0f, 1.5f, -17.6f);
			m_BallObj.rigidbody.velocity 
				= m_BallObj.transform.TransformDirection( new Vector3(0.0f, 0.0f, 0.0f) );
			m_BallObj.rigidbody.useGravity = false;
			TrailRenderer a_Trail = m_BallObj.GetComponentInChildren<TrailRenderer>();
			a_Trail.enabled = false;
			m_OneHit = false;
		}
		
		// バッターアニメーション制御
		BatterAniControl();
	}
	
	void FixedUpdate () {
		if( m_PivotObj != null ) {
			if (m_HitState) {
			}
		}
	}
	
	void BatterAniControl() {
		float a_TransitionTime = 0.2f;
		
		switch(m_batterState) {
		case BATTER_STATE.BATTER_READY:
			m_strMotion = "ready";
			m_bBatterReady = true;
			break;
		case BATTER_STATE.BATTER_SWING:
			m_strMotion = "swing";
			
			// Once elapsed time reaches the clip length, the state returns to ready; the timer
			// restarts at zero and still gains this frame's delta.
			if(m_BatterOBJ.animation[m_strMotion].length <= m_fAniPlayTime) {
				m_batterState = BATTER_STATE.BATTER_READY;
				m_fAniPlayTime = 0.0f;
			}
			m_fAniPlayTime += Time.deltaTime;
			
			// A zero blend time makes the swing start at once instead of fading over 0.2 seconds.
			a_TransitionTime = 0.0f;
			break;
		case BATTER_STATE.BATTER_TARGETPOSE:
			m_strMotion = "targetPos";
			
			if(m_BatterOBJ.animation[m_strMotion].length <= m_fAniPlayTime) {
				m_batterState = BATTER_STATE.BATTER_READY;
				m_fAniPlayTime = 0.0f;
			}
			m_fAniPlayTime += Time.deltaTime;
			break;
		default:
			break;
		}
		
		// Called every frame with the current clip, so a state change takes effect on the next
		// call.
		m_BatterOBJ.animation.CrossFade(m_strMotion, a_TransitionTime);
		
	}
}
