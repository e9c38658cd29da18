/*
 * Drives the batter in a touch-and-tilt batting game. It splits one imported animation into named
 * batter clips, slides a bat marker inside a clamped box using smoothed accelerometer readings,
 * and on a touch swings and works out where the ball goes. Each frame, Update runs the start-up
 * wait timer, then the tilt filter, then reacts to the ball component's numeric state (2, 0 or 3).
 * HITFunc derives power, pitch and yaw from the bat and ball positions through BaseballPhysics,
 * ray-casts along the result to pick a foul, ordinary or home-run outcome, and hands the direction
 * to the ball component. Start must run first, since it finds the scene objects by name and sizes
 * the buffers that Tilt shifts.
 */
using UnityEngine;
using System.Collections;

public class Hitter1 : MonoBehaviour
{
	/// <summary>
	/// BatterAniControl maps each state to a clip name; BATTER_MAX has no case, so it falls to
	/// default and cross-fades the previous motion again.
	/// </summary>
	enum BATTER_STATE
	{
		BATTER_READY,
		BATEER_SWINGREADY,
		BATTER_SWINGPRE,
		BATTER_SWING,
		BATTER_TARGETPOSE,
		BATTER_MAX,
	};
	
	/// <summary>
	/// Scene objects found by name in Start; goBall carries the BallComponent1 whose state drives
	/// Update, and goBall2 and goBall3 are hidden once a hit is resolved.
	/// </summary>
	GameObject goBall;
	GameObject goBall2;
	GameObject goBall3;
	GameObject goBallHRScene;
	GameObject goStrikeZone,goDigitNotice;
	
	Texture texDigit3, texDigit2, texDigit1;
	float fStartNoticeTime;
    GameObject goBat;
	/// <summary>
	/// Grows only while BatterAniControl runs in BATTER_TARGETPOSE, and resets to 0 once it reaches
	/// the targetPos clip length.
	/// </summary>
	float m_fAniPlayTime=0;
	BATTER_STATE m_batterState=BATTER_STATE.BATTER_READY;
	string  m_strMotion="ready";
    GameObject m_BatterOBJ;
    /// <summary>
    /// Set by HITFunc and cleared when the ball returns to state 0, so each pitch allows one swing
    /// and a swung pitch adds no out in state 3.
    /// </summary>
    bool bSwing;
    /// <summary>
    /// Makes the state-3 handling in Update run once per pitch.
    /// </summary>
    bool bOutCount;
    bool bPrevHitState = false;
    bool bPrevPitchState = false;

    /// <summary>
    /// Stays true until the start-up wait ends; while true, the bat stays hidden on reset and the
    /// targetPos end events start the wait timer.
    /// </summary>
    bool bStartScene=true;

    BallComponent1 ballCom;
    CameraAction scrCamAction;
	PlaySound	sndPlay;
    /// <summary>
    /// Armed on each swing and consumed by ANIEVENT_SwingSound_Func, so the repeated animation
    /// events play the sound once.
    /// </summary>
    bool bSwingSound;
    bool bBatControll;
    bool bHit;
    /// <summary>
    /// Latches entry into ball state 2 so the swing-ready setup runs once; cleared when the ball
    /// goes back to state 0.
    /// </summary>
    bool bSwingReady;
    Vector3 v3MouseOriginPos;
    Vector3 v3BatOriginPos;
    /// <summary>
    /// Shift buffers of the last iMax accelerometer samples; farrLPFY holds acceleration.x and
    /// farrLPFZ holds acceleration.y.
    /// </summary>
    float[] farrLPFY,farrLPFZ;
    /// <summary>
    /// Counts outs added this pitch, so whichever out path comes first (a miss in state 3 or a
    /// zero-power swing) adds the only out.
    /// </summary>
    int iSwingCount;
    int iMax = 10;
    /// <summary>
    /// Averages from the previous frame; Tilt moves the bat by the change against these, not by the
    /// tilt itself.
    /// </summary>
    float prevSUMY, prevSUMZ;
    float fHomerunDistance;
    float fCharPower, fCharSpeed, fCharLucky;
    /// <summary>
    /// Home-run scene ball positions per character, indexed 0, 1 and 2 for swing_up, swing_mid and
    /// swing_down in HITFunc.
    /// </summary>
    Vector3[] v3HRSceneBall;

	GamePlayUI m_GamPlayUIScript;
    LineRenderer lineRendVert;
    LineRenderer lineRendHorz;

    /// <summary>
    /// Seconds since the start animation's end event, counted only while m_bWaitBattingTime is set.
    /// </summary>
    float m_fWaitBattingTime;
    bool m_bWaitBattingTime;
    float LP_Output;
    float LP1_Output;
    Vector3 v3RayDirect;
	
	
	/// <summary>
	/// AnimationSwingSplit must run before the named clips on this object are played or given
	/// events, because it creates them.
	/// </summary>
	void Start () {
		goBall = GameObject.Find ("Ball01");
		goBall2 = GameObject.Find ("Ball02");
        goBall3 = GameObject.Find("Ball03");
		goBallHRScene = GameObject.Find ("Ball_HRscene");
		goStrikeZone = GameObject.Find ("StrikeZone");
        goBat = GameObject.Find("Bat");
        // Static BaseballPhysics fields, set here before any swing calls into BaseballPhysics.
        BaseballPhysics.fBatHeight = 0.8f;
        BaseballPhysics.fBatWidth = 0.4f;

        // Zeroed buffers make the first frames average against zero until iMax real samples have
        // arrived.
        farrLPFY = new float[iMax];
        farrLPFZ = new float[iMax];
        for (int i = 0; i < iMax; i++)
        {
            farrLPFY[i] = 0;
            farrLPFZ[i] = 0;
        }

		ballCom = (BallComponent1)goBall.GetComponent("BallComponent1");
		scrCamAction = (CameraAction)Camera.main.GetComponent("CameraAction");
		sndPlay = (PlaySound)Camera.main.GetComponent("PlaySound");
        InitCharacterPower();
        InitHRSceneBall();

		
		m_BatterOBJ = GameObject.Find("Batter");	
		goBallHRScene.renderer.enabled = false;
		goStrikeZone.renderer.enabled = false;
        goBat.renderer.enabled = false;

        AnimationSwingSplit();
        AnimationSpeedSet();

        m_BatterOBJ.animation.Play("targetPos");
        Register_ANIEVENT_EndOfStart();

        sndPlay.PlayToSound(PlaySound.GAME_SND.SND_GAMEINTRO);


		goDigitNotice = GameObject.Find("DigitNotice"); 
		goDigitNotice.renderer.enabled = false;
		// Resources.Load reads these from a Resources folder; the 3 is shown first and
		// DisplayStartTime swaps in 2 and 1.
		texDigit3 = (Texture)Resources.Load("Digit/scorescreen_number_3");
		texDigit2 = (Texture)Resources.Load("Digit/scorescreen_number_2");
		texDigit1 = (Texture)Resources.Load("Digit/scorescreen_number_1");
		goDigitNotice.renderer.material.mainTexture = texDigit3;
		bHit = false;
				
		m_GamPlayUIScript = (GamePlayUI)GameObject.Find("Main Camera").GetComponent("GamePlayUI");
		
	    // Resting bat position, restored on every reset and when play starts.
	    v3BatOriginPos = new Vector3(0, 0.75f, 0.36f);
        goBat.transform.position = v3BatOriginPos; 
		
	}

    void AnimationSwingSplit()
    {
        // Each clip is a frame range of "Take 001"; only ready loops, and the clamped ones hold
        // their last pose.
        base.animation.AddClip(animation["Take 001"].clip, "swing_ready", 150, 158);
        base.animation.AddClip(animation["Take 001"].clip, "targetPos", 0, 122);
        base.animation.AddClip(animation["Take 001"].clip, "ready",122 ,150);
        base.animation.AddClip(animation["Take 001"].clip, "swing_up",159 ,199 );
        base.animation.AddClip(animation["Take 001"].clip, "swing_mid", 209, 249);
        base.animation.AddClip(animation["Take 001"].clip, "swing_down",259 ,299);
        base.animation["swing_ready"].wrapMode = WrapMode.ClampForever;
        base.animation["targetPos"].wrapMode = WrapMode.ClampForever;
        base.animation["ready"].wrapMode = WrapMode.Loop;
        base.animation["swing_up"].wrapMode = WrapMode.ClampForever;
        base.animation["swing_mid"].wrapMode = WrapMode.ClampForever;
        base.animation["swing_down"].wrapMode = WrapMode.ClampForever;
    }
    void InitHRSceneBall()
    {
        // Only character kinds 1 to 4 fill the array; any other value leaves all three entries at
        // Vector3.zero.
        int iCharacterKind=GMain.GetInstance().m_iSelCharacter;
        v3HRSceneBall = new Vector3[3];
         
        if (iCharacterKind == 1)
        {
            v3HRSceneBall[0]=new Vector3(0.3873219f,0.897078f,0.3726387f);
            v3HRSceneBall[1]=new Vector3(0.3873219f,0.6514127f,0.3726387f);
            v3HRSceneBall[2] = new Vector3(0.3090823f, 0.4949339f, 0.3641468f);
            
        }
        else if (iCharacterKind == 2)
        {
            v3HRSceneBall[0] = new Vector3(0.3830457f,0.92762214f,0.37907648f);
            v3HRSceneBall[1]=new Vector3(0.3830457f,0.79789454f,0.37907648f);
            v3HRSceneBall[2] = new Vector3(0.3076313f, 0.6245203f, 0.36733422f);
        }
        else if (iCharacterKind == 3)
        {
            v3HRSceneBall[0] = new Vector3(0.4289918f, 0.9240616f, 0.3133063f);
            v3HRSceneBall[1] = new Vector3(0.3801602f, 0.6717649f, 0.3133063f);
            v3HRSceneBall[2] = new Vector3(0.3150514f, 0.508993f, 0.3295835f);
        }
        else if (iCharacterKind == 4)
        {
            v3HRSceneBall[0] = new Vector3(0.311665f, 0.9046946f, 0.3710568f);
            v3HRSceneBall[1] = new Vector3(0.311665f, 0.75006133f, 0.3710568f);
            v3HRSceneBall[2] = new Vector3(0.2302791f, 0.57101214f, 0.3710568f);
        }
    }

    /// <summary>
    /// At 1.8, each 40-frame swing clip plays in about 1/1.8 of its normal time.
    /// </summary>
    void AnimationSpeedSet()
    {
        base.animation["swing_ready"].speed = 1.00f;
        base.animation["swing_up"].speed = 1.8f; 
        base.animation["swing_mid"].speed = 1.8f;
        base.animation["swing_down"].speed = 1.8f;
    }

    /// <summary>
    /// Box test around the hit point with half-extents 0.4 in x, 0.18 in y and 0.5 in z; for
    /// example, differences of 0.3, 0.1 and 0.2 return true.
    /// </summary>
    bool CheckHitRange(Vector3 v3HitPoint,Vector3 v3BallPoint)
    {
        if (Mathf.Abs(v3HitPoint.y - v3BallPoint.y) < 0.18f &&
            Mathf.Abs(v3HitPoint.x - v3BallPoint.x) < 0.4f &&
            Mathf.Abs(v3HitPoint.z - v3BallPoint.z) < 0.5f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Power levels 0 to 6 map to distances; any other level leaves fHomerunDistance at 0, so
    /// HITFunc's magnitude falls to its floor of 40.
    /// </summary>
    void InitCharacterPower()
    {
        switch (GMain.GetInstance().m_CharInfoInstance.iPower)
        {
            case 0:
                fHomerunDistance = 50;
                break;
            case 1:
                fHomerunDistance = 60;
                break;
            case 2:
                fHomerunDistance = 80;
                break;
            case 3:
                fHomerunDistance = 100;
                break;
            case 4:
                fHomerunDistance = 130;
                break;
            case 5:
                fHomerunDistance = 160;
                break;
            case 6:
                fHomerunDistance = 200;
                break;
        }
    }

    /// <summary>
    /// For a y offset of 35, acos(0.5) is 60° and the result is 75; for -35, acos(-0.5) is 120° and
    /// the result is -(135-120) = -15; an offset of 70 or more returns 180.
    /// </summary>
    float GetPitchAngleFromHitBall(Vector3 v3BallPoint,Vector3 v3HitPoint)
    {
        Vector3 v3Dist = v3BallPoint - v3HitPoint;
        float fBatHeight = 70;
        float fSign = 1.0f;
        if (Mathf.Abs(v3Dist.y) < fBatHeight)
            {
                if (v3Dist.y < 0){
                    fSign = -1.0f;
                }
                return (135-(Mathf.Acos(v3Dist.y / fBatHeight) * Mathf.Rad2Deg)) * fSign;
            }
        return 180;
    }

    /// <summary>
    /// Mathf.Sin and Mathf.Cos take radians, so an angle of 0 gives (0,0,1).
    /// </summary>
    Vector3 GetBallDirFromPitchAngle(float fAngle)
    {
        return new Vector3(0, Mathf.Sin(fAngle), Mathf.Cos(fAngle));
    }

	// Update is called once per frame
	void Update () {
		UpdateWaitBattingTime();
        Tilt();

        if (ballCom.BallState() == 2 && !bSwingReady) //next scene started
        {
            // Ball state 2 is the only state in which a touch can swing.
            bSwingReady = true;
            goBallHRScene.renderer.enabled = false;
            goStrikeZone.renderer.enabled = true;
            m_batterState = BATTER_STATE.BATEER_SWINGREADY;
            BatterAniControl();
        }
        else if (ballCom.BallState() == 0 && !ballCom.GetHitState() && bSwingReady) //ball lying on my hand now
        {
            // Ball state 0 with no hit pending resets every per-pitch flag and counter for the
            // next pitch.
            iSwingCount = 0;
            bSwingReady = false;
            bOutCount = false;
            bSwing = false;
            goBat.transform.position = v3BatOriginPos;
            m_batterState = BATTER_STATE.BATTER_READY;
            BatterAniControl();
            goBat.transform.position = v3BatOriginPos;
            if (!bStartScene)
            {
                goBat.renderer.enabled = true;
            }
            goBallHRScene.renderer.enabled = false;
            goStrikeZone.renderer.enabled = true;
            m_GamPlayUIScript.ShowBallInfo(false);
        }
        else if (ballCom.BallState() == 3 && !bOutCount)
        {
            // An out is added only when the batter never swung and no out was counted for this
            // pitch.
            bOutCount = true;
            if (!bSwing && iSwingCount == 0)
            {
                m_GamPlayUIScript.AddOutCount();
                iSwingCount++;
            }
            m_GamPlayUIScript.ShowBallInfo(true);
        }

		if(Input.touchCount>0)
		{ //누르면 swing
			// Needs ball state 2 and no swing yet this pitch.
			if(!bSwing&&ballCom.BallState()==2)
			{
                // Rect uses a top-left origin while touch positions start bottom-left, so y is
                // flipped; touches in that 100x40 rectangle near the bottom-left corner don't
                // swing.
                Rect quitRect = new Rect(10, Screen.height - 50, 100, 40);
                if (!quitRect.Contains(new Vector2(Input.GetTouch(0).position.x, Screen.height - Input.GetTouch(0).position.y)))
                {
                    sndPlay.PlayToSound(PlaySound.GAME_SND.SND_SWING);
                    m_batterState = BATTER_STATE.BATTER_SWING; //begin Swing
                    BatterAniControl();
                    HITFunc();
                }
			}
		}
	}


    /// <summary>
    /// Shifts and averages the buffers like Tilt and stores the averages as the baseline, without
    /// moving the bat.
    /// </summary>
    void TiltInit()
    {
        float fSUMY = 0, fSUMZ = 0;
        for (int i = 1; i < iMax; i++)
        {
            farrLPFY[i - 1] = farrLPFY[i];
            farrLPFZ[i - 1] = farrLPFZ[i];

            fSUMY += farrLPFY[i - 1];
            fSUMZ += farrLPFZ[i - 1];
        }
        farrLPFZ[iMax - 1] = Input.acceleration.y;
        farrLPFY[iMax - 1] = Input.acceleration.x;

        fSUMY /= iMax;
        fSUMZ /= iMax;

        prevSUMY = fSUMY;
        prevSUMZ = fSUMZ;
    }

    /// <summary>
    /// Each frame the nine older samples are summed before the newest is written, then divided by
    /// iMax; with acceleration.x held at 0.5, the average settles at 9*0.5/10 = 0.45 and the bat
    /// stops moving.
    /// </summary>
    void Tilt()
    {
        Vector3 v3Temp=Vector3.zero;
        float fSUMY=0,fSUMZ=0;
         
        for (int i = 1; i < iMax; i++)
        {
            farrLPFY[i-1]=farrLPFY[i];
            farrLPFZ[i-1]=farrLPFZ[i];
            fSUMY+=farrLPFY[i-1];
            fSUMZ+=farrLPFZ[i-1];
        }
        farrLPFZ[iMax-1]=Input.acceleration.y;
        farrLPFY[iMax-1]=Input.acceleration.x;

        fSUMY/=iMax;
        fSUMZ/=iMax;

        // x follows the negated change in acceleration.x and z the change in acceleration.y; y
        // gets no input here.
        v3Temp.x=-(fSUMY-prevSUMY);
        v3Temp.z = (fSUMZ -prevSUMZ);

        // Caps the per-frame change at unit length before frame-time scaling, so the bat moves at
        // most 60 units per second.
        if (v3Temp.sqrMagnitude > 1.0f)
        {
            v3Temp.Normalize();
        }
        v3Temp *= Time.deltaTime; 
 
		// Translate defaults to the bat's local space, so a rotated bat can also drift in y; the
		// clamps below keep x within [-0.3, 0.3] and y within [0.4, 1.05].
		goBat.transform.Translate(60.0f * v3Temp); 
        if (goBat.transform.position.x > 0.3f)
        {
            goBat.transform.position=new Vector3(0.3f,goBat.transform.position.y,goBat.transform.position.z);
        }
		if (goBat.transform.position.x < -0.3f)
        {
            goBat.transform.position=new Vector3(-0.3f,goBat.transform.position.y,goBat.transform.position.z);
        }
		if (goBat.transform.position.y > 1.05f) 
        {
            goBat.transform.position=new Vector3(goBat.transform.position.x,1.05f,goBat.transform.position.z);
        }
		if (goBat.transform.position.y < 0.4f) 
        {
    		goBat.transform.position=new Vector3(goBat.transform.position.x,0.4f,goBat.transform.position.z);
        }
        prevSUMY = fSUMY;
        prevSUMZ = fSUMZ;

     } 

	void BatterAniControl()
	{
		// Idle motions fade over 0.2 s, while swing-ready and swings switch at once with a blend
		// of 0.
		float blendSpeed=0.2f;
		switch(m_batterState)
		{
		case BATTER_STATE.BATEER_SWINGREADY:
				m_strMotion="swing_ready";
			blendSpeed=0.0f;
			break;
		case BATTER_STATE.BATTER_READY:
			m_strMotion="ready";
			break;
		case BATTER_STATE.BATTER_SWING:
			bSwingSound=true;
                // The swing clip follows bat height: above 0.85 is up, above 0.67 is mid, else
                // down; a bat at y 0.75 plays swing_mid.
                if (goBat.transform.position.y > 0.85f)
                {
                    m_strMotion = "swing_up";
                }
				else if(goBat.transform.position.y>0.67f)
				{
                    m_strMotion = "swing_mid";
				}
				else
				{
                    m_strMotion = "swing_down";
				}
			blendSpeed=0.0f;
			break;
		case BATTER_STATE.BATTER_TARGETPOSE:
			m_strMotion="targetPos";
			if(m_BatterOBJ.animation[m_strMotion].length<=m_fAniPlayTime)
			{
				m_batterState=BATTER_STATE.BATTER_READY;
				m_fAniPlayTime=0;
			}
			m_fAniPlayTime+=Time.deltaTime;
			break;
		default:
			break;
		}
		m_BatterOBJ.animation.CrossFade(m_strMotion,blendSpeed);
	}

	
	/// <summary>
	/// Three seconds after the start animation's end event, this readies the ball, shows the bat
	/// and strike zone, starts the music and the countdown, and ends the start scene.
	/// </summary>
	void UpdateWaitBattingTime()
	{
		if(!m_bWaitBattingTime)
			return;
		
		m_fWaitBattingTime+=Time.deltaTime;
		
		
		if(m_fWaitBattingTime>3.0f)
		{
			m_batterState=BATTER_STATE.BATTER_READY;
			BatterAniControl();
			ballCom.BatterReady();
			goStrikeZone.renderer.enabled = true;
			goBat.renderer.enabled=true;
			bStartScene=false;
			sndPlay.PlayToSoundBGM();
			StartCoroutine("DisplayStartTime");
            goBat.transform.position = v3BatOriginPos;
			m_bWaitBattingTime=false;
		}
			
	}
	
	
	void Register_ANIEVENT_EndOfStart()
    {
        // Ten events from 1.00 s to 1.18 s in 0.02 s steps; each one restarts the wait timer at 0,
        // so the 3 s count runs from the last one to fire.
        for (int i_Event = 0; i_Event < 10;i_Event++)
        {
            AnimationEvent v_Event = new AnimationEvent();
            v_Event.time = 1.0f + i_Event * 0.02f;
            v_Event.functionName = "ANIEVENT_EndOfStart_Func";
            animation["targetPos"].clip.AddEvent(v_Event); 
        } 
    }
    void Register_ANIEVENT_SwingSound()
    {
        // Ten events from 0.10 s to 0.28 s on each swing clip; bSwingSound lets only the first one
        // after a swing play the sound.
        for (int i_Event = 0; i_Event < 10; i_Event++) 
        {
            AnimationEvent v_Event = new AnimationEvent();
            v_Event.time = 0.1f + i_Event * 0.02f;
            v_Event.functionName = "ANIEVENT_SwingSound_Func"; 
            animation["swing_up"].clip.AddEvent(v_Event);   
            animation["swing_mid"].clip.AddEvent(v_Event);  
            animation["swing_down"].clip.AddEvent(v_Event); 
        }
    }
	
	void ANIEVENT_EndOfStart_Func()
	{
           if(bStartScene)
           {
               m_fWaitBattingTime = 0.0f;
               m_bWaitBattingTime = true;
           }
		
	}
	
	/// <summary>
	/// Polls about every 0.1 s, showing 2 after 1 s and 1 after 2 s, and hides the notice once 3 s
	/// have passed.
	/// </summary>
	IEnumerator DisplayStartTime()
	{
		fStartNoticeTime = Time.time;
		goDigitNotice.renderer.enabled = true;
		
		float fTime= Time.time-fStartNoticeTime;
		while( fTime < 3.0f)  
		{ 
			if(fTime>3)
			{
				break;
			}
			if(fTime>2)
			{
				goDigitNotice.renderer.material.mainTexture = texDigit1; 
			}
			else if (fTime>1)
			{
				goDigitNotice.renderer.material.mainTexture = texDigit2;
			}

			fTime= Time.time-fStartNoticeTime;
			yield return new WaitForSeconds(0.1f); 
		} 
		goDigitNotice.renderer.enabled = false;
		
	}
	
	void ANIEVENT_SwingSound_Func()  
	{
		if(bSwingSound)
		{ 
			sndPlay.PlayToSound(PlaySound.GAME_SND.SND_SWING);
			bSwingSound=false;
		}
	}
	
	
	void HITFunc()
	{
     
        bSwing = true;

        // Random.Range with ints excludes the maximum, giving modes 0 to 3; a foul below overrides
        // it with 3 or 4.
        int iCamMode = Random.Range(0, 4);
        float fBallPower = BaseballPhysics.GetBallPower(goBat.transform.position, goBall.transform.position);
        float fHitPitchAngle = BaseballPhysics.GetPitchAngleFromHitPoint(goBat.transform.position, goBall.transform.position);
        // Pitch is clamped to [10, 80] degrees, and yaw below to [-80, 80] after the sum is
        // divided by 1.3.
        if (fHitPitchAngle > 80)
            fHitPitchAngle = 80;
        else if (fHitPitchAngle < 10)
            fHitPitchAngle = 10;
        float fYawAngle = BaseballPhysics.GetYawAngleFromHitPoint(goBat.transform.position, goBall.transform.position) + BaseballPhysics.GetSecondYawAngleFromBallPoint(this.transform.position, goBall.transform.position);
        fYawAngle /= 1.3f;
        if (fYawAngle > 80)
            fYawAngle = 80;
        else if (fYawAngle < -80)
            fYawAngle = -80;


        // The weight is 1 at a pitch of 50°, cos(40°) ≈ 0.77 at 10° and cos(30°) ≈ 0.87 at 80°;
        // with power 0.5 and distance 100, a 50° pitch gives a magnitude of 50, and anything under
        // 40 is raised to 40.
        float fPitchWeight = Mathf.Cos((fHitPitchAngle - 50) * Mathf.Deg2Rad);
        float fBallMagnitude = Mathf.Abs(fBallPower * fHomerunDistance * fPitchWeight);
        if (fBallMagnitude < 40.0f)
        {
            fBallMagnitude = 40.0f;
        }

        // A zero power is a miss: it adds one out if none has been counted this pitch, and the
        // ball is left untouched.
        if (fHitPitchAngle >= 180 || fYawAngle >= 180 || fBallPower==0)
        {
            if (iSwingCount == 0)
            {
                m_GamPlayUIScript.AddOutCount();
                iSwingCount++;

            }
            return;
        }
        goBall2.renderer.enabled = false;
        goBall3.renderer.enabled = false;
        // Horizontal direction only: for yaw 0 and pitch 50 it is (0, 0, 0.64+1) times the
        // magnitude, and the pitch goes to BallHit separately.
        Vector3 v3BallDir = new Vector3(Mathf.Sin(fYawAngle * Mathf.Deg2Rad), 0, Mathf.Cos(fHitPitchAngle * Mathf.Deg2Rad) + Mathf.Cos(fYawAngle * Mathf.Deg2Rad)) * fBallMagnitude;

        goBat.renderer.enabled = false;


        v3RayDirect = v3BallDir - new Vector3(0.0f, 0, 0);
        RaycastHit hit;
        bool bInField = false;
        bool bTestFial = false;
        // Casts from (0, 2.1, 0) up to the launch length. A hit on either foul collider is a foul
        // with camera mode 3 or 4, a hit on any other collider takes the home-run path, and no hit
        // at all falls to the ordinary-hit branch.
        if (Physics.Raycast(new Vector3(0, 2.10f, 0.0f), v3RayDirect.normalized, out hit, v3RayDirect.magnitude))
        {
            if (hit.collider.name == "ColliderFoul1" || hit.collider.name == "ColliderFoul2")
            { 
                if (hit.collider.name == "ColliderFoul1")
                {
                    iCamMode = 3;
                }
                else
                {
                    iCamMode = 4;
                }

                bTestFial = true;
            }
            else
            {
                bInField = true;
            }
        }
        float fRayDist = v3RayDirect.magnitude;
        if (bInField == true && bTestFial == false) //do_not_hit_foulline_ball
        {
            ballCom.enabled = false;
            goBall.renderer.enabled = false;

            // Modes run from 5 to 8; only mode 5 freezes the swing pose and shows the home-run
            // scene ball.
            int iMode = Random.Range(5, 9);
            if (iMode == 5)
            {
                // Sampling at 0.23 s with the state enabled, then disabling it, holds the batter
                // in that swing pose.
                base.animation[m_strMotion].time = 0.23f;
                base.animation[m_strMotion].enabled = true;
                base.animation.Sample();
                base.animation[m_strMotion].enabled = false;
            }
            
            ballCom.BallHitHRScenePlay(iMode);
            ballCom.BallHit(v3BallDir , fHitPitchAngle);
            goStrikeZone.renderer.enabled = false;
            if (iMode == 5)
            {
                goBallHRScene.renderer.enabled = true;
                // The scene ball position follows the swing clip chosen in BatterAniControl.
                if (m_strMotion == "swing_up")  
                {
                    goBallHRScene.transform.position = v3HRSceneBall[0];
                }
                if (m_strMotion == "swing_mid")
                {
                    goBallHRScene.transform.position = v3HRSceneBall[1];
                }
                if (m_strMotion == "swing_down")
                {
                    goBallHRScene.transform.position = v3HRSceneBall[2];
                }
                ballCom.HitEffectGivePos(goBallHRScene.transform.position);
                ballCom.HitEffectStart(20);
            }
            ballCom.HitEffectGivePos(goBallHRScene.transform.position);

            sndPlay.PlayToSound(PlaySound.GAME_SND.SND_CROWD_HR);

            sndPlay.PlayToSound(PlaySound.GAME_SND.SND_SPECIAL1_HR);
            
        }
        else
        {
            // The hit sound depends on the selected bat, with a normal hit for any value outside 1
            // to 4, and the crowd sound follows 0.1 s later.
            switch (GMain.GetInstance().m_iSelBat)
            {
                case 1:
                    sndPlay.PlayToSound(PlaySound.GAME_SND.SND_FRASH_HIT);
                    break;
                case 2:
                    sndPlay.PlayToSound(PlaySound.GAME_SND.SND_LIGHT_HIT);
                    break;
                case 3:
                    sndPlay.PlayToSound(PlaySound.GAME_SND.SND_RED_HIT);
                    break;
                case 4:
                    sndPlay.PlayToSound(PlaySound.GAME_SND.SND_LEMON_HIT);
                    break;
                default:
                    sndPlay.PlayToSound(PlaySound.GAME_SND.SND_NORMAL_HIT);
                    break;
            }
			
			sndPlay.WaitPlaySound(PlaySound.GAME_SND.SND_CROWD_INNERHIT,0.1f);
			
            
            scrCamAction.ChangeCamMode(iCamMode);
            ballCom.BallHit(v3BallDir, fHitPitchAngle);

        }

        bHit = true;
	}
}
