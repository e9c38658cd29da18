/*
 * Runs the post-match results screen. Start adds the match's earned points to the GMain singleton,
 * updates per-character play counts and best scores, saves them, and sets up sound and the camera.
 * Update first steps the UIEvent intro animation, and only then accepts pointer input, matched
 * against fixed rectangles in a 960x640 layout; a press sets a clicked flag and the action fires
 * on release inside the same rectangle. OnGUI draws from the same flags and offsets that Update
 * and UIEvent change. A player without an account goes through a nickname form that
 * SendInsertAccount posts to the server, after which SendInsertScore submits the score and loads
 * the Rank scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ExecuteInEditMode makes Start, Update and OnGUI run in the editor as well; only the sound setup
/// in Start is guarded by Application.isPlaying, so the GMain bookkeeping and WriteFile in Start
/// run there too.
/// </summary>
[ExecuteInEditMode]
public class ResultUI : MonoBehaviour {
	//Graphic ///////////////////////////////
	public GameObject m_objBackground;
	/// <summary>
	/// Start replaces this and the following public textures through m_texNickNameError3 with
	/// Resources.Load results, so values assigned to these fields are overwritten at startup.
	/// </summary>
	public Texture2D m_texBackground;
	public Texture2D m_texTopMenu;
	public Texture2D m_texScoreBoard;
	public Texture2D m_texButtonBG;
	public Texture2D m_texNickNameNotice;
	public Texture2D m_texNickNameError1;
	public Texture2D m_texNickNameError2;
	public Texture2D m_texNickNameError3;
	/// <summary>
	/// The three ad popup textures are the only public textures Start does not load, so ShowAdPopup
	/// draws whatever is assigned to these fields.
	/// </summary>
	public Texture2D m_texAdPopup;
	public Texture2D m_texAdPopupYes;
	public Texture2D m_texAdPopupNo;
	Texture2D m_texFaceBookOn;
	Texture2D m_texRankingOn;
	Texture2D m_texRetryOn;
	Texture2D m_texExitOn;
	Texture2D m_texYesOn;
	Texture2D m_texOKOn;
	Texture2D m_texCancelOn;

	Texture2D m_ImgCreateID;
	Texture2D m_texBannder;

	/// <summary>
	/// 3G Network Ui
	/// </summary>

	Texture2D m_tex3GNetworkPopup;
	Texture2D m_tex3GNetworkConnecting;
	Texture2D m_tex3GNetworkFailed;
	
	Texture2D m_tex3GCancelOn;
	Texture2D m_tex3GYesOn;
	Texture2D m_tex3GNoOn;
	Texture2D m_tex3GRetryOn;

	//Value//////////////////////////////////
	float m_fTopMenuPos;
	float m_fTopMenuWantPos;
	Vector2 m_vScreen;
	/// <summary>
	/// Ratio of the real screen size to the 960x640 layout, e.g. 2 and 2 on a 1920x1280 screen;
	/// m_UIMat scales drawing by it and Update divides mouse positions by it.
	/// </summary>
	Vector2 m_vScaleOffset;
	Matrix4x4 m_UIMat;
	/// <summary>
	/// Set once the player accepts the ad popup; after that, banner clicks no longer reopen it
	/// during this scene.
	/// </summary>
	bool m_bAdFlag;

	/// <summary>
	/// Hit and draw rectangles in 960x640 layout units with y pointing down, the same space Update
	/// converts the mouse position into.
	/// </summary>
	Rect m_rcFaceBook;
	Rect m_rcRanking;
	Rect m_rcRetry;
	Rect m_rcExit;
	Rect m_rcNickNameNotice;
	Rect m_rcNickNameNoticeYesButton;
	Rect m_rcOKButton;
	Rect m_rcCancelButton;
	Rect m_rcNickNameTextFiled;
	Rect m_rcEmailTextFiled;
	Rect m_rcMakeNickName;
	Rect m_rcCancelNickName;
	Rect m_rcImgCreateID;
	Rect m_rcNetwork;
	Rect m_rcLeftButton;
	Rect m_rcRightButton;
	Rect m_rcCenterButton;

	Rect m_rcBannerButton;

	Rect m_rcPopupAd;
	Rect m_rcPopupAdYes;
	Rect m_rcPopupAdNo;




	/// <summary>
	/// Press flags: set on mouse down inside a button, tested together with the release position on
	/// mouse up, then all cleared; OnGUI also reads them to draw pressed images.
	/// </summary>
	bool m_bRankingClicked;
	bool m_bRetryClicked;
	bool m_bExitClicked;
	bool m_bBannerClicked;
	
	bool m_bNickNoticeYesClicked;
	bool m_bOKClicked;
	bool m_bCancelClicked;
	bool m_bMakeOKClicked;
	bool m_bMakeCancelClicked;
	
	bool m_bShowResultButtonl;
	bool m_bShowScoreboard;
	/// <summary>
	/// True while the player has no account, as decided by NetworkConnect; it switches Update and
	/// OnGUI from the result buttons to the nickname screens.
	/// </summary>
	bool m_bIsFirstPlay;
	bool m_bShowNickNameNotice;
	bool m_bShowNickNameTextFiled;
	bool m_bShowNickNameError1;
	bool m_bShowNickNameError2;
	bool m_bShowNickNameError3;
	bool m_bShowScore;
	/// <summary>
	/// m_bShowNetworkPopup gates the popup branch in Update; inside it the Yes/No, Connecting and
	/// Failed screen flags are checked in that order, so the first one set wins.
	/// </summary>
	bool m_bShowNetworkPopup;
	bool m_bShow3GNetwork;
	bool m_bShow3GNetworkConnecting;
	bool m_bShow3GNetworkFailed;
	bool m_bLeftBTClicked;
	bool m_bRightBTClicked;
	bool m_bCenterBTClicked;

	bool m_bShowPopupAd;
	/// <summary>
	/// When set, Yes on the network popup loads the SelvetroPoint scene instead of calling
	/// NetworkConnect.
	/// </summary>
	bool m_bIsLetsGOBT;
	bool m_bAdYes;
	bool m_bAdNo;
	/// <summary>
	/// Current step of the UIEvent intro, 0 to 7; once it exceeds 7 the intro is finished and
	/// Update handles input.
	/// </summary>
	int m_iEventIndex;
	/// <summary>
	/// Time.time of the last animation tick, used by UIEvent to pace each step.
	/// </summary>
	float m_fLastTime;
	/// <summary>
	/// Horizontal offset of the button bar: starts at 30, UIEvent moves it to -10 and back to 0 for
	/// an overshoot.
	/// </summary>
	float m_fResultBTPos;
	/// <summary>
	/// Added to the scoreboard's origin and subtracted from its size, so at 30 the board is drawn
	/// smaller and lower right; it animates to -10 and settles at 0.
	/// </summary>
	Vector3 m_vScoreboardPos;

	/// <summary>
	/// Nonzero while a nickname error popup is showing: OnGUI sets 1, 2 or 3 from the error it
	/// draws, and OK or Cancel resets it to 0; Update uses it to send presses to OK/Cancel instead
	/// of the form buttons.
	/// </summary>
	int m_iError;

	string m_strNickName;
	string m_strEmail;
	
	//ObjAni
	Object m_selectCharacterOBJ;

	/// <summary>
	/// Copied from GMain in Start for display; m_iPoint is also refreshed on each ShowResultScore
	/// pass.
	/// </summary>
	int m_iScore;
	int m_iHomeRun;
	int m_iCombo;
	int m_iPoint;
	int m_iSelvetroPointCard;
	int m_iSpecialBatCard;

	GUIStyle m_FontStyle;
	
	//NetWwork
	string m_strFacebookUserName = string.Empty;

	// ECO Sound Play
	PlaySound sndPlay;

	bool m_bIsShowFacebook;
	
	
	bool m_ConnectFail = false;
	//Android
	FacebookPlugin m_androidFacebookPlugin;

	// Use this for initialization
	void Start () {
		// Start runs once on scene load: it resets popup state, loads textures, builds the layout,
		// applies the match result to GMain and saves it, then lets NetworkConnect decide whether
		// the nickname flow is needed.
		m_ConnectFail = false;
		m_bShowPopupAd = false;
		m_bAdFlag = false;
		
		//Graphic
		m_texBackground = Resources.Load("UI/Result/Reselt_BG") as Texture2D;
		m_texTopMenu = Resources.Load("UI/Result/Result_topF") as Texture2D;
		m_texScoreBoard = Resources.Load("UI/Result/Result_scoreboard") as Texture2D;
		m_texButtonBG = Resources.Load("UI/Result/Reselt_bn") as Texture2D;
		m_texNickNameNotice = Resources.Load("UI/Result/Nick_pop") as Texture2D;
		m_texNickNameError1 = Resources.Load("UI/Result/Nick_pop_01") as Texture2D;
		m_texNickNameError2 = Resources.Load("UI/Result/Nick_pop_02") as Texture2D;
		m_texNickNameError3 = Resources.Load("UI/Result/Nick_pop_03") as Texture2D;
		m_texFaceBookOn = Resources.Load("UI/Common/Reselt_facebook_bn") as Texture2D;
		m_texRankingOn = Resources.Load("UI/Result/Result_rankBN") as Texture2D;
		m_texRetryOn = Resources.Load("UI/Result/Result_retryBN") as Texture2D;
		m_texExitOn = Resources.Load("UI/Result/Result_exitBN") as Texture2D;
		m_texYesOn = Resources.Load("UI/Result/yes_bnON") as Texture2D;

		m_texOKOn = Resources.Load("UI/Result/ok_on") as Texture2D;
		m_texCancelOn = Resources.Load("UI/Result/cancel_on") as Texture2D;

		m_ImgCreateID = Resources.Load("UI/Result/Nick_pop01") as Texture2D;

		m_texBannder = Resources.Load("UI/Result/banner") as Texture2D;


		// 3G Network Ui
		
		m_tex3GNetworkPopup = Resources.Load("UI/Common/rankpop01") as Texture2D;
		m_tex3GNetworkConnecting = Resources.Load("UI/Common/rankpop02") as Texture2D;
		m_tex3GNetworkFailed = Resources.Load("UI/Common/rankpop03") as Texture2D;
		
		m_tex3GCancelOn = Resources.Load("UI/Pause/Cancel_on") as Texture2D;
		m_tex3GYesOn = Resources.Load("UI/Result/yes_on") as Texture2D;
		m_tex3GNoOn = Resources.Load("UI/Common/no_on") as Texture2D;
		m_tex3GRetryOn = Resources.Load("UI/Common/retry_on") as Texture2D;
		
		//Value/////////////////////////////////////
		m_vScreen.x = Screen.width;
		m_vScreen.y = Screen.height;
		// m_UIMat maps layout units to pixels; on an 1136x640 screen x scales by about 1.18 and y
		// by 1, so rectangles stretch rather than keep their aspect.
		m_vScaleOffset.x = Screen.width / 960.0f;
		m_vScaleOffset.y = Screen.height / 640.0f;
		m_UIMat = Matrix4x4.Scale(new Vector3(m_vScaleOffset.x, m_vScaleOffset.y, 1.0f));
		m_rcFaceBook = new Rect(740, 0,  220, 120);
		m_rcRanking = new Rect(355, 474, 195, 66);
		m_rcRetry = new Rect(536, 474, 195, 66);
		m_rcExit = new Rect(715, 474, 195, 66);
		m_rcBannerButton = new Rect(20, 550, 920, 72);
		m_rcNickNameNotice = new Rect(145,90,670,460);
		m_rcNickNameNoticeYesButton = new Rect(385,335, 195, 95);
		m_rcOKButton = new Rect(280,355,190,60);
		m_rcCancelButton = new Rect(485,335,195,97);
		m_rcNickNameTextFiled = new Rect(142,92,130,20);
		m_rcEmailTextFiled = new Rect(142,114,130,20);
		m_rcMakeNickName = new Rect(290, 353,172, 60);
		m_rcCancelNickName = new Rect(490, 353,182, 60);
		m_rcImgCreateID = new Rect(145,90,670,460);
		m_rcNetwork = new Rect(145,90,670,460);
		m_rcLeftButton = new Rect(275,335,200, 100);
		m_rcRightButton = new Rect(482,335,200, 100);
		m_rcCenterButton = new Rect(400,332,170, 70);
		

	 	// Yes and No sit relative to the popup origin: Yes at (315,263) and No at (487,263), each
	 	// 170x64.
	 	m_rcPopupAd = new Rect(200, 85, 561, 331);
		m_rcPopupAdYes = new Rect(m_rcPopupAd.x + 115, m_rcPopupAd.y + 178, 170, 64);
		m_rcPopupAdNo = new Rect(m_rcPopupAd.x + 287, m_rcPopupAd.y + 178, 170, 64);



		m_bRankingClicked = false;
		m_bRetryClicked = false;
		m_bExitClicked = false;
		m_bBannerClicked = false;
		m_bNickNoticeYesClicked = false;
		m_bOKClicked = false;
		m_bCancelClicked = false;
		m_bMakeOKClicked = false;
		m_bMakeCancelClicked = false;
		m_bShowResultButtonl = false;
		m_bShowScoreboard = false;
		m_bIsFirstPlay = false;
		m_bShowNickNameNotice = false;
		m_bShowNickNameTextFiled = false;
		m_bShowNickNameError1 = false;
		m_bShowNickNameError2 = false;
		m_bShowNickNameError3 = false;
		m_bShowScore = false;
		m_bShowNetworkPopup = false;
		m_bShow3GNetwork = false;
		m_bShow3GNetworkConnecting = false;
		m_bShow3GNetworkFailed = false;
		m_bLeftBTClicked = false;
		m_bRightBTClicked = false;
		m_bCenterBTClicked = false;
		m_bIsLetsGOBT = false;
		m_iEventIndex = 0;
		m_fLastTime = 0.0f;
		m_fResultBTPos = 30.0f;
		m_vScoreboardPos.x = 30.0f;
		m_vScoreboardPos.y = 30.0f;

		m_iError = 0;
		//Game Result
		GMain.GetInstance().m_iPoint += GMain.GetInstance().m_iAddPoint;
		GMain.GetInstance().m_iPoint += GMain.GetInstance().m_iAdViewPoint;
		GMain.GetInstance().m_iAdViewPoint = 0;

		m_iPoint = GMain.GetInstance().m_iPoint;
		m_iScore = GMain.GetInstance().m_MyPoint;
		m_iHomeRun = GMain.GetInstance().m_iHomerunCount;
		m_iCombo = GMain.GetInstance().m_iMaxHomerunCombo;
		m_iSelvetroPointCard = GMain.GetInstance().m_iAddSelvetroPointCard;
		m_iSpecialBatCard = GMain.GetInstance().m_iAddSpecialBatCard;
		// The score becomes the last score, the match count goes up, and m_iMultiple keeps the
		// highest combo seen so far.
		GMain.GetInstance().m_iLastScore = m_iScore;
		GMain.GetInstance().m_iMatchTime ++;
		if( m_iCombo > GMain.GetInstance().m_iMultiple )
		{
			GMain.GetInstance().m_iMultiple = m_iCombo;
		}
		
		// Character values 1 to 4 each have their own play counter, best score and best-score
		// date; any other value updates none of them.
		int iCharacter = GMain.GetInstance().m_iSelCharacter;
		if(iCharacter == 1)
		{
			GMain.GetInstance().m_iFreshCount ++;
			if( m_iScore > GMain.GetInstance().m_iFreshBestScore )
			{
				GMain.GetInstance().m_iFreshBestScore = m_iScore;
				
				System.DateTime now = System.DateTime.Today;
				// The date is formatted as YY.MM.DD: Substring(2) drops the first two digits of
				// the four-digit year, and month and day are zero-padded to two digits.
				GMain.GetInstance().m_strFreshDate = now.Year.ToString().Substring(2) + "." + now.Month.ToString("00") + "." + now.Day.ToString("00");	
				
			}
		}
		else if(iCharacter == 2)
		{
			GMain.GetInstance().m_iLightCount ++;
			if( m_iScore > GMain.GetInstance().m_iLightBestScore )
			{
				GMain.GetInstance().m_iLightBestScore = m_iScore;
				
				System.DateTime now = System.DateTime.Today;
				GMain.GetInstance().m_strLightDate = now.Year.ToString().Substring(2) + "." + now.Month.ToString("00") + "." + now.Day.ToString("00");				
				
			}
		}
		else if(iCharacter == 3)
		{
			GMain.GetInstance().m_iRedCount ++;
			if( m_iScore > GMain.GetInstance().m_iRedBestScore )
			{
				GMain.GetInstance().m_iRedBestScore = m_iScore;

				System.DateTime now = System.DateTime.Today;
				GMain.GetInstance().m_strRedDate = now.Year.ToString().Substring(2) + "." + now.Month.ToString("00") + "." + now.Day.ToString("00");	
				
			}
		}
		else if(iCharacter == 4)
		{
			GMain.GetInstance().m_iLemonCount ++;
			if( m_iScore > GMain.GetInstance().m_iLemonBestScore )
			{
				GMain.GetInstance().m_iLemonBestScore = m_iScore;
				
				System.DateTime now = System.DateTime.Today;
				GMain.GetInstance().m_strLemonDate = now.Year.ToString().Substring(2) + "." + now.Month.ToString("00") + "." + now.Day.ToString("00");				
				
			}
		}
		
		// Persists the updated GMain values after the counters above change, on every entry to
		// this scene.
		GMain.GetInstance().WriteFile();
		
		// -148 hides the 148-unit-tall top menu just above the screen; -8 is where it settles.
		m_fTopMenuPos = -148;
		m_fTopMenuWantPos = -8;
		m_strNickName = string.Empty;
		m_strEmail = string.Empty;

		m_FontStyle = new GUIStyle();
		m_FontStyle.fontStyle = FontStyle.Bold;
		m_FontStyle.alignment = TextAnchor.UpperRight;
		m_FontStyle.normal.textColor = Color.white;

		//Sound
		GMain.SetNowSceneType(GMain.SCENE_TYPE.SCENE_RESULT);
		// Sound setup only runs in play mode; sndPlay is assigned only here, from the PlaySound
		// component added to the main camera.
		if(Application.isPlaying)
		{
			Camera.mainCamera.gameObject.AddComponent<PlaySound>();
			sndPlay = Camera.main.GetComponent<PlaySound>();
			sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_TOPMENU);
			
			GameObject objBGM = GameObject.Find("Sound BGM");
			if(objBGM != null)
			{
				AudioSource audio = objBGM.GetComponent<AudioSource>();
				// The ending BGM starts only if the existing BGM source is idle; it plays once,
				// without looping, at the stored volume.
				if( !audio.isPlaying )
				{
					objBGM.audio.volume = GMain.GetInstance().m_fBGMVol;
					objBGM.audio.clip = Resources.Load("Sounds/_BGM/End") as AudioClip;
					objBGM.audio.loop = false;
					objBGM.audio.Play();
				}
			}
		}
		
		
		Camera.mainCamera.orthographicSize = 1.3f;
		// Runs before any input is handled, so m_bIsFirstPlay is already known when the intro
		// ends.
		NetworkConnect();
	}
	
	// Update is called once per frame
	void Update () {
		// While the ad popup is open it takes all input, so the intro animation and every other
		// button wait.
		if( m_bShowPopupAd)
		{
			UpdateShowAdPopup();
			return ;
		}
		
		// Reassigned every frame: the Yes hit area becomes 197x52 at (383,358), replacing the
		// 195x95 rectangle set in Start.
		m_rcNickNameNoticeYesButton = new Rect(383,358, 197, 52);
		m_rcImgCreateID = new Rect(145,90,670,460);
		// UIEvent returns true while the intro is still running, which blocks all input until the
		// scoreboard has settled.
		if( UIEvent() == false )
		{
			// Input.mousePosition is in pixels with y up from the bottom; dividing by the scale
			// and subtracting from 640 gives layout units with y down. On a 1920x1280 screen, a
			// click at (960,1280) maps to (480,0).
			Vector2 vMousePosition = new Vector2(Input.mousePosition.x / m_vScaleOffset.x, 640 - (Input.mousePosition.y / m_vScaleOffset.y));
			if( m_bShowNetworkPopup == true )
			{
				// A press only records which popup button it hit, on whichever of the three
				// screens is current.
				if( Input.GetMouseButtonDown(0))
				{
					if( m_bShow3GNetwork == true )
					{
						if(m_rcLeftButton.Contains(vMousePosition))
						{
							m_bLeftBTClicked = true;
						}
						else if(m_rcRightButton.Contains(vMousePosition))
						{
							m_bRightBTClicked = true;
						}
					}
					else if( m_bShow3GNetworkConnecting == true )
					{
						if(m_rcCenterButton.Contains(vMousePosition))
						{
							m_bCenterBTClicked = true;
						}
					}
					else if( m_bShow3GNetworkFailed == true )
					{
						if(m_rcLeftButton.Contains(vMousePosition))
						{
							m_bLeftBTClicked = true;
						}
						else if(m_rcRightButton.Contains(vMousePosition))
						{
							m_bRightBTClicked = true;
						}
					}
				}
				
				// On release an action fires only if the same button was pressed and the pointer
				// is still over it; sliding off cancels.
				if( Input.GetMouseButtonUp(0))
				{
					if( m_bShow3GNetwork == true )
					{
						if( m_bLeftBTClicked == true && m_rcLeftButton.Contains(vMousePosition))
						{
							m_bShow3GNetwork = false;
							
							m_bShow3GNetworkConnecting = true;
							
							if(!m_bIsLetsGOBT)
							{
								// The 0.1 s Invoke delay lets the Connecting screen be set before
								// NetworkConnect or the scene load runs.
								Invoke("NetworkConnect", 0.1f);
							}
							else
							{
								Invoke("LoadSelvetroPointScene", 0.1f);
							}
							
						}
						else if( m_bRightBTClicked == true && m_rcRightButton.Contains(vMousePosition))
						{
							m_bShowNetworkPopup = false;
							m_bShow3GNetwork = false;
							m_bIsLetsGOBT = false;
						}
					}
					else if( m_bShow3GNetworkConnecting == true )
					{
						if( m_bCenterBTClicked == true && m_rcCenterButton.Contains(vMousePosition))
						{
							m_bShowNetworkPopup = false;
							m_bShow3GNetworkConnecting = false;
						}
					}
					else if( m_bShow3GNetworkFailed == true )
					{
						// Retry sets Connecting but leaves Failed set; because Connecting is
						// checked first, the Connecting screen takes over.
						if( m_bLeftBTClicked == true && m_rcLeftButton.Contains(vMousePosition))
						{
							m_bShow3GNetworkConnecting = true;
						}
						else if( m_bRightBTClicked == true && m_rcRightButton.Contains(vMousePosition))
						{
							m_bShow3GNetworkFailed = false;
							m_bShowNetworkPopup = false;
						}						
					}
					
					// Press flags are cleared on every release, whether or not a button fired.
					m_bLeftBTClicked = false;
					m_bRightBTClicked = false;
					m_bCenterBTClicked = false;
					
				}
			}
			else
			{
				// Outside the popup, presses go either to the result buttons or, with no account,
				// to the current nickname screen: the notice first, then an error's OK/Cancel,
				// otherwise the form buttons.
				if( Input.GetMouseButtonDown( 0 ) )
				{
					if(!m_bIsFirstPlay)
					{
						if(m_rcRanking.Contains(vMousePosition))
						{
							m_bRankingClicked = true;
						}
						else if(m_rcRetry.Contains(vMousePosition))
						{
							m_bRetryClicked = true;
						}
						else if(m_rcExit.Contains(vMousePosition))
						{
							m_bExitClicked = true;
						}
						else if(m_rcBannerButton.Contains(vMousePosition))
						{
							m_bBannerClicked = true;
						}
					}
					else
					{
						if(m_bShowNickNameNotice)
						{
							if(m_rcNickNameNoticeYesButton.Contains(vMousePosition))
							{
								m_bNickNoticeYesClicked = true;
							}
						}
						else if( m_iError != 0)
						{
							if(m_rcOKButton.Contains(vMousePosition))
							{
								m_bOKClicked = true;
							}
							else if(m_rcCancelButton.Contains(vMousePosition))
							{
								m_bCancelClicked = true;
							}
						}
						else
						{
							if(m_rcMakeNickName.Contains(vMousePosition))
							{
								m_bMakeOKClicked = true;
							}
							else if(m_rcCancelNickName.Contains(vMousePosition))
							{
								m_bMakeCancelClicked = true;
							}
						}
					}
				}
				if( Input.GetMouseButtonUp( 0) )
				{
					if( m_bIsFirstPlay == false )
					{
						// Each result button plays the menu sound at once and runs its action 0.2
						// s later through Invoke, which calls the method by name.
						if( m_bRankingClicked == true && m_rcRanking.Contains(vMousePosition))
						{
							sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);

							Invoke("NetWork_UpdateRankingData", 0.2f);
						}
						else if( m_bRetryClicked == true && m_rcRetry.Contains(vMousePosition))
						{
							sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
							Invoke("RetryButtonClick", 0.2f);
						}
						else if( m_bExitClicked == true && m_rcExit.Contains(vMousePosition))
						{
							sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);

							Invoke("ExitButtonClick", 0.2f);
						}
						else if( m_bBannerClicked == true && m_rcBannerButton.Contains(vMousePosition))
						{
							sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
							// The banner opens the ad popup only while the ad has not been
							// accepted in this scene.
							if(!m_bAdFlag)
							{
								m_bShowPopupAd = true;
							}
						}
					}
					else
					{
						// Yes on the notice replaces it with the nickname form.
						if( m_bNickNoticeYesClicked == true && m_rcNickNameNoticeYesButton.Contains(vMousePosition))
						{
							sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
							m_bShowNickNameNotice = false;
							m_bShowNickNameTextFiled = true;
						}
						else if( m_bOKClicked == true && m_rcOKButton.Contains(vMousePosition))
						{
							// OK and Cancel on an error both just clear the error state, returning
							// to the form with the typed text kept.
							sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
							
							m_bShowNickNameError1 = false;
							m_bShowNickNameError2 = false;
							m_bShowNickNameError3 = false;	
							m_iError = 0;
						}
						else if( m_bCancelClicked == true && m_rcCancelButton.Contains(vMousePosition))
						{
							sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
							m_bShowNickNameError1 = false;
							m_bShowNickNameError2 = false;
							m_bShowNickNameError3 = false;	
							m_iError = 0;
						}
						else if(m_bShowNickNameTextFiled)
						{
							if( m_bMakeOKClicked == true && m_rcMakeNickName.Contains(vMousePosition))
							{
								sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
								// CharacterCheck sets an error flag on bad input, so the error
								// popup appears instead of a server call; a valid name calls
								// CheckID 0.2 s later.
								if(CharacterCheck() == true )
								{
									Invoke("CheckID", 0.2f);
								}
							}
							else if( m_bMakeCancelClicked == true && m_rcCancelNickName.Contains(vMousePosition))
							{
								sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
								m_bShowNickNameError1 = false;
								m_bShowNickNameError2 = false;
								m_bShowNickNameError3 = false;	
								m_bShowNickNameTextFiled = false;
								
								// Cancelling leaves the nickname flow for this scene only:
								// m_MyAccountID stays negative, so the next entry to the scene
								// shows the notice again.
								m_bIsFirstPlay = false;
								m_iError = 0;
								if(GMain.GetInstance().m_bServerAccess)
								{
									NetWork_Uninitialize();
								}
							}
						}
					}
					
					// All press flags are reset after every release, whether or not an action
					// fired.
					m_bRankingClicked = false;
					m_bRetryClicked = false;
					m_bExitClicked = false;
					m_bBannerClicked = false;
	
					m_bNickNoticeYesClicked = false;
					m_bOKClicked = false;
					m_bCancelClicked = false;
					m_bMakeOKClicked = false;
					m_bMakeCancelClicked = false;
					
				}
			}
			
			
		}
		
	}

	/// <summary>
	/// Draws the ad popup, with the Yes or No highlight over it while the pointer hovers; the hover
	/// flags come from UpdateShowAdPopup.
	/// </summary>
	void ShowAdPopup()
	{
		GUI.DrawTexture(m_rcPopupAd, m_texAdPopup);
		if(m_bAdYes)
		{
			GUI.DrawTexture(m_rcPopupAdYes, m_texAdPopupYes);
		}
		if(m_bAdNo)
		{
			GUI.DrawTexture(m_rcPopupAdNo, m_texAdPopupNo);
		}
	}

	/// <summary>
	/// Hover flags are recomputed from the pointer each frame. Unlike the other buttons, these act
	/// on press: No closes the popup, while Yes closes it, sets m_bAdFlag and calls
	/// m_Ad.Show(false) on GMain.
	/// </summary>
	void UpdateShowAdPopup()
	{
		Vector2 vMousePosition = new Vector2(Input.mousePosition.x / m_vScaleOffset.x, 640 - (Input.mousePosition.y / m_vScaleOffset.y));
		m_bAdYes = m_rcPopupAdYes.Contains(vMousePosition);
		m_bAdNo = m_rcPopupAdNo.Contains(vMousePosition);


		if( Input.GetMouseButtonDown(0))
		{
			if(m_bAdNo)
			{
				m_bShowPopupAd = false;
			}
			if(m_bAdYes)
			{
				m_bShowPopupAd = false;
				m_bAdFlag = true;
				GMain.GetInstance().m_Ad.Show(false);
			}
		}
	}

	void OnGUI()
	{		

		// The first two matrix assignments are overwritten by m_UIMat before anything is drawn, so
		// every draw call below works in layout units.
		float fRatio = 1.0f;

		//	UI screen set
		GUI.matrix = Matrix4x4.Scale( new Vector3(fRatio, fRatio, .001f));

		GUI.matrix = Matrix4x4.Scale( new Vector3(fRatio, fRatio, 1) );
		//	ui start ---------------------------	
		GUI.matrix = m_UIMat;	
		// Drawn on every pass at the height UIEvent animates.
		GUI.DrawTexture(new Rect(0, m_fTopMenuPos, 960, 148), m_texTopMenu);
		
		if( m_bShowScoreboard)
		{
			// At offset 30 the rect is (370,145,595,465), growing to (330,105,635,505) at -10 and
			// ending at (340,115,625,495) at 0.
			GUI.DrawTexture(new Rect(340 + m_vScoreboardPos.x, 115 + m_vScoreboardPos.y, 625 - m_vScoreboardPos.x, 495 - m_vScoreboardPos.y), m_texScoreBoard);
		}
		
		if( m_bShowResultButtonl)
		{
			// The bar's x starts at 390, dips to 350 and settles at 360.
			GUI.DrawTexture(new Rect(360 + m_fResultBTPos, 480, 540, 52), m_texButtonBG);	
		}
		if( m_bShowScore)
		{
			ShowResultScore();
		}
		
		if( m_bShowPopupAd )
		{
			ShowAdPopup();
		}
		
		// A pressed image is drawn over whichever result button is held; the banner has no pressed
		// image.
		if( !m_bIsFirstPlay )
		{
			if(m_bRankingClicked)
			{
				GUI.DrawTexture(m_rcRanking, m_texRankingOn);
			}
			else if(m_bRetryClicked)
			{
				GUI.DrawTexture(m_rcRetry, m_texRetryOn);
			}
			else if(m_bExitClicked)
			{
				GUI.DrawTexture(m_rcExit, m_texExitOn);
			}
		}
		else
		{
			
			if(m_bShowNickNameTextFiled)
			{
				GUI.DrawTexture(m_rcImgCreateID, m_ImgCreateID);
				// Text fields are editable only with no error showing. The extra 2.5x scale places
				// the nickname field at (355,230), 325x50 in layout units, and limits the fields
				// to 10 and 20 characters.
				if(m_iError == 0)
				{
					GUI.matrix = m_UIMat * Matrix4x4.Scale( new Vector3( 2.5f, 2.5f, 1 ));
					m_strNickName = GUI.TextField (m_rcNickNameTextFiled, m_strNickName, 10);
					m_strEmail = GUI.TextField (m_rcEmailTextFiled, m_strEmail, 20);
					
					GUI.matrix = m_UIMat;
					if(m_bMakeOKClicked)
					{
						GUI.DrawTexture(new Rect(272,358,200,55), m_texOKOn);
					}
					if(m_bMakeCancelClicked)
					{
						GUI.DrawTexture(new Rect(480,338,200,95), m_texCancelOn);
					}
				}
				else
				{
					// While an error shows, the fields are drawn but their return values are
					// discarded, so typing has no effect.
					GUI.matrix = m_UIMat * Matrix4x4.Scale( new Vector3( 2.5f, 2.5f, 1 ));
					GUI.TextField (m_rcNickNameTextFiled, m_strNickName, 10);
					GUI.TextField (m_rcEmailTextFiled, m_strEmail, 20);
					GUI.matrix = m_UIMat;
				}
			}
			// Only one popup image is drawn, and errors take precedence over the notice; drawing
			// an error is what sets m_iError, which Update reads on the next press.
			if(m_bShowNickNameError1)
			{
				GUI.DrawTexture(m_rcNickNameNotice, m_texNickNameError1);
				m_iError = 1;
			}
			else if(m_bShowNickNameError2)
			{
				GUI.DrawTexture(m_rcNickNameNotice, m_texNickNameError2);
				m_iError = 2;
			}
			else if(m_bShowNickNameError3)
			{
				GUI.DrawTexture(m_rcNickNameNotice, m_texNickNameError3);
				m_iError = 3;
			}
			else if(m_bShowNickNameNotice)
			{
				GUI.DrawTexture(m_rcNickNameNotice, m_texNickNameNotice);
				if(m_bNickNoticeYesClicked)
				{
					GUI.DrawTexture(m_rcNickNameNoticeYesButton, m_texYesOn);
				}
			}
			// Pressed images for the error popup's OK and Cancel buttons.
			if(m_bOKClicked)
			{
				GUI.DrawTexture(m_rcOKButton, m_texOKOn);
			}
			else if(m_bCancelClicked)
			{
				GUI.DrawTexture(m_rcCancelButton, m_texCancelOn);
			}
		}
	}
	/// <summary>
	/// Advances the intro one tick per call, each tick waiting on time since m_fLastTime, and
	/// returns false only after all eight steps finish. Each tick moves a fixed amount, so when a
	/// frame is longer than the tick interval the speed follows the frame rate.
	/// </summary>
	bool UIEvent( )
	{
		if( m_iEventIndex > 7)
		{
			return false;
		}
		
		switch( m_iEventIndex )
		{
		// Moves the top menu down 10 per tick until it passes -3 (wanted -8 plus 5): -148 plus 15
		// ticks is 2, which is clamped to -3.
		case 0:
			
			if( Time.time - m_fLastTime  > 0.01f )
			{
				m_fLastTime = Time.time;
				m_fTopMenuPos += 10.0f;
				if ( m_fTopMenuPos > m_fTopMenuWantPos + 5 )
				{
					m_fTopMenuPos = m_fTopMenuWantPos + 5;
					m_iEventIndex ++;
				}
			}
			break;
		// Moves it back up 1 per tick; from -3, the sixth tick reaches -9, which is clamped to -8,
		// giving the overshoot and settle.
		case 1:
			
			if( Time.time - m_fLastTime  > 0.01f )
			{
				m_fLastTime = Time.time;
				m_fTopMenuPos -= 1.0f;
				if ( m_fTopMenuPos < m_fTopMenuWantPos)
				{
					m_fTopMenuPos = m_fTopMenuWantPos;
					m_iEventIndex ++;
				}
			}
			break;
		// Waits half a second, then shows the button bar; m_fLastTime is not updated here.
		case 2:
			
			if( Time.time - m_fLastTime  > 0.5f )
			{
				m_bShowResultButtonl = true;
				m_iEventIndex ++;
			}
			break;
		// The bar slides left 5 per tick: 30 reaches -15 on the ninth tick and is clamped to -10.
		case 3:
			
			if( Time.time - m_fLastTime  > 0.001f )
			{
				m_fResultBTPos -= 5.0f;
				m_fLastTime = Time.time;
				if ( m_fResultBTPos < - 10.0f)
				{
					m_fResultBTPos = -10;
					m_iEventIndex ++;
				}
			}
			break;
		// Then right 1 per tick until it passes 0, which takes 11 ticks.
		case 4:
			
			if( Time.time - m_fLastTime  > 0.001f )
			{
				m_fResultBTPos += 1.0f;
				m_fLastTime = Time.time;
				if ( m_fResultBTPos > 0.0f)
				{
					m_fResultBTPos = 0.0f;
					m_iEventIndex ++;
				}
			}
			break;
		// After 0.3 s the scoreboard becomes visible at offset 30.
		case 5:
			
			if( Time.time - m_fLastTime  > 0.3f )
			{
				m_fLastTime = Time.time;
				m_bShowScoreboard = true;
				m_iEventIndex ++;
			}
			break;
		// Shrinks the offset 8 per tick: 30 reaches -18 on the sixth tick and is clamped to -10.
		case 6:
			
			if( Time.time - m_fLastTime  > 0.01f )
			{
				m_vScoreboardPos.x -= 8.0f;
				m_vScoreboardPos.y -= 8.0f;
				m_fLastTime = Time.time;
				if ( m_vScoreboardPos.x < - 10.0f)
				{
					m_vScoreboardPos.x = -10;
					m_vScoreboardPos.y = -10;
					m_iEventIndex ++;
				}
			}
			break;
		// Grows it 2 per tick back to 0, then turns on the score labels and the notice (drawn only
		// in first play) and spawns the character model.
		case 7:
			
			if( Time.time - m_fLastTime  > 0.01f )
			{
				m_vScoreboardPos.x += 2.0f;
				m_vScoreboardPos.y += 2.0f;
				m_fLastTime = Time.time;
				if ( m_vScoreboardPos.x > 0.0f)
				{
					m_vScoreboardPos.x = 0;
					m_vScoreboardPos.y = 0;
					m_bShowNickNameNotice = true;
					m_bShowScore = true;
					m_iEventIndex ++;
					ShowSelectCharacter();
				}
			}
			break;
		
		default:
			break;
		}
		return true;
	}
	
	/// <summary>
	/// Stops the BGM if present, records main menu as the network scene in GMain, and loads
	/// MainMenu.
	/// </summary>
	void ExitButtonClick()
	{
		GameObject objBGM = GameObject.Find("Sound BGM");
		if(objBGM != null)
		{
			objBGM.audio.Stop();
		}
		
		GMain.GetInstance().m_NetworkScene = GMain.SCENE_TYPE.SCENE_MAINMENU;
		Application.LoadLevel("MainMenu");
	}
	
	void RetryButtonClick()
	{
		Application.LoadLevel("SelvetroScene");
	}
	
	/// <summary>
	/// Names shorter than 4 characters set error 1; any character outside ASCII letters and digits
	/// sets error 2. For example "ab1" fails on length, "abc_1" fails at the underscore, and
	/// "Player7" passes.
	/// </summary>
	bool CharacterCheck()
	{
		if(m_strNickName.Length < 4)
		{
			m_bShowNickNameError1 = true;
			return false;
		}
		
		for( int i = 0; i < m_strNickName.Length; ++i)
		{
			if( !IsSpecialWord(m_strNickName[i]) )
			{
				m_bShowNickNameError2 = true;
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Returns true only for ASCII a-z, A-Z and 0-9, so spaces, symbols and non-ASCII letters are
	/// all rejected.
	/// </summary>
	bool IsSpecialWord( char ch)
	{
		if( ('a' <= ch && ch <= 'z') || 
		    ('A' <= ch && ch <= 'Z') || 
		    ('0' <= ch && ch <= '9') )
		{
			return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// Reads the stored user ID, account, score and character from GMain and sends them as query
	/// parameters to insert.php. The response is not read; Rank loads once the request completes.
	/// </summary>
	IEnumerator SendInsertScore()
	{
		string sID = GMain.GetInstance().m_MyUserID;
		int iAccount = GMain.GetInstance().m_MyAccountID;
		int iScore = GMain.GetInstance().m_MyPoint;
		int iType = GMain.GetInstance().m_iSelCharacter;
		WWW webRequest = new WWW(GMain.SERVER_ADDR + "insert.php?name=" + sID + "&account=" + iAccount + "&score=" + iScore + "&type=" + iType);
		yield return webRequest;
		GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_RANK);
		Application.LoadLevel("Rank");
	}
	
	/// <summary>
	/// Registers the nickname. The response text is parsed as an integer: 0 or more is the new
	/// account ID; -1, or a body that does not parse (mapped to -2), shows error 3; any other
	/// negative value changes nothing and leaves the form as it is.
	/// </summary>
	IEnumerator SendInsertAccount( )
	{
		WWW webRequest = new WWW(GMain.SERVER_ADDR + "account.php?name=" + m_strNickName);
		yield return webRequest;
		
		int iResult;
		if( !int.TryParse(webRequest.text, out iResult) )
			iResult = -2;
		if( iResult >= 0 )
		{
			GMain.GetInstance().m_MyUserID = m_strNickName;		
			GMain.GetInstance().m_MyAccountID = iResult;
			GMain.GetInstance().WriteFile();
			
			// The account is saved first, so SendInsertScore reads the new ID and name.
			StartCoroutine("SendInsertScore");
		}
		else if( iResult == -1)
		{
			m_bShowNickNameError3 = true;
		}
		else if( iResult == -2)
		{
			m_bShowNickNameError3 = true;
		}
	}
	
	/// <summary>
	/// Starts the registration coroutine by name; Update reaches it through Invoke.
	/// </summary>
	void CheckID()
	{
		StartCoroutine("SendInsertAccount");

	}
	
	void CreateUserID()
	{
	}
	
	bool NetWork_Initialize()
	{
		return false;
	}
	
	void NetWork_Uninitialize()
	{

	}
	
	/// <summary>
	/// Ranking button path: submits the score under the existing account, then loads Rank.
	/// </summary>
	void NetWork_UpdateRankingData()
	{
		StartCoroutine("SendInsertScore");
	}	
	
	
	/// <summary>
	/// Spawns the model for character 1 to 4, destroying any earlier one. It then walks the model's
	/// child transforms to set the five bat textures, shows only the bat chosen by m_iSelBat, and
	/// textures the body by m_iSelEquip 0 to 3.
	/// </summary>
	void ShowSelectCharacter()
	{
		if( m_selectCharacterOBJ != null )
		{
			DestroyImmediate(m_selectCharacterOBJ);
		}
		string strCharacter = string.Empty;
		int c = GMain.GetInstance().m_iSelCharacter;
		if(  c == 1 )
		{
			// The spawn position is replaced right after by (-2.2,-0.5,0.4), the model is scaled
			// 3.2 times, and the rotation faces along (-1,0,1).
			m_selectCharacterOBJ = Instantiate(Resources.Load("Prefabs/Chracter/Fresh"), new Vector3(-2.4f, -0.5f, 0.4f), Quaternion.LookRotation( new Vector3(-1,0,1) ) );
			strCharacter = "fresh";
		}
		else if( c == 2 )
		{
			m_selectCharacterOBJ = Instantiate(Resources.Load("Prefabs/Chracter/Light"), new Vector3(-2.4f, -0.5f, 0.4f), Quaternion.LookRotation( new Vector3(-1,0,1) ) );
			strCharacter = "Ligth";
		}
		else if( c == 3 )
		{
			m_selectCharacterOBJ = Instantiate(Resources.Load("Prefabs/Chracter/Red"), new Vector3(-2.4f, -0.5f, 0.4f), Quaternion.LookRotation( new Vector3(-1,0,1) ) );
			strCharacter = "Red";
		}
		else if( c == 4 )
		{
			m_selectCharacterOBJ = Instantiate(Resources.Load("Prefabs/Chracter/Lemon"), new Vector3(-2.4f, -0.5f, 0.4f), Quaternion.LookRotation( new Vector3(-1,0,1) ) );
			strCharacter = "Remon";
		}
		((GameObject)m_selectCharacterOBJ).transform.position = new Vector3(-2.2f, -0.5f, 0.4f);
		((GameObject)m_selectCharacterOBJ).transform.localScale = new Vector3(3.2f, 3.2f, 3.2f);
		
		GameObject obj00 = null;
		GameObject obj01 = null;
		GameObject obj02 = null;
		GameObject obj03 = null;
		GameObject obj04 = null;
		GameObject objSelvetro = null;
		// Counts matched children; the loop stops after a sixth match, the five bats plus the body
		// named by strCharacter.
		int Num = 0;
		Transform[] transformArray = ((GameObject)m_selectCharacterOBJ).GetComponentsInChildren<Transform>();
		foreach( Transform ctf in transformArray )
		{
			if( ctf.name == "bat00" )
			{
				obj00 = ((Transform)ctf).gameObject;
				obj00.renderer.material.mainTexture = Resources.Load("Bat/Bat00") as Texture2D;
				obj00.active = true;
				Num++;
			}
			else if( ctf.name == "bat01" )
			{
				obj01 = ((Transform)ctf).gameObject;
				obj01.renderer.material.mainTexture = Resources.Load("Bat/Bat01") as Texture2D;
				obj01.active = false;
				Num++;
			}	
			else if( ctf.name == "bat02" )
			{
				obj02 = ((Transform)ctf).gameObject;
				obj02.renderer.material.mainTexture = Resources.Load("Bat/Bat02") as Texture2D;
				obj02.active = false;
				Num++;
			}
			else if( ctf.name == "bat03" )
			{
				obj03 = ((Transform)ctf).gameObject;
				obj03.renderer.material.mainTexture = Resources.Load("Bat/Bat03") as Texture2D;
				obj03.active = false;
				Num++;
			}	
			else if( ctf.name == "bat04" )
			{
				obj04 = ((Transform)ctf).gameObject;
				obj04.renderer.material.mainTexture = Resources.Load("Bat/Bat04") as Texture2D;
				obj04.active = false;
				Num++;
			}	
			else if( ctf.name == strCharacter )
			{
				objSelvetro = ((Transform)ctf).gameObject;
				Num++;
			}
			if( Num > 5 ) break;
		}
		// All bats are hidden and only the one matching m_iSelBat 0 to 4 is shown, overriding the
		// active states set in the loop.
		obj00.active = false;
		obj01.active = false;
		obj02.active = false;
		obj03.active = false;
		obj04.active = false;
		int t = GMain.GetInstance().m_iSelBat;
		if( t == 0)
		{
			obj00.active = true;
		}
		else if( t == 1)
		{
			obj01.active = true;
		}
		else if( t == 2)
		{
			obj02.active = true;
		}
		else if( t == 3)
		{
			obj03.active = true;
		}
		else if( t == 4)
		{
			obj04.active = true;
		}
		// Equip index 0 to 3 picks the body texture for the current character; other values keep
		// the model's own texture.
		int iEquip = GMain.GetInstance().m_iSelEquip;
		if( c == 1 )
		{
			if( iEquip == 0)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_fresh") as Texture2D;
			}
			else if( iEquip == 1)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_fresh_Item_gloves") as Texture2D;
			}
			else if( iEquip == 2)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_fresh_Item_pants") as Texture2D;
			}
			else if( iEquip == 3)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_fresh_item") as Texture2D;
			}
		}
		else if( c == 2 )
		{
			if( iEquip == 0)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_Light") as Texture2D;
			}
			else if( iEquip == 1)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_light_item_gloves") as Texture2D;
			}
			else if( iEquip == 2)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_light_item_pants") as Texture2D;
			}
			else if( iEquip == 3)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_Light_item") as Texture2D;
			}
		}
		else if( c == 3)
		{
			if( iEquip == 0)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_red") as Texture2D;
			}
			else if( iEquip == 1)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_red_item_gloves") as Texture2D;
			}
			else if( iEquip == 2)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_red_item_pants") as Texture2D;
			}
			else if( iEquip == 3)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_red_item") as Texture2D;
			}
		}
		else if( c == 4)
		{
			if( iEquip == 0)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_lemon") as Texture2D;
			}
			else if( iEquip == 1)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_lemon-_Item_gloves") as Texture2D;
			}
			else if( iEquip == 2)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_lemon-_Item_pants") as Texture2D;
			}
			else if( iEquip == 3)
			{
				objSelvetro.renderer.material.mainTexture = Resources.Load("CharacterTexture/selvetro_lemon_item") as Texture2D;
			}
		}
		InitAnimation();
	}
	
	/// <summary>
	/// Cross-fades the spawned model to the "Take 001" clip over 0.2 s and sets looping.
	/// </summary>
	void InitAnimation()
	{
		GameObject ifGB = m_selectCharacterOBJ as GameObject;
		Animation anim = ifGB.animation;
		anim.CrossFade("Take 001", 0.2f);
		anim.animation.wrapMode = WrapMode.Loop;
	}
	
	/// <summary>
	/// Draws six result numbers right-aligned under an extra 2.7x scale, so x 190 lands at 513
	/// layout units and the first row at about 146; rows step down by 25 or 17 scaled units. Each
	/// label is drawn twice at the same rect.
	/// </summary>
	void ShowResultScore()
	{
		float x = 190;

		GUI.matrix = m_UIMat * Matrix4x4.Scale( new Vector3( 2.7f, 2.7f, 1 ));
		float fy = 54;
		GUI.Label(new Rect(x, fy, 100, 20), m_iScore.ToString(), m_FontStyle);
		GUI.Label(new Rect(x, fy, 100, 20), m_iScore.ToString(), m_FontStyle);
		fy += 25;
		
		int iAdd = GMain.GetInstance().m_iAddPoint;
		// Ad-view points that arrive after Start are added to the total on each GUI pass, so the
		// shown total updates live; the string reads like "1250( +50)".
		GMain.GetInstance().m_iPoint += GMain.GetInstance().m_iAdViewPoint;
		GMain.GetInstance().m_iAdViewPoint = 0;
		m_iPoint = GMain.GetInstance().m_iPoint;
		string str = m_iPoint.ToString() + "( +" + iAdd + ")";
		
		GUI.Label(new Rect(x, fy, 100, 20), str, m_FontStyle);
		GUI.Label(new Rect(x, fy, 100, 20), str, m_FontStyle);
		fy += 25;
		GUI.Label(new Rect(x, fy, 100, 20), m_iHomeRun.ToString(), m_FontStyle);
		GUI.Label(new Rect(x, fy, 100, 20), m_iHomeRun.ToString(), m_FontStyle);
		fy += 17;
		GUI.Label(new Rect(x, fy, 100, 20), m_iCombo.ToString(), m_FontStyle);
		GUI.Label(new Rect(x, fy, 100, 20), m_iCombo.ToString(), m_FontStyle);
		fy += 25;
		GUI.Label(new Rect(x, fy, 100, 20), m_iSelvetroPointCard.ToString(), m_FontStyle);
		GUI.Label(new Rect(x, fy, 100, 20), m_iSelvetroPointCard.ToString(), m_FontStyle);
		fy += 17;
		GUI.Label(new Rect(x, fy, 100, 20), m_iSpecialBatCard.ToString(), m_FontStyle);
		GUI.Label(new Rect(x, fy, 100, 20), m_iSpecialBatCard.ToString(), m_FontStyle);
		// Restores layout scale before drawing the banner, whose rect is also its click area in
		// Update.
		GUI.matrix = m_UIMat;
		GUI.DrawTexture(m_rcBannerButton, m_texBannder);

	}
	
	/// <summary>
	/// A negative m_MyAccountID means no account, which starts the nickname flow with the notice;
	/// step 7 of UIEvent sets the notice flag again.
	/// </summary>
	void NetworkConnect()
	{
		if( GMain.GetInstance().m_MyAccountID < 0)
		{
			m_bIsFirstPlay = true;
			m_bShowNickNameNotice = true;
		}
		else
		{
			m_bIsFirstPlay = false;
		}
	}
	
	/// <summary>
	/// Records the SelvetroPoint scene type as the next scene in GMain, then loads it.
	/// </summary>
	void LoadSelvetroPointScene( )
	{
		GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_CASSPOINT);
		Application.LoadLevel("SelvetroPoint");
	}
}
