/*
 * Runs the pitcher side of a batting game. Awake spawns the batter chosen in GMain and dresses its
 * bat and body from the stored selections. Start caches the ball components, loads the
 * special-ball notice textures and splits one imported animation into pitching and idle clips.
 * Each pitch is a timed cycle driven by Update: it idles, calls WindUp after 0.5 s to choose a
 * pitch type, and starts the pitching2 clip after 1.5 s, whose animation events then launch the
 * ball. The SetBallType methods pass speed, start position, drop vector and pitch name to
 * BallComponent1, BaseballPhysics and GamePlayUI. A pitch counter makes later pitches faster and
 * less often straight.
 */
using UnityEngine;

public class Pitcher1 : MonoBehaviour {
	
	/// <summary>
	/// goBall is the ball that BallComponent1 launches; its renderer is hidden between pitches and
	/// shown by AnimationPitchingEvent.
	/// </summary>
	public GameObject goBall;
	/// <summary>
	/// goBall2 and goBall3 are rendered, with their components enabled, only after
	/// SetBallTypeSUPERDaze; SetDazeBallRenderDisable hides them again at every wind-up.
	/// </summary>
	public GameObject goBall2;
	public GameObject goBall3;

	/// <summary>
	/// goBallNotice shows the special-ball texture picked in WindUp until the pitching clip starts;
	/// while goDigitNotice is rendered, Update will not begin a new pitch cycle.
	/// </summary>
	public GameObject goBallNotice;
	public GameObject goDigitNotice;
	public Material matBallNotice;
	
	private BallComponent1			ballCom;
	private BallComponent2			ballCom2;
	private BallComponent3			ballCom3;
	
	private GamePlayUI			gPlayUI;
	
	private PlaySound				sndPlay;
	private PlaySound.GAME_SND	gameSND;
	
	private Texture 	texBreakBall;
	private Texture 	texDazeBall;
	private Texture 	texSpeedBall;
	private Texture 	texLifeBall;
	private Texture 	texDoubleBall;
	private Texture 	texBatBall;
	private Texture 	texSuitBall;
	
	/// <summary>
	/// bStarted stays true from the start of a cycle until the ball is launched, bWindup until
	/// WindUp has run, fPitchReadyStart holds the cycle start time, and iPitchingCount counts
	/// wind-ups for the speed and pitch-mix bonuses.
	/// </summary>
	private bool					bStarted = false;
	private bool					bWindup = false;
	private float				fPitchReadyStart = 0;
	private int					iPitchingCount = 0;
	
	void Awake()
	{
		GameObject goBatter = null;
		string strOption = string.Empty;
		
		// Characters 1 to 4 each pick a batter prefab and the child name of its body mesh, which
		// the child scan below matches against; the batter is placed just off the origin, facing
		// negative z.
		switch( GMain.GetInstance().m_iSelCharacter )
		{
		case	1:
			goBatter = (GameObject) Instantiate( Resources.Load( "Prefabs/Batter/Fresh" ), new Vector3( 0.1f, 0, 0 ), Quaternion.LookRotation( new Vector3( 0, 0, -1 ) ) );	
			strOption = "fresh";
			break;
		case	2:
			goBatter = (GameObject) Instantiate( Resources.Load( "Prefabs/Batter/Light" ), new Vector3( 0.1f, 0, 0 ), Quaternion.LookRotation( new Vector3( 0, 0, -1 ) ) );
			strOption = "Ligth";
			break;
		case	3:
			goBatter = (GameObject) Instantiate( Resources.Load( "Prefabs/Batter/Red" ), new Vector3( 0.1f, 0, 0 ), Quaternion.LookRotation( new Vector3( 0, 0, -1 ) ) );
			strOption = "Red";
			break;
		case	4:
			goBatter = (GameObject) Instantiate( Resources.Load( "Prefabs/Batter/Lemon" ), new Vector3( 0.1f, 0, 0 ), Quaternion.LookRotation( new Vector3( 0, 0, -1 ) ) );
			strOption = "Remon";
			break;
		}
		goBatter.name = "Batter";
		
		GameObject goBat00 = null;
		GameObject goBat01 = null;
		GameObject goBat02 = null;
		GameObject goBat03 = null;
		GameObject goBat04 = null;
		GameObject goBody01 = null;
		
		int iCount = 0;
		
		// GetComponentsInChildren includes the root and every descendant, so the bat and body
		// meshes are found at any depth.
		Transform[] childs = goBatter.GetComponentsInChildren<Transform>();
		foreach( Transform child in childs )
		{
			if( child.name == "bat00" )
			{
				goBat00 = child.gameObject;
				goBat00.renderer.material.mainTexture =(Texture2D)Resources.Load( "Bat/Bat00" );
				goBat00.active = true;
				iCount++;
			}
			else if( child.name == "bat01" )
			{
				goBat01 = child.gameObject;
				goBat01.renderer.material.mainTexture =(Texture2D)Resources.Load( "Bat/Bat01" );
				goBat01.active = false;
				iCount++;
			}
			else if( child.name == "bat02" )
			{
				goBat02 = child.gameObject;
				goBat02.renderer.material.mainTexture =(Texture2D)Resources.Load( "Bat/Bat02" );
				goBat02.active = false;
				iCount++;
			}
			else if( child.name == "bat03" )
			{
				goBat03 = child.gameObject;
				goBat03.renderer.material.mainTexture =(Texture2D)Resources.Load( "Bat/Bat03" );
				goBat03.active = false;
				iCount++;
			}
			else if( child.name == "bat04" )
			{
				goBat04 = child.gameObject;
				goBat04.renderer.material.mainTexture =(Texture2D)Resources.Load( "Bat/Bat04" );
				goBat04.active = false;
				iCount++;
			}
			else if( child.name == strOption )
			{
				goBody01 = child.gameObject;
				iCount++;
			}
			
			// Six names are sought, so the scan stops once the count passes five, meaning all six
			// have been found.
			if( iCount > 5 )
				break;
		}
		
		// The active flags set during the scan are overwritten here; only the bat picked by
		// m_iSelBat stays visible, for example m_iSelBat 2 shows bat02 alone.
		goBat00.active = false;
		goBat01.active = false;
		goBat02.active = false;
		goBat03.active = false;
		goBat04.active = false;
		
		int iTemp = GMain.GetInstance().m_iSelBat;
		switch( iTemp )
		{
		case	0:
			goBat00.active = true;
			break;
		case	1:
			goBat01.active = true;
			break;
		case	2:
			goBat02.active = true;
			break;
		case	3:
			goBat03.active = true;
			break;
		case	4:
			goBat04.active = true;
			break;
		}
		
		// Equip 0 keeps the plain body texture and 1 to 3 load the item variants, each from the
		// texture set of the selected character.
		int iTempEquip = GMain.GetInstance().m_iSelEquip;
		switch( GMain.GetInstance().m_iSelCharacter )
		{
		case	1:
			if( iTempEquip == 0 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_fresh" );
			else if( iTempEquip == 1 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_fresh_Item_gloves" );
			else if( iTempEquip == 2 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_fresh_Item_pants" );
			else if( iTempEquip == 3 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_fresh_item" );
			break;
		case	2:
			if( iTempEquip == 0 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_Light" );
			else if( iTempEquip == 1 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_light_item_gloves" );
			else if( iTempEquip == 2 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_light_item_pants" );
			else if( iTempEquip == 3 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_Light_item" );
			break;
		case	3:
			if( iTempEquip == 0 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_red" );
			else if( iTempEquip == 1 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_red_item_gloves" );
			else if( iTempEquip == 2 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_red_item_pants" );
			else if( iTempEquip == 3 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_red_item" );
			break;
		case	4:
			if( iTempEquip == 0 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_lemon" );
			else if( iTempEquip == 1 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_lemon-_Item_gloves" );
			else if( iTempEquip == 2 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_lemon-_Item_pants" );
			else if( iTempEquip == 3 )
				goBody01.renderer.material.mainTexture = (Texture)Resources.Load( "CharacterTexture/selvetro_lemon_item" );
			break;
		}
	}
	
	// Use this for initialization
	void Start () {
		// The three ball components are cached once; every pitch method and Update work through
		// these references.
		ballCom =  goBall.GetComponent<BallComponent1>();
		ballCom2 =  goBall2.GetComponent<BallComponent2>();
		ballCom3 =  goBall3.GetComponent<BallComponent3>();
		
		gPlayUI = Camera.main.GetComponent<GamePlayUI>();
		
		sndPlay = Camera.main.GetComponent<PlaySound>();
		
		// These textures are assigned to goBallNotice in WindUp, one per special pitch.
		texBreakBall = (Texture) Resources.Load( @"SpecialBallNotice/ballscreen_break" );
		texDazeBall = (Texture) Resources.Load( @"SpecialBallNotice/ballscreen_Daze" );
		texSpeedBall = (Texture) Resources.Load( @"SpecialBallNotice/ballscreen_speed" );
		texLifeBall = (Texture) Resources.Load( @"SpecialBallNotice/ballscreen_life" );
		texDoubleBall = (Texture) Resources.Load( @"SpecialBallNotice/ballscreen_double" );
		texBatBall = (Texture) Resources.Load( @"SpecialBallNotice/ballscreen_batcard" );
		texSuitBall = (Texture) Resources.Load( @"SpecialBallNotice/ballscreen_suit" );
		
		goBallNotice.renderer.enabled = false;
		
		// AnimationSplit must run first, because AnimationPlay and AnimationEventRegister index
		// the idle and pitching2 states that exist only after AddClip creates them.
		AnimationSplit();
		AnimationPlay( "idle", null );
		AnimationEventRegister();
		
		// The extra daze balls and the main ball start hidden until a pitch shows them.
		SetDazeBallRenderDisable();
	}
	
	/// <summary>
	/// Switches to the three-ball daze display: the two extra balls become visible and driven by
	/// their own components while BallComponent1 is disabled.
	/// </summary>
	void SetDazeBallRenderEnable()
	{
		goBall2.renderer.enabled = true;
		goBall3.renderer.enabled = true;
		ballCom2.enabled = true;
		ballCom3.enabled = true;
		ballCom.enabled = false;
	}
	
	void SetDazeBallRenderDisable()
	{
		goBall.renderer.enabled = false;
		ballCom2.enabled = false;
		goBall2.renderer.enabled = false;
		ballCom3.enabled = false;
		goBall3.renderer.enabled = false;
	}
	
	/// <summary>
	/// Invoked by the animation events on pitching2; the bStarted check lets only the first event
	/// of a cycle launch the ball, so later events and later loops of the clip do nothing until
	/// Update starts a new cycle.
	/// </summary>
	void AnimationPitchingEvent()
	{
		if( bStarted )
		{
			ballCom.BallPitching();
			goBall.renderer.enabled = true;
			// gameSND was chosen in WindUp, so the launch sound matches the pitch type selected
			// about a second earlier.
			sndPlay.PlayToSound( gameSND );
			bStarted = false;
		}
	}
		
	void AnimationEventRegister()
	{
		// Ten events are added, 0.02 s apart from 0.6 s; i = 9 gives 0.6 + 0.18 = 0.78 s.
		for( int i = 0; i < 10; i++ )
		{
			AnimationEvent evt = new AnimationEvent();
			evt.time = 0.6f + ( i * 0.02f );
			evt.functionName = "AnimationPitchingEvent";
			animation["pitching2"].clip.AddEvent( evt );
		}
	}
	
	void AnimationSplit()
	{
		// The frames of the single take are split into three named clips: 0 to 49, 50 to 99 and
		// 100 to 150; pitching1 plays at double speed.
		animation.AddClip( animation["Take 001"].clip , "pitching1" , 0 ,  49 );
		animation.AddClip( animation["Take 001"].clip , "pitching2" , 50 ,  99 );
		animation.AddClip( animation["Take 001"].clip , "idle" , 100 ,  150 );

		animation["pitching1"].speed = 2;
		animation["pitching1"].wrapMode = WrapMode.Loop;
		animation["pitching2"].wrapMode = WrapMode.Loop;
		animation["idle"].wrapMode = WrapMode.PingPong;
	}
	
	void AnimationPlay( string strNxtAnim, string strCurrAnim )
	{
		// Idle ping-pongs back and forth while every other clip loops.
		WrapMode wrapMode = WrapMode.Loop;
		if( strNxtAnim == "idle" )
		{
			wrapMode = WrapMode.PingPong;
		}
		else
			wrapMode = WrapMode.Loop;
		
		animation[strNxtAnim].wrapMode = wrapMode;
		// The new clip fades in over 0.5 s; when strCurrAnim is given it is also blended in,
		// looping, so the two mix rather than cut over.
		animation.CrossFade( strNxtAnim , 0.5f );
		
		if( strCurrAnim != null )
		{
			animation[strCurrAnim].wrapMode = WrapMode.Loop;
			animation.Blend( strCurrAnim );
		}
	}
	
	int GetAddSpeed()
	{
		// Adds one speed point per two pitches, capped at 20: 7 pitches give 3, and 40 or more
		// give 20.
		int iReturn = iPitchingCount / 2;
		if( iReturn > 20 )
			iReturn = 20;
		
		return iReturn;
	}
	
	void SetBallTypeStraight()
	{
		// The ball starts 17 units along z with a small random x and y; integer Random.Range
		// excludes its upper bound, so the base speed is 30 to 50.
		Vector3 vBallStart = new Vector3( Random.Range( - 0.2f, 0.2f ), Random.Range( 0.4f, 0.7f ), 17.0f ); 
		int iSpeed = Random.Range( 30, 51 ) + GetAddSpeed();
		// The UI shows the BallComponent1 speed plus 60; for example 40 plus a bonus of 3 displays
		// 103.
		gPlayUI.SetBallSpeed( iSpeed + 60 );
		// The drop vector and pitch name go to BaseballPhysics, so they must be set before the
		// ball is launched to take effect on this pitch.
		BaseballPhysics.SetDropVector( new Vector3 ( -0.3f, 1.0f, 0 ) );
		BaseballPhysics.SetBallName( "STRAIGHT" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
	}
	
	void SetBallTypeCurve()
	{
		// Curve and slider start further along x and lower than the straight, with a larger
		// sideways drop vector.
		Vector3 vBallStart = new Vector3( Random.Range( 0.4f, 0.8f ), Random.Range( 0f, 0.3f ), 17f ); 
		int iSpeed = Random.Range( 35, 47 ) + GetAddSpeed();
		gPlayUI.SetBallSpeed( iSpeed + 60 );
		BaseballPhysics.SetDropVector( new Vector3 ( -1.5f, 1.5f, 0 ) );
		BaseballPhysics.SetBallName( "CURVE" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
	}
	
	void SetBallTypeChangeUp()
	{
		Vector3 vBallStart = new Vector3( Random.Range( - 0.2f, 0.2f ), Random.Range( 0.4f, 0.7f ), 17f ); 
		// The change-up uses the narrowest base speed range, 35 to 39.
		int iSpeed = Random.Range( 35, 40 ) + GetAddSpeed();
		gPlayUI.SetBallSpeed( iSpeed + 60 );
		BaseballPhysics.SetDropVector( new Vector3 ( -0.3f, 1.0f, 0 ) );
		BaseballPhysics.SetBallName( "CHANGEUP" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
	}
	
	void SetBallTypeSlider()
	{
		Vector3 vBallStart = new Vector3( Random.Range( 0.4f, 0.8f ), Random.Range( 0f, 0.3f ), 17f ); 
		int iSpeed = Random.Range( 30, 51 ) + GetAddSpeed();
		gPlayUI.SetBallSpeed( iSpeed + 60 );
		BaseballPhysics.SetDropVector( new Vector3 ( -1.5f, 1.5f, 0 ) );
		BaseballPhysics.SetBallName( "SLIDER" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
	}
	
	void SetBallTypeSinker()
	{
		// The sinker starts higher, at y 0.8 to 1.1, and its drop vector points downward.
		Vector3 vBallStart = new Vector3( Random.Range( - 0.2f, 0.2f ), Random.Range( 0.8f, 1.1f ), 17.0f ); 
		int iSpeed = Random.Range( 25, 40 ) + GetAddSpeed();
		gPlayUI.SetBallSpeed( iSpeed + 60 );
		BaseballPhysics.SetDropVector( new Vector3 ( -0.2f, -0.5f, 0 ) );
		BaseballPhysics.SetBallName( "SINKER" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
	}
	
	void SetBallTypeSUPERBreakBall()
	{
		Vector3 vBallStart = new Vector3( Random.Range( - 0.2f, 0.2f ), Random.Range( 0.4f, 0.7f ), 17.0f ); 
		int iSpeed = Random.Range( 40, 55 ) + GetAddSpeed();
		// The break, speed and daze specials add 40 rather than 60 to the displayed speed.
		gPlayUI.SetBallSpeed( iSpeed + 40 );
		BaseballPhysics.SetDropVector( new Vector3 ( -0.3f, 1.0f, 0 ) );
		BaseballPhysics.SetBallName( "SPECIAL_BREAK" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
		// The special break stays enabled until the next WindUp calls SpecialBreakBallDisable.
		ballCom.SpecialBreakBallEnable();
	}
	
	void SetBallTypeSUPERSpeedBall()
	{
		Vector3 vBallStart = new Vector3( Random.Range( - 0.2f, 0.35f ), Random.Range( 0.2f, 0.8f ), 17.0f ); 
		// The highest base speed of all pitches, 57 to 64.
		int iSpeed = Random.Range( 57, 65 ) + GetAddSpeed();
		gPlayUI.SetBallSpeed( iSpeed + 40 );
		BaseballPhysics.SetDropVector( new Vector3 ( -0.3f, 1.0f, 0 ) );
		BaseballPhysics.SetBallName( "STRAIGHT" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
	}
	
	void SetBallTypeSUPERDaze()
	{
		Vector3 vBallStart = new Vector3( Random.Range( - 0.2f, 0.35f ), Random.Range( 0.2f, 0.8f ), 17.0f ); 
		int iSpeed = Random.Range( 45, 55 ) + GetAddSpeed();
		gPlayUI.SetBallSpeed( iSpeed + 40 );
		BaseballPhysics.SetDropVector( new Vector3 ( -0.3f, 1.0f, 0 ) );
		BaseballPhysics.SetBallName( "STRAIGHT" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
		// Only this pitch turns on the two extra balls.
		SetDazeBallRenderEnable();
	}
	
	void SetBallTypeSUPERCurve()
	{
		Vector3 vBallStart = new Vector3( Random.Range( 0.4f, 0.8f ), Random.Range( 0f, 0.3f ), 17.0f ); 
		int iSpeed = Random.Range( 40, 55 ) + GetAddSpeed();
		gPlayUI.SetBallSpeed( iSpeed + 60 );
		BaseballPhysics.SetDropVector( new Vector3 ( -1.5f, 1.5f, 0 ) );
		BaseballPhysics.SetBallName( "CURVE" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
	}
	
	void SetBallTypeSUPERStraight()
	{
		// Used by both the bat and suit specials, which differ only in the chance flag set in
		// WindUp.
		Vector3 vBallStart = new Vector3( Random.Range( - 0.2f, 0.35f ), Random.Range( 0.2f, 0.8f ), 17.0f ); 
		int iSpeed = Random.Range( 45, 55 ) + GetAddSpeed();
		gPlayUI.SetBallSpeed( iSpeed + 60 );
		BaseballPhysics.SetDropVector( new Vector3 ( -0.3f, 1.0f, 0 ) );
		BaseballPhysics.SetBallName( "STRAIGHT" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
	}
	
	void SetBallTypeSUPERLifeBall()
	{
		// The life ball reuses the sinker drop and name, starting from an even higher y of 0.65 to
		// 1.3.
		Vector3 vBallStart = new Vector3( Random.Range( - 0.2f, 0.35f ), Random.Range( 0.65f, 1.3f ), 17.0f ); 
		int iSpeed = Random.Range( 45, 55 ) + GetAddSpeed();
		gPlayUI.SetBallSpeed( iSpeed + 60 );
		BaseballPhysics.SetDropVector( new Vector3 ( -0.2f, -0.5f, 0 ) );
		BaseballPhysics.SetBallName( "SINKER" );
		ballCom.SetBallSpeed( iSpeed );
		ballCom.SetBallPositionToStart( vBallStart );
	}
	
	void WindUp()
	{
		// Every chance flag, the daze balls, the special break and the ball colour are reset
		// first, so nothing carries over from the previous pitch.
		ballCom.SetLifeUpChance( false );
		ballCom.SetDoubleChance( false );
		ballCom.SetBatChance( false );
		ballCom.SetSuitChance( false );
		ballCom.SetDazeBallChance( false );
		ballCom.SetSpeedBallChance( false );
		
		SetDazeBallRenderDisable();
		
		ballCom.SpecialBreakBallDisable();
		goBall.renderer.material.color = new Color32( 206, 206, 206, 255 );
		gameSND = PlaySound.GAME_SND.SND_BASIC_PITCH;
		
		// A roll of 1 to 119 divided by 10 gives 0 to 11, and a special pitch comes when that is
		// below iLucky; with iLucky 3, rolls 1 to 29 qualify, 29 of 119.
		int iSpecialCnt =  Random.Range( 1, 120 );
		
		if( ( iSpecialCnt / 10 ) < GMain.GetInstance().m_CharInfoInstance.iLucky )
		{
				// A roll of 0 to 124 divided by 20 gives 0 to 6, and 1 is remapped to 2, so rolls
				// 20 to 59 all give the speed ball while rolls 120 to 124 give case 6.
				int iRate = Random.Range( 0, 125 );
				iRate = iRate / 20;
				if( iRate == 1 )
					iRate = 2;
				
				print( iRate );
				switch( iRate )
				{
				case 0:
					gameSND = PlaySound.GAME_SND.SND_SPECIAL1_PITCH;
					SetBallTypeSUPERBreakBall();
					gPlayUI.SetBallType( "FAST" );
					
					goBallNotice.renderer.enabled = true;
					goBallNotice.renderer.material.mainTexture = texBreakBall;
					goBall.renderer.material.color = new Color( 0, 0, 0, 255 );
					break;
				case 1:
					gameSND = PlaySound.GAME_SND.SND_SPECIAL2_PITCH;
					SetBallTypeSUPERDaze();
					ballCom.SetDazeBallChance( true );
					gPlayUI.SetBallType( "FAST" );
					
					goBallNotice.renderer.enabled = true;
					goBallNotice.renderer.material.mainTexture = texDazeBall;
					goBall.renderer.material.color = new Color32( 0, 116, 255, 255 );
					goBall2.renderer.material.color = new Color32( 0, 116, 255, 255 );
					goBall3.renderer.material.color = new Color32( 0, 116, 255, 255 );
					break;
				case 2:
					gameSND = PlaySound.GAME_SND.SND_SPECIAL3_PITCH;
					SetBallTypeSUPERSpeedBall();
					ballCom.SetSpeedBallChance( true );
					gPlayUI.SetBallType( "FAST" );
					
					goBallNotice.renderer.enabled = true;
					goBallNotice.renderer.material.mainTexture = texSpeedBall;
					goBall.renderer.material.color = new Color( 255, 255, 0, 255 );
					break;
				case 3:
					gameSND = PlaySound.GAME_SND.SND_SPECIAL1_PITCH;
					ballCom.SetLifeUpChance( true );
					SetBallTypeSUPERLifeBall();
					gPlayUI.SetBallType( "SINKER" );
					
					goBallNotice.renderer.enabled = true;
					goBallNotice.renderer.material.mainTexture = texLifeBall;
					goBall.renderer.material.color = new Color32( 0, 3, 255, 255 );
					break;
				case 4:
					gameSND = PlaySound.GAME_SND.SND_SPECIAL2_PITCH;
					ballCom.SetDoubleChance( true );
					SetBallTypeSUPERCurve();
					gPlayUI.SetBallType( "CURVE" );
					
					goBallNotice.renderer.enabled = true;
					goBallNotice.renderer.material.mainTexture = texDoubleBall;			
					break;
				case 5:
					gameSND = PlaySound.GAME_SND.SND_SPECIAL2_PITCH;
					ballCom.SetBatChance( true );
					SetBallTypeSUPERStraight();
					gPlayUI.SetBallType( "FAST" );
					
					goBallNotice.renderer.enabled = true;
					goBallNotice.renderer.material.mainTexture = texBatBall;
					break;
				case 6:
					gameSND = PlaySound.GAME_SND.SND_SPECIAL3_PITCH;
					ballCom.SetSuitChance( true );
					SetBallTypeSUPERStraight();
					gPlayUI.SetBallType( "FAST" );
					
					goBallNotice.renderer.enabled = true;
					goBallNotice.renderer.material.mainTexture = texSuitBall;
					break;				
				}
			// This ready sound plays at wind-up; the pitch sound stored in gameSND plays later at
			// launch.
			sndPlay.PlayToSound( PlaySound.GAME_SND.SND_SPECIAL_READY );
		}
		else
		{
			// The roll is 0 to 98 plus twice the pitch count, and below 50 gives a straight; at
			// count 10 only rolls under 30 do, and from count 25 on no straight is thrown.
			int iRate = Random.Range( 0, 99 );
			iRate = iRate + iPitchingCount * 2;
			if( iRate < 50 )
			{
				SetBallTypeStraight();
				gPlayUI.SetBallType( "FAST" );
			}
			else
			{
				// Random.Range(0, 4) yields 0 to 3, one of four off-speed types with equal odds;
				// default shares the sinker branch.
				switch( Random.Range( 0, 4 ) )
				{
				case	0:
					SetBallTypeCurve();
					gPlayUI.SetBallType( "CURVE" );
					break;
				case	1:
					SetBallTypeChangeUp();
					gPlayUI.SetBallType( "CHANGEUP" ); 
					break;
				case	2:
					SetBallTypeSlider();
					gPlayUI.SetBallType( "SLIDER" );
					break;
				case	3:
				default:
					SetBallTypeSinker();
					gPlayUI.SetBallType( "SINKER" );
					break;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// A cycle starts only when the ball is neither pitched nor hit, the batter is ready, no
		// cycle is running and the digit notice is hidden.
		if( !ballCom.GetPitchingState() && !ballCom.GetHitState() && !bStarted && ballCom.BatterState() && !bWindup && !goDigitNotice.renderer.enabled )
		{
			goBall.renderer.enabled = false;
	
			AnimationPlay( "idle", null );
			fPitchReadyStart = Time.time;
			ballCom.HomeRunReset();
			
			bStarted = true;
			bWindup = true;
		}
		
		// bWindup makes WindUp run once per cycle, 0.5 s after the cycle starts.
		if( Time.time - fPitchReadyStart > 0.5f && bWindup )
		{
			WindUp();
			// The counter is raised after WindUp, so the first pitch uses a count of 0.
			iPitchingCount++;
			ballCom.HideRecordLine();
			ballCom.HideHitNotice();
			bWindup = false;
		}
		
		// From 1.5 s on, this is re-issued every frame until the animation event clears bStarted;
		// the special notice is hidden when the pitching clip starts.
		if( Time.time - fPitchReadyStart >= 1.5f && bStarted )
		{
			AnimationPlay( "pitching2", "idle" );
			goBallNotice.renderer.enabled = false;
		}
	}
}
