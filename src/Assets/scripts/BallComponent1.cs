/*
 * Moves a single baseball through a pitch and, once it is struck, through a scripted flight,
 * bounce and landing, and turns the outcome into strikes, fouls, homeruns, bonus points and reward
 * cards. A pitch starts in BallPitching and is then moved by BaseballPhysics in FixedUpdate. It
 * ends either as a strike past the plate or when BallHit precomputes the arc that FixedUpdate then
 * follows step by step. Trigger callbacks set per-ball flags and streak counters. ShowScore reads
 * them to stack score boards, and the hold branch of FixedUpdate reads them to add the score after
 * a 1.5 second pause. Update keeps the meter, homerun count and trail in step with the flight, and
 * records are saved through the GMain singleton.
 */
using UnityEngine;

public class BallComponent1 : MonoBehaviour {
    
	
	/// <summary>
	/// Turns a hit's distance into a per-physics-step move in BallHit. With distance 100 and a 0.02
	/// s fixed step, 100*3.2*1000/3600*0.02 gives about 1.78 units per step. The step grows with
	/// distance, so hits of any length take roughly the same number of steps.
	/// </summary>
	private float HitBallSpeedRatio = 3.2f;
	
	public  GameObject goBat;
	public  GameObject goBallShadow;
	public	GameObject goLineHori;
	public	GameObject goLineVert;
	public	GameObject goLineCenter;
	public	GameObject goHitNotice;
	public	GameObject goHRPanel;

    private GameObject goEffect;
	/// <summary>
	/// Filled by Start in the order the boards are found; slot 5 is the break-out board that
	/// ShowHitNotice raises.
	/// </summary>
	private	GameObject[] goScore;
	private	DisplayHitPoint disp1;
	private	DisplayHitPoint disp2;
	private	DisplayHitPoint disp3;
	private	DisplayHitPoint disp4;
	private	DisplayHitPoint disp5;
	private	DisplayHitPoint disp6;
	
	public	Texture texFoul;
	public	Texture texStrike;	
	public	Texture texHit;
	public	Texture texHomerun;
	
	/// <summary>
	/// Captured while a pitched ball is inside the narrow z window near the plate, and used to
	/// place the strike lines. If no physics step lands inside the window, the previous value
	/// remains.
	/// </summary>
	Vector3		v3RecordBallPos;
	
	bool		bHomerun;
	bool		bHomerunOutStadium;
	bool		bHitPole;
	bool		bHitFrontBoard;
	bool		bHitAdverBoard;
	bool		bHitBalloon;
	
	/// <summary>
	/// Set by any collider the hit ball enters except Target and the two foul colliders; while
	/// true, ProcessOutStadium grants no out-of-stadium bonus.
	/// </summary>
	bool		bHitSomething;
	int			iMaxHomerunCombo = 0;
	/// <summary>
	/// Lets ProcessOutStadium run once per hit, whichever of the landing or out-of-bounds branches
	/// reaches it first; BallHit clears it.
	/// </summary>
	bool		bDisplayOnceTrigger;
	
	bool		bFoul;
	bool		bPitched;
	bool		bBatterReady;
		
	bool		bHit;
	bool		bHitHold;

	bool		bTrailHistory;
		
	bool		bHRSceneCam;
	
	/// <summary>
	/// Marks that the crowd sound for this hit has played. A homerun sets it in OnTriggerExit,
	/// which also stops the landing branch from replacing the homerun notice with the plain hit
	/// notice.
	/// </summary>
	bool		bHit2Sound;
	
	bool		bHitNoticeUpdateDistance;
	
	bool		bCardGet;
	
	bool		bShowScoreState;
	
	bool		bLifeUpChance;
	bool		bDoubleChance;
	bool		bBatChance;
	bool		bSuitChance;
	
	bool		bBreakBall;
	
	/// <summary>
	/// True while the short hop after a non-homerun touchdown runs; OnTriggerEnter and
	/// OnTriggerExit ignore the ball during it.
	/// </summary>
	bool		bBound;
	
	/// <summary>
	/// Set once the ball has come down (at once for a homerun, after the 3-unit hop otherwise); the
	/// landing branch in FixedUpdate waits for it.
	/// </summary>
	bool		bBoundStart;
	
	/// <summary>
	/// -1 off, 0 armed by SpecialBreakBallEnable, 1 while the pitch is hidden after passing z 7, 2
	/// once it is visible again.
	/// </summary>
	int			iSpecialState;
	
	float		fSpecialTempTime;

	bool		bDazeBall;
	
	bool		bSpeedBall;
	
	float		fBallSpeed;

	float		fHitMaxHeight = 0;
	
	float		fHitTotalDist;
	
	/// <summary>
	/// -1 means the pause after landing has not started; FixedUpdate stores Time.time on the first
	/// held step and settles the score 1.5 s later.
	/// </summary>
	float		fHoldTime = -1;
		
	
	float		fPitchingStartTime;
	
	/// <summary>
	/// Holds the angle BallHit received before the long-hit override; only its sign is read,
	/// choosing the cosine grounder path or the sine fly path.
	/// </summary>
	float		fHitForwardAngle;
	
	Vector3		v3HitNoticeXYBasis;
	
	Vector3		v3HitNoticeYZBasis;
	
	Vector3		v3Origin;

	Vector3		v3FirstBallPos;
	
	Vector3		v3HitTargetPos;
	
	/// <summary>
	/// Horizontal displacement added on every flight step; its y is zero because it is built from
	/// two ground-level points.
	/// </summary>
	Vector3		v3HitOneStep;
	
	Vector3		v3PrevPos;
	
	Vector3		v3EffectPos;
	
	/// <summary>
	/// Ground point where the arc first went below zero; the bounce hop measures its 3 units from
	/// here.
	/// </summary>
	Vector3		v3BoundOne;
	
	float		fTrailTimeout;
	
	TrailRenderer	trailBallTrail;
	
	float		fPrevZ;
	
	/// <summary>
	/// Phase offset added inside the sine of the fly-ball arc in FixedUpdate.
	/// </summary>
	float		fHitBallLocusPhase;
	
	CameraAction scrCamAction;
	
	GamePlayUI	m_GamPlayUIScript;
	
	PlaySound				sndPlay;
	
	HREffectMain			effectMain;

	HRPanel				hrpanelPanel;
	
    /// <summary>
    /// iHomerunCount counts every homerun and drives the card rolls in OnTriggerEnter. The
    /// iContinue counters are streaks that ContinueCountInit zeroes whenever a ball ends without
    /// that same event.
    /// </summary>
    int			iHomerunCount = 0;
	int			iContinueHRCount = 0;
	int			iContinueHitPoleCount = 0;
	int			iContinueHitFrontBoardCount = 0;
	int			iContinueHitAdverBoardCount = 0;
	int			iContinueHitBalloonCount = 0;
	int			iContinueHROutStadium = 0;
	
	int			Score = 0;
	/// <summary>
	/// Bonus from the last scoring collider or out-of-stadium homerun, added together with the
	/// distance when the hold ends.
	/// </summary>
	int			iExtraPoint = 0;
	/// <summary>
	/// Horizontal distance from the origin in whole units, refreshed by Update during a hit.
	/// </summary>
	int			iMeter = 0;
	
	GUITexture              m_hitNotice;
    //ui matrix
    Matrix4x4               m_UIMat;
	bool                    m_bIsShowNotice;
    Texture                 m_NoticeTex;
    
	
    Texture2D[]				m_ScoreBoard1;
	

	// Use this for initialization
	void Start ()
	{
		// Vertical slots for stacking score boards, from 0.18 down in steps of 0.154 (0.18, 0.026,
		// -0.128, ...); ShowScore hands them out in order.
		fHeight = new float[6];
		fHeight[0] = 0.18f;
		fHeight[1] = fHeight[0] - 0.154f;
		fHeight[2] = fHeight[1] - 0.154f;
		fHeight[3] = fHeight[2] - 0.154f;
		fHeight[4] = fHeight[3] - 0.154f;
		fHeight[5] = fHeight[4] - 0.154f;
		
		
		hrpanelPanel = goHRPanel.GetComponent<HRPanel>();
		
		goScore = new GameObject[6];
		// Lookups are by exact object name; a renamed board makes Find return null and the
		// GetComponent call after it throw.
		goScore[0] = GameObject.Find ("ScoreBoard1");
		disp1 = goScore[0].GetComponent<DisplayHitPoint>();
		
		goScore[1] = GameObject.Find ("ScoreBoard2");
		disp2 = goScore[1].GetComponent<DisplayHitPoint>();
		
		goScore[2] = GameObject.Find ("ScoreBoard3");
		disp3 = goScore[2].GetComponent<DisplayHitPoint>();
		
		goScore[3] = GameObject.Find ("ScoreBoard4");
		disp4 = goScore[3].GetComponent<DisplayHitPoint>();

		goScore[4] = GameObject.Find ("ScoreBoard5");
		disp5 = goScore[4].GetComponent<DisplayHitPoint>();
		
		goScore[5] = GameObject.Find ("ScoreBoard_BreakOut");
		disp6 = goScore[5].GetComponent<DisplayHitPoint>();
		

		// Scales a 960x640 layout to the current screen; on 1920x1280 both factors are 2.
		m_UIMat = Matrix4x4.Scale(new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1));
		
	
		m_NoticeTex = texHit;
		m_bIsShowNotice = false;

		
        goLineHori.renderer.enabled = false;
        goLineVert.renderer.enabled = false;
        goLineCenter.renderer.enabled = false;
        goHitNotice.renderer.enabled = false;
        m_bIsShowNotice = false;
		
		//trailrender
		trailBallTrail = GetComponent<TrailRenderer>();
		// The trail stays off until Update sees the hit ball moving forward.
		trailBallTrail.enabled = false;
		trailBallTrail.time = 0.1f;
		
		m_GamPlayUIScript = GameObject.Find("Main Camera").GetComponent<GamePlayUI>();
        sndPlay = (PlaySound)Camera.main.GetComponent<PlaySound>();
		scrCamAction = (CameraAction)Camera.main.GetComponent<CameraAction>();
		
		// physics
		GetComponent<Rigidbody>().solverIterationCount = 2;
		
		// Keeps the vanishing pitch in FixedUpdate off until SpecialBreakBallEnable arms it.
		iSpecialState = -1;
		
		goEffect = GameObject.Find("Effect");
		
		effectMain = goEffect.GetComponent<HREffectMain>();
	}
	
	/// <summary>
	/// These chance flags choose score multipliers in FixedUpdate, extra boards in ShowScore and
	/// card rolls in OnTriggerExit; they apply to whatever ball resolves while they are set.
	/// </summary>
	public void SetLifeUpChance(bool bInput)
	{
		bLifeUpChance = bInput;
	}
	
	public void SetDoubleChance(bool bInput)
	{
		bDoubleChance = bInput;
	}
	
	public void SetBatChance(bool bInput)
	{
		bBatChance = bInput;	
	}
	
	public void SetSuitChance(bool bInput)
	{
		bSuitChance = bInput;	
	}
	
	public void SetDazeBallChance(bool bInput)
	{
		bDazeBall = bInput;
	}
	
	public void SetSpeedBallChance(bool bInput)
	{
		bSpeedBall = bInput;
	}
	
	public void SetBallSpeed(float fInputBallSpeed)
	{
		fBallSpeed = fInputBallSpeed;
	}
	
	public float GetBallSpeed()
	{
		return fBallSpeed;
	}
    
	
	public void SetBallPositionToStart(Vector3 v3StartPos)
	{
		// Clearing bPitched stops FixedUpdate from moving the ball with BaseballPhysics and from
		// judging a strike.
		this.transform.position = v3StartPos;
		bPitched = false;
	}
	
    /// <summary>
    /// Starts a hit. It clears per-ball flags, puts the ball just in front of the bat, and
    /// precomputes the distance, peak height, step and phase that the flight branch of FixedUpdate
    /// uses.
    /// </summary>
    public void BallHit(Vector3 v3TargetPos, float fAngle)
    {
        bHit = true;
		bPitched = false;
        bFoul = false;
        bHit2Sound = false;

        bDisplayOnceTrigger = false;
		CountBooleanFlagInit();
		goBallShadow.renderer.enabled = false;
        v3HitTargetPos = new Vector3(v3TargetPos.x, 0, v3TargetPos.z);
		this.transform.position = new Vector3(this.transform.position.x, transform.position.y, goBat.transform.position.z+0.1f);
		
		v3FirstBallPos = this.transform.position;
		fHitForwardAngle = fAngle;
        
		// Distance of the ground target from the world origin, raised to at least 50 so short hits
		// still get a usable arc and step.
		fHitTotalDist = Vector3.Distance(v3HitTargetPos, new Vector3(0,0,0));
		
		if (fHitTotalDist < 50)
			fHitTotalDist = 50;
		
		// The integer Random.Range excludes its maximum, giving 55 to 69 degrees; only the local
		// fAngle changes, so fHitForwardAngle keeps the caller's value.
		if (fHitTotalDist > 100)
			fAngle = Random.Range(55, 70);
		
		// Example: distance 80 at 30 degrees gives 40*0.577 ≈ 23.1. Distance 120 at 65 degrees
		// gives 60*2.14 ≈ 128.7, which is capped to 120.
		fHitMaxHeight = fHitTotalDist/2 * Mathf.Tan(fAngle*Mathf.Deg2Rad);
		
		if (fHitMaxHeight > 120)
			fHitMaxHeight = 120;
		
		Vector3 v3Temp = new Vector3(this.transform.position.x, 0, this.transform.position.z);
		v3Temp = v3HitTargetPos-v3Temp;
		v3HitOneStep = fHitTotalDist * HitBallSpeedRatio*1000/3600*Time.fixedDeltaTime * v3Temp.normalized;
		
		fHitBallLocusPhase = BaseballPhysics.GetXPosFromCalculatedBallLocus(fHitTotalDist, (fHitMaxHeight/2), transform.position.y);
		
		// With life-up chance one out is removed on every hit, and OnTriggerExit removes another
		// on a homerun.
		if (bLifeUpChance)
			m_GamPlayUIScript.DelOutCount();
			
		bCardGet = false;
		trailBallTrail.time = 0.1f;
    }
	
	
	/// <summary>
	/// While bHRSceneCam is true, FixedUpdate freezes the flight, landing, out-of-bounds and hold
	/// branches and Update stops the meter, so the hold timer runs only after DisableHRSceneCam.
	/// </summary>
	public void BallHitHRScenePlay(int iIndex)
	{
		scrCamAction.ChangeCamMode(iIndex);
		bHRSceneCam = true;
	}
	
	public void DisableHRSceneCam()
	{
		bHRSceneCam = false;
		enabled = true;
		renderer.enabled = true;
	}

    public void BallPitching()
    {
        // BaseballPhysics moves the pitch relative to this origin; clearing bHomerun and bFoul
        // keeps GetHomerunState false during the pitch.
        v3Origin = transform.position;

        HideHitNotice();
        HideScore();
        
		goLineHori.renderer.enabled = false;
        goLineVert.renderer.enabled = false;
        goLineCenter.renderer.enabled = false;
		
        bPitched = true;
        bHomerun = false;
        bFoul = false;
		
		goBallShadow.renderer.enabled = true;
		
		BaseballPhysics.SetBallStartTime(Time.fixedTime);
    }
	

	/// <summary>
	/// Reached only through Invoke by name from BatterFinish, so renaming it breaks that call
	/// without a compile error. It deactivates the batting scene objects by name and ends the scene
	/// through CameraAction.
	/// </summary>
	void GameFinish()
	{
        GameObject.Find("Batter").animation.Play("ready");
		GameObject.Find("Bat").SetActiveRecursively(false);
		GameObject.Find("LineHori").SetActiveRecursively(false);
		GameObject.Find("LineVert").SetActiveRecursively(false);
		GameObject.Find("LineCenter").SetActiveRecursively(false);
		GameObject.Find("HitNotice").SetActiveRecursively(false);
		GameObject.Find("DigitNotice").SetActiveRecursively(false);
		GameObject.Find("BallNotice").SetActiveRecursively(false);
		GameObject.Find("ScoreBoard1").SetActiveRecursively(false);
		GameObject.Find("ScoreBoard2").SetActiveRecursively(false);
		GameObject.Find("ScoreBoard3").SetActiveRecursively(false);
		GameObject.Find("ScoreBoard4").SetActiveRecursively(false);
		GameObject.Find("ScoreBoard5").SetActiveRecursively(false);
		GameObject.Find("ScoreBoard_BreakOut").SetActiveRecursively(false);
		GameObject.Find("StrikeZone").SetActiveRecursively(false);
		
		m_GamPlayUIScript.enabled = false;
		
		scrCamAction.OnEndScene();
	}
	
	
	public void BatterReady()
	{
		bBatterReady = true;
	}
	
	public void BatterFinish()
	{
		bBatterReady = false;
		
        Invoke("GameFinish", 1);
        GameObject.Find("Character_pitcher").SetActiveRecursively(false);
	}
	
	public bool BatterState()
	{
		return bBatterReady;
	}
    
	/// <summary>
	/// State 0 arms the hide-and-reappear sequence that FixedUpdate runs when the pitch passes z 7.
	/// </summary>
	public void SpecialBreakBallEnable()
	{
		bBreakBall = true;
		iSpecialState = 0;
	}
	
	public void SpecialBreakBallDisable()
	{
		bBreakBall = false;
		iSpecialState = -1;
	}

    /// <summary>
    /// Bands by z: 16 and above gives 0, 14 to 16 gives 1, -2.8 to 14 gives 2, below -2.8 gives 3;
    /// e.g. z 15 gives 1 and z 0 gives 2. A NaN z fails every test and gets 0.
    /// </summary>
    public int BallState()
    {
        if (transform.position.z >= 16)
            return 0;

        else if (transform.position.z >= 14)
            return 1;
        
        else if (transform.position.z < 14)
		{
			if (transform.position.z >= -2.8f)
				return 2;
		}
	
        if (transform.position.z < -2.8f)
            return 3;
		
		
        return 0;
    }
	
	public void HideRecordLine()
	{
		goLineHori.renderer.enabled = false;
        goLineVert.renderer.enabled = false;
        goLineCenter.renderer.enabled = false;
	}
	
	public void HideHitNotice()
	{
        goHitNotice.renderer.enabled = false;
        m_bIsShowNotice = false;
		bHitNoticeUpdateDistance = false;
		// Also hides the break-out board that ShowHitNotice may have raised.
		disp6.Disappear();
	}
	
	private void ShowHitNotice(Texture texTemp)
	{
        goHitNotice.renderer.material.mainTexture = texTemp;
        goHitNotice.renderer.enabled = true;
        m_bIsShowNotice = true;
        m_NoticeTex = texTemp;
        bHitNoticeUpdateDistance = true;
		
		// In break-ball mode, every result except a homerun pins the break-out board to the top
		// slot.
		if(bBreakBall && (texTemp == texStrike || texTemp == texFoul || texTemp == texHit))
		{
			goScore[5].transform.localPosition = new Vector3(goScore[5].transform.localPosition.x, fHeight[0], goScore[5].transform.localPosition.z);
			disp6.Appear();
		}
	}
	
	/// <summary>
	/// Stacks boards top-down: u indexes fHeight and each board shown takes the next slot, so the
	/// order of the blocks below is the on-screen order. It is called again on later events in the
	/// same hit and redraws from the current flags.
	/// </summary>
	private void ShowScore()
	{
		int u = 0;
		
		bShowScoreState = true;
		
		// A homerun always shows the distance board and the fire; otherwise the distance board
		// shows only outside break-ball mode.
		if(bHomerun == true)
		{
			GMain.GetInstance().m_Fire.Show();
			disp1.Display(iMeter, 0);
			goScore[0].transform.localPosition = new Vector3(goScore[0].transform.localPosition.x, fHeight[u++], goScore[0].transform.localPosition.z);
		}
		else
		{
			if(bBreakBall == false)
			{
				disp1.Display(iMeter, 0);
				goScore[0].transform.localPosition = new Vector3(goScore[0].transform.localPosition.x, fHeight[u++], goScore[0].transform.localPosition.z);
			}
		}
			
		
		// Shows 100 per streak homerun, matching the 100*iContinueHRCount added in FixedUpdate.
		if(iContinueHRCount >= 1)
		{
			disp2.Display(100, iContinueHRCount);
			goScore[1].transform.localPosition = new Vector3(goScore[1].transform.localPosition.x, fHeight[u++], goScore[1].transform.localPosition.z);
		}
		
		// Only one collider bonus row is shown, chosen in this order when several flags are set.
		if(bHitPole == true)
		{
			disp4.Display(iExtraPoint, iContinueHitPoleCount);
			disp4.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_HIT_POLE);
			goScore[3].transform.localPosition = new Vector3(goScore[3].transform.localPosition.x, fHeight[u++], goScore[3].transform.localPosition.z);
		}
		else if(bHitFrontBoard == true)
		{
			disp4.Display(iExtraPoint, iContinueHitFrontBoardCount);
			disp4.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_HIT_FRONTBOARD);
			goScore[3].transform.localPosition = new Vector3(goScore[3].transform.localPosition.x, fHeight[u++], goScore[3].transform.localPosition.z);
		}
		else if(bHitAdverBoard == true)
		{
			disp4.Display(iExtraPoint, iContinueHitAdverBoardCount);
			disp4.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_HIT_ADBOARD);
			goScore[3].transform.localPosition = new Vector3(goScore[3].transform.localPosition.x, fHeight[u++], goScore[3].transform.localPosition.z);
		}
		else if(bHitBalloon == true)
		{
			disp4.Display(iExtraPoint, iContinueHitBalloonCount);
			disp4.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_HIT_BALLOON);
			goScore[3].transform.localPosition = new Vector3(goScore[3].transform.localPosition.x, fHeight[u++], goScore[3].transform.localPosition.z);
		}
		else if(bHomerunOutStadium == true)
		{
			disp4.Display(iExtraPoint, iContinueHROutStadium);
			disp4.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_HIT_OUTSIDE);
			goScore[3].transform.localPosition = new Vector3(goScore[3].transform.localPosition.x, fHeight[u++], goScore[3].transform.localPosition.z);
		}
		
		
		
		
		
		// Each second Display argument here matches the multiplier FixedUpdate applies: 5 for
		// break ball, 2 for daze and double, and 2 for speed, or 4 with a streak above one.
		if(bHomerun == true)
		{	
			if(bBreakBall == true)
			{
				disp5.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_BREAK);
				goScore[4].transform.localPosition = new Vector3(goScore[4].transform.localPosition.x, fHeight[u++], goScore[4].transform.localPosition.z);
				disp5.Display((iMeter), 5);
                sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HOMERUNPOINT);
			}
			
			if(bDazeBall == true)
			{
				disp5.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_DAZE);
				disp5.Display((iMeter), 2);
				goScore[4].transform.localPosition = new Vector3(goScore[4].transform.localPosition.x, fHeight[u++], goScore[4].transform.localPosition.z);
                sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HOMERUNPOINT);
			}
			
			if(bSpeedBall == true)
			{
				disp5.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_SPEED);
				disp5.Display((iMeter), 2);
				goScore[4].transform.localPosition = new Vector3(goScore[4].transform.localPosition.x, fHeight[u++], goScore[4].transform.localPosition.z);
				
				if(iContinueHRCount > 1)
				{
					disp1.Display((iMeter), 4);
					disp2.Display((100), 4);
				}
				else
				{
					disp1.Display((iMeter), 2);
					disp2.Display((100), 2);
				}
				
                sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HOMERUNPOINT);
			}
			
			
			if(bDoubleChance == true)
			{
				disp5.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_DOUBLE);
				disp5.Display((iMeter), 2);
				goScore[4].transform.localPosition = new Vector3(goScore[4].transform.localPosition.x, fHeight[u++], goScore[4].transform.localPosition.z);
                sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HOMERUNPOINT);
			}
			
			
			// The card board appears when this hit earned a card or life-up is active, with the
			// bat icon when bBatChance is set.
			if(bCardGet == true || bLifeUpChance == true)
			{
				disp3.Appear();
				if(bBatChance == true)
					disp3.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_BATCARD);
				else
					disp3.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_POINTCARD);
				
				goScore[2].transform.localPosition = new Vector3(goScore[2].transform.localPosition.x, fHeight[u++], goScore[2].transform.localPosition.z);
				
                sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HOMERUNPOINT);
			}
		}

        // A new longest distance is saved at once through WriteFile.
        if (iMeter > GMain.GetInstance().m_iLongest)
        {
            GMain.GetInstance().m_iLongest = iMeter;
            GMain.GetInstance().WriteFile();
        }
	}
	
	private void HideScore()
	{
		bShowScoreState = false;
		
		disp1.Disappear();
		disp2.Disappear();
		disp3.Disappear();
		disp4.Disappear();
		disp5.Disappear();
		disp6.Disappear();
		
		GMain.GetInstance().m_Fire.Stop();
	}
	
	/// <summary>
	/// Breaks streaks: a counter survives only if this ball set its matching flag. Two pole hits in
	/// a row leave the pole counter at 2, and a strike or foul in between resets it. It is called
	/// on strike, foul and landing.
	/// </summary>
	private void ContinueCountInit()
	{
		if(bHomerun == false)
			iContinueHRCount = 0;

		if(bHitPole == false)
			iContinueHitPoleCount = 0;
		
		if(bHitFrontBoard == false)
			iContinueHitFrontBoardCount = 0;
		
		if(bHitAdverBoard == false)
			iContinueHitAdverBoardCount = 0;
		
		if(bHitBalloon == false)
			iContinueHitBalloonCount = 0;
		
		if(bHomerunOutStadium == false)
			iContinueHROutStadium = 0;
	}
	
	/// <summary>
	/// Clears the per-ball outcome flags; BallHit and HomeRunReset call it.
	/// </summary>
	private void CountBooleanFlagInit()
	{
		bHomerun = false;
		bHitPole = false;
		bHitFrontBoard = false;
		bHitAdverBoard = false;
		bHitBalloon	= false;
		bHitSomething = false;
		bHomerunOutStadium = false;
	}
	
	public bool GetPitchingState()
	{
		return bPitched;
	}
	
	public bool GetHitState()
	{
		return bHit;
	}
	
	public bool GetHomerunState()
	{
		// True only when the ball is not in flight or has already landed and is held, and it was a
		// homerun without a foul.
		if(bHit == false || bHitHold == true)
		{
			if(bFoul == false && bHomerun == true)
				return true;
		}
		
		return false;
	}

    public void HomeRunReset()
    {
        bFoul = false;
		CountBooleanFlagInit();
    }
	
	/// <summary>
	/// A homerun that touched no scoring collider earns 150 and extends its own streak; it is
	/// reached from landing or out of bounds and guarded by bDisplayOnceTrigger.
	/// </summary>
	void ProcessOutStadium()
	{
		if(bHomerun == true)
		{
			if(bHitSomething == false)
			{
				iExtraPoint = 150;
				iContinueHROutStadium++;
				
				bHomerunOutStadium = true;
				ShowScore();
			}
		}
	}
	
	public void HitEffectGivePos(Vector3 v3Pos)
	{
		v3EffectPos = v3Pos;
	}
	
	/// <summary>
	/// Uses the position from the last HitEffectGivePos call, so that must come first.
	/// </summary>
	public void HitEffectStart(float fSize)
	{
		effectMain.HitEffectSize(fSize);
		effectMain.HitEffectStart(v3EffectPos);
	}

	/// <summary>
	/// The branches run in this order within one step, and later ones see flags set by earlier
	/// ones. For example, a homerun that goes below ground sets bBoundStart and is landed in the
	/// same step.
	/// </summary>
	void FixedUpdate ()
	{	
		if(bPitched == true)
		{
			// Break-ball vanish: the ball is hidden for 0.2 s after state 1 begins, then shown
			// again as state 2.
			if(iSpecialState == 1)
			{
				if((Time.time-fSpecialTempTime) > 0.2f)
				{
					iSpecialState = 2;
					renderer.enabled = true;
				}
				else
					renderer.enabled = false;
			}
			
			// Pitch motion from BaseballPhysics plus the break offset for this step.
			this.transform.position = BaseballPhysics.GetBallPositionUpdate(this.transform.position, v3Origin, fBallSpeed) + BaseballPhysics.AddBreakBallUpdate(this.transform.position);
			
			if(this.transform.position.z > 0.34f && this.transform.position.z < 0.38f)
				v3RecordBallPos = this.transform.position;
				
			fPitchingStartTime = Time.fixedTime;
			
			if(this.transform.position.z < 7f)
			{
				if(iSpecialState == 0)
				{
					fSpecialTempTime = Time.time;
					iSpecialState = 1;
				}
			}
		}
		
		
		// The ball passed z -3 while still pitched, meaning BallHit never cleared bPitched. The
		// lines are drawn at z 0.36, inside the recording window, and an out is added here only in
		// break-ball mode.
		if(this.transform.position.z < -3f && bPitched == true)
		{
			goLineHori.renderer.enabled = true;
        	goLineVert.renderer.enabled = true;
        	goLineCenter.renderer.enabled = true;

			goLineHori.transform.position = new Vector3(goLineHori.transform.position.x, v3RecordBallPos.y,0.36f);
			goLineVert.transform.position = new Vector3(v3RecordBallPos.x, goLineHori.transform.position.y, 0.36f);
			goLineCenter.transform.position = new Vector3(v3RecordBallPos.x, v3RecordBallPos.y, 0.36f);
			
			bPitched = false;
			ContinueCountInit();
            sndPlay.PlayToSound(PlaySound.GAME_SND.SND_CROWD_STRIKE);
			ShowHitNotice(texStrike);
			if(bBreakBall == true)
				m_GamPlayUIScript.AddOutCount();
		}

		
		if(bHit == true && bHitHold == false && bHRSceneCam == false)
		{
			bPitched = false;
			
			if(bBound == false)
			{
				
				// Horizontal distance travelled since the hit, with height forced equal so only x
				// and z count.
				Vector3 v3Temp = new Vector3(this.transform.position.x, v3FirstBallPos.y, this.transform.position.z);
				float fTemp = Vector3.Distance(v3FirstBallPos, v3Temp);
				
				// The grounder starts at hit height and follows a cosine that crosses zero at a
				// quarter of fHitTotalDist; with distance 50 it goes below ground after 12.5
				// units.
				if(fHitForwardAngle < 0)
				{
					transform.position = new Vector3(this.transform.position.x, v3FirstBallPos.y * Mathf.Cos(2 * Mathf.PI * (fTemp / fHitTotalDist)), this.transform.position.z) + v3HitOneStep;
				}
				else
				{
					// Fly height is (fHitMaxHeight/2.5)*sin(pi*fraction + phase); a 120 peak
					// allows at most 48 units.
					transform.position = new Vector3(this.transform.position.x, (fHitMaxHeight/2.5f) * Mathf.Sin(Mathf.PI * ((fTemp / fHitTotalDist)) + fHitBallLocusPhase), this.transform.position.z) + v3HitOneStep;
				}
				// When the arc drops below zero the trail lengthens to 1 s. A homerun skips the
				// hop and is ready to land at once; any other ball starts the hop from v3BoundOne.
				if(this.transform.position.y < 0f)
				{
					trailBallTrail.time = 1.0f;
					bBound = true;
					v3BoundOne = v3Temp;
					if(bHomerun == true)
					{
						bBoundStart = true;
						bBound = false;
					}
				}
			}
			else
			{	
				
				Vector3 v3Temp = new Vector3(this.transform.position.x, v3FirstBallPos.y, this.transform.position.z);
				float fTemp = Vector3.Distance(v3BoundOne, v3Temp);
				
				// The hop is one tenth of the arc height over 3 horizontal units at a tenth of the
				// step; a 120 peak gives a hop of at most 4.8.
				transform.position = new Vector3(this.transform.position.x, (fHitMaxHeight/2.5f) * 0.1f * Mathf.Sin(Mathf.PI*(fTemp/3)), this.transform.position.z)+(0.1f*v3HitOneStep);
				
				if(fTemp > 3)
				{
					bBoundStart = true;
					bBound = false;
				}
			}
		}
		
		// Landing needs bBoundStart and a height under 0.07. bHitHold then stops the flight branch
		// and starts the hold branch below.
		if(transform.position.y < 0.07f && bHit == true && bHRSceneCam == false && bHitHold == false && bBoundStart == true)
		{
			goBallShadow.renderer.enabled = false;
			bHitHold = true;
			bBoundStart = false;
			
			ContinueCountInit();
			
			// In break-ball mode a landed non-homerun costs two outs.
			if(bBreakBall == true && bHomerun == false)
			{
				m_GamPlayUIScript.AddOutCount();
				m_GamPlayUIScript.AddOutCount();
			}
			
			
			// Skipped after a foul or when the homerun sound already played, so the homerun notice
			// stays.
			if(bFoul == false && bHit2Sound == false)
			{
				
                sndPlay.PlayToSound(PlaySound.GAME_SND.SND_CROWD_INNERHIT_SECOND);
                ShowHitNotice(texHit);
                ShowScore();
                bHit2Sound = true;
			}
			
			
			if(bDisplayOnceTrigger == false)
			{
				ProcessOutStadium();
	        	bDisplayOnceTrigger = true;
			}
		}
		
		// Leaving x ±100, z above 150 or z below -30 during a hit ends the ball without a landing.
		if(transform.position.x < -100 || transform.position.x > 100 || transform.position.z> 150 || transform.position.z < -30)
		{
			if(bHit == true && bHRSceneCam == false)	
			{
				if(bDisplayOnceTrigger == false)
				{
					ProcessOutStadium();
					bDisplayOnceTrigger = true;
				}
				
				bHitHold = true;
				bPitched = false;
			}
        }
        
        if(bHitHold == true && bHRSceneCam == false)
        {
	        	// The first held step stores the time; 1.5 s later the score is settled.
	        	if((Time.time - fHoldTime) > 1.5f && fHoldTime != -1)
				{
					if(bFoul == false)
					{
						// Example: 120 m with a streak of 2 gives 320. Double chance gives 640, a
						// break-ball homerun 1600, and speed with streak 2 gives 1280.
						int iTempMeter = iMeter + (iContinueHRCount*100);
							
						if(bDoubleChance == true && bHomerun == true)
						{
							float fTemp = 2*iTempMeter;
							
							iTempMeter = (int)fTemp;
						}
						else
						{
							if(bBreakBall == true)
							{
								if(bHomerun == true)
								{
									float fTemp = 5*iTempMeter;
								
									iTempMeter = (int)fTemp;
								}
								else
								{
									// The meter is never negative, so negating and clamping leaves
									// 0; a break-ball non-homerun adds only iExtraPoint.
									float fTemp = -1*iTempMeter;
									iTempMeter = (int)fTemp;
									
									if(iTempMeter < 0)
										iTempMeter = 0;
								}
							}
							else if(bDazeBall == true && bHomerun == true)
							{
								float fTemp = 2*iTempMeter;
								
								iTempMeter = (int)fTemp;
							}
							else if(bSpeedBall == true && bHomerun == true)
							{
								float fTemp = 2*iTempMeter;
								
								
								
								if(iContinueHRCount > 1)
								{
									iTempMeter = (int)(fTemp*2);
								}
								else
								{
									iTempMeter = (int)fTemp;
								}
							}
						}

						// A foul skips this block, so it adds nothing; a new best score is saved
						// at once.
						Score = Score + iTempMeter + iExtraPoint;
						m_GamPlayUIScript.SetScore(Score);
						
						GMain.GetInstance().m_MyPoint = Score;
						if (GMain.GetInstance().m_iBestScore < Score)
						{
							GMain.GetInstance().m_iBestScore = Score;
							GMain.GetInstance().WriteFile();
						}
						
					}
					
					// Clearing bHit ends the meter update, and Update then starts the trail
					// timeout.
					bHit = false;
					bHitHold = false;
					bHRSceneCam = false;
					
					
					
					fHoldTime = -1;
					
					HideHitNotice();
					HideScore();
				}
				else if(fHoldTime == -1)
				{
					fHoldTime = Time.time;
				}
        }
	}
	
	void OnTriggerExit(Collider other)
	{    
        // Leaving the ColliderInner volume during a hit, before any hop and without a foul, counts
        // as a homerun.
        if (bHit == true && bBound == false && other.name == "ColliderInner" && bFoul == false)
        {
			bHomerun = true;
			iHomerunCount++;
			iContinueHRCount++;
			
			hrpanelPanel.AnimationStart();
			
			if(bHit2Sound == false)
			{
                sndPlay.PlayToSound(PlaySound.GAME_SND.SND_CROWD_HR_SECOND);
				bHit2Sound = true;
			}
                
			if(iContinueHRCount > 1)
			{
				sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HOMERUNPOINT);
			}
			
			if(GMain.GetInstance().m_iMaxHomerunCombo < iContinueHRCount)
				GMain.GetInstance().m_iMaxHomerunCombo = iContinueHRCount;
			
			GMain.GetInstance().m_iHomerunCount = iHomerunCount;
			GMain.GetInstance().m_iHomeRun++;
			
			if(bBatChance == true)
			{
				// The integer range gives 0 to 99: 96 to 99 gives red (4%), 86 to 95 fresh (10%),
				// 66 to 85 light (20%), and the rest lemon (66%).
				int iTermValue = Random.Range (0,100);
				GMain.CARD_TYPE eCardType = GMain.CARD_TYPE.CARD_LEMON;
				
				if(iTermValue > 95)
					eCardType = GMain.CARD_TYPE.CARD_RED;
				else if(iTermValue > 85)
					eCardType = GMain.CARD_TYPE.CARD_FRESH;
				else if(iTermValue > 65)
					eCardType = GMain.CARD_TYPE.CARD_LIGHT;
				else
					eCardType = GMain.CARD_TYPE.CARD_LEMON;
				
				GMain.GetInstance().m_UserCardList.Add (eCardType);
				GMain.GetInstance().m_iAddSpecialBatCard++;
				
				bCardGet = true;
			}
			
			if(bSuitChance == true )
			{
				// 97 to 99 gives gold (3%), 87 to 96 silver (10%), and the rest bronze (87%).
				int iTermValue = Random.Range (0,100);
				GMain.CARD_TYPE eCardType = GMain.CARD_TYPE.CARD_LEMON;
				
				if(iTermValue > 96)
					eCardType = GMain.CARD_TYPE.CARD_GOLD;
				else if(iTermValue > 86)
					eCardType = GMain.CARD_TYPE.CARD_SILVER;
				else
					eCardType = GMain.CARD_TYPE.CARD_BRONZE;
				
				GMain.GetInstance().m_UserCardList.Add (eCardType);
				GMain.GetInstance().m_iAddSelvetroPointCard++;
				
				bCardGet = true;
			}
			
			if(bLifeUpChance == true)
				m_GamPlayUIScript.DelOutCount();
			
			GMain.GetInstance().WriteFile();
				
			ShowHitNotice(texHomerun);
			ShowScore();
        }
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Target only plays a sound and raises the popup flag, and only for a hit ball before its
		// hop.
		if(other.name == "Target")
		{
			if(bHit == false)
				return;
			
			if(bBound == true)
				return;
		    
			sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HIT_AD_BALLON);
			m_GamPlayUIScript.m_bShowAdPopup = true;
		}
		else if(bHit == true && bBound == false)
		{
			bHitSomething = true;
			
            // A foul stops scoring for this ball; outside break-ball mode it also adds an out.
            if (other.name == "ColliderFoul1" || other.name == "ColliderFoul2")
            { 
                ShowHitNotice(texFoul);
				bFoul = true;
				bHitSomething = false;
				
				ContinueCountInit();
				
				
				if(bBreakBall == false)
					m_GamPlayUIScript.AddOutCount();
            }
			
			

			// Bonuses are 100 pole, 200 screen board, 150 advertising board, 300 balloon; each
			// later collider overwrites iExtraPoint.
			if(bFoul == false)
			{
				bool bPoint = false;
				
				if (other.name == "ColliderPole")
	            {
	                iExtraPoint = 100;
					iContinueHitPoleCount++;
					bHitPole = true;
					bPoint = true;
					
					ShowScore();
					
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HIT_POLE);
					
					effectMain.HREffectStart(this.transform.position);
	            }
	            else if (other.name == "ColliderScreenBoard")
	            {
					iExtraPoint = 200;
					iContinueHitFrontBoardCount++;
					bHitFrontBoard = true;
					bPoint = true;
					
					ShowScore();
					
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HIT_AD_FRONT);
					
					effectMain.HREffectStart(this.transform.position);
	            }
	            else if (other.name == "ColliderAdvertizeBoard")
	            {
					iExtraPoint = 150;
					iContinueHitAdverBoardCount++;
					bHitAdverBoard = true;
					bPoint = true;
					
					ShowScore();
					
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HIT_AD_SIDE);
					
					effectMain.HREffectStart(this.transform.position);
	            }
	            else if (other.name == "Balloon")
	            {
					iExtraPoint = 300;
					iContinueHitBalloonCount++;
					bHitBalloon = true;
					bPoint = true;
					
					ShowScore();
					
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_HIT_AD_BALLON);
					
					effectMain.HREffectStart(this.transform.position);
	            }
				
				// Rolls depend on total homeruns. At 4, Random.Range(0,1) yields only 0, so a
				// lemon card is always granted. At 5 the odds are 1 in 4 light and 151/199 bronze;
				// at 6, 1/19 fresh and 31/199 silver; at 7 or more, 1/99 red and 21/199 gold. Each
				// grant also sets the chance flag used by later homeruns.
				if(bPoint == true)
				{
					if(iHomerunCount == 4)
					{
						if(Random.Range (0,1) == 0)
						{
							GMain.GetInstance().m_UserCardList.Add (GMain.CARD_TYPE.CARD_LEMON);
							GMain.GetInstance().m_iAddSpecialBatCard++;
							GMain.GetInstance().WriteFile();
							
							bBatChance = true;
							bCardGet = true;
						}
					}
					else if(iHomerunCount == 5)
					{
						if(Random.Range (0,4) == 0)
						{
							GMain.GetInstance().m_UserCardList.Add (GMain.CARD_TYPE.CARD_LIGHT);
							GMain.GetInstance().m_iAddSpecialBatCard+=1;
							GMain.GetInstance().WriteFile();
							
							bCardGet = true;
							bBatChance = true;
						}
						
						if(Random.Range (0,199) <= 150)
						{
							GMain.GetInstance().m_UserCardList.Add (GMain.CARD_TYPE.CARD_BRONZE);
							GMain.GetInstance().m_iAddSelvetroPointCard+=1;
							GMain.GetInstance().WriteFile();
							
							bCardGet = true;
							bSuitChance = true;
						}
					}
					else if(iHomerunCount == 6)
					{
						if(Random.Range (0,19) == 0)
						{
							GMain.GetInstance().m_UserCardList.Add (GMain.CARD_TYPE.CARD_FRESH);
							GMain.GetInstance().m_iAddSpecialBatCard+=1;
							GMain.GetInstance().WriteFile();
							
							bCardGet = true;
							bBatChance = true;
						}
						
						if(Random.Range (0,199) <= 30)
						{
							GMain.GetInstance().m_UserCardList.Add (GMain.CARD_TYPE.CARD_SILVER);
							GMain.GetInstance().m_iAddSelvetroPointCard+=1;
							GMain.GetInstance().WriteFile();
							
							bCardGet = true;
							bSuitChance = true;
						}
					}
					else if(iHomerunCount >= 7)
					{
						if(Random.Range (0,99) == 0)
						{
							GMain.GetInstance().m_UserCardList.Add (GMain.CARD_TYPE.CARD_RED);
							GMain.GetInstance().m_iAddSpecialBatCard+=1;
							GMain.GetInstance().WriteFile();
							
							bCardGet = true;
							bBatChance = true;
						}
						
						if(Random.Range (0,199) <= 20)
						{
							GMain.GetInstance().m_UserCardList.Add (GMain.CARD_TYPE.CARD_GOLD);
							GMain.GetInstance().m_iAddSelvetroPointCard+=1;
							GMain.GetInstance().WriteFile();
							
							bCardGet = true;
							bSuitChance = true;
						}
					}
					
					if(bCardGet == true)
						ShowScore();
				}
			}
		}
	}
    
    /// <summary>
    /// Filled in Start with the board slot heights.
    /// </summary>
    float[]            fHeight;
	
	// Update is called once per frame
	void Update ()
	{
		// Runs every frame, so the homerun count shown follows OnTriggerExit without delay.
		m_GamPlayUIScript.SetHR(iHomerunCount);
        if(bHit == true && bHRSceneCam == false)
		{
			Vector3 v3Temp = new Vector3(this.transform.position.x, 0.0f, this.transform.position.z);
			iMeter = (int)Vector3.Distance(v3Temp, new Vector3(0,0,0));
			m_GamPlayUIScript.SetMeter(iMeter);
			
			if(bShowScoreState == true && bBreakBall == false)
			{
				disp1.Display(iMeter, 0);
			}

			// The trail turns on only once a previous frame's z exists and the ball moves forward;
			// width is 0.005 per unit past the bat, so 20 units gives 0.1.
			if(transform.position.z > fPrevZ && bTrailHistory == true)
			{
				trailBallTrail.enabled = true;
				trailBallTrail.startWidth = 0.005f * (transform.position.z- goBat.transform.position.z);
			}
				
			bTrailHistory = true;
			fPrevZ = this.transform.position.z;
		}
		else
		{
			// The first frame after a hit ends stamps the time; the trail goes off 3 s later or as
			// soon as a new pitch starts.
			if(bTrailHistory == true)
			{
				fTrailTimeout = Time.time;
				bTrailHistory = false;
			}
			
			if(Time.time - fTrailTimeout > 3.0f || bPitched == true)
				trailBallTrail.enabled = false;
		}
	}
}
