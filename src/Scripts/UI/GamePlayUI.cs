/*
 * Draws the in-game HUD with immediate-mode GUI and runs the pause menu, a volume settings popup
 * and an ad popup. Every rect is in a 960x640 layout that m_UIMat scales to the real screen, and
 * Update maps the mouse into the same space for hit tests. Pausing sets Time.timeScale to 0 and
 * resuming sets it back to 1. Menu buttons act only on a press and a release both inside the same
 * rect: the press sets a clicked flag, which OnGUI draws as a highlight. Other scripts push scores
 * and the out count through the setters, and OnGUI works out the point total and writes it back to
 * GMain.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GamePlayUI : MonoBehaviour {
	
	public Texture2D	m_PopupAd;
	public Texture2D	m_PopupAdYes;
	public Texture2D	m_PopupAdNo;
	private Rect		m_rcPopupAd;
	private Rect		m_rcPopupAdYes;
	private Rect		m_rcPopupAdNo;
	
	Texture2D			m_texTopInfo;
	Texture2D			m_texBall;
	Texture2D			m_texPause;
	Texture2D			m_texPauseON;
	
	Texture2D 			m_texBallTypeInfoFast;
	Texture2D 			m_texBallTypeInfoCurve;
	Texture2D 			m_texBallTypeInfoChange;
	Texture2D 			m_texBallTypeInfoSinker;
	Texture2D			m_texBallTypeInfoSlider;
	
	Texture2D			m_texPausePop;
	Texture2D			m_texResumeOn;
	Texture2D			m_texSettingOn;
	Texture2D			m_texExitOn;
	Texture2D			m_texSettingPop;
	Texture2D			m_texOKOn;
	Texture2D			m_texCancelOn;
	Texture2D			m_texGuage;

	Vector2				m_vScreen;
	Vector2				m_vScaleOffset;
	Matrix4x4			m_UIMat;
	
	private Rect		m_rcTopInfo;
	private Rect		m_rcPauseButton;
	private Rect		m_rcBall;
	private Rect		m_rcBallTypeInfo;
	private Rect		m_rcBallSpeedInfo;
	private Rect 		m_rcResume;
	private Rect 		m_rcSetting;
	private Rect 		m_rcExit;
	private Rect 		m_rcOK;
	private Rect 		m_rcCancel;
	private Rect 		m_rcFxSound;
	private Rect 		m_rcBGM;
	
	GUIStyle 			m_PauseBTStyle;
	GUIStyle 			m_GameInfoTextStyle;
	
	/// <summary>
	/// Number of balls used, kept in 0..10. OnGUI draws one ball icon for each ball left.
	/// </summary>
	private int 		m_iOutCount;
	private bool 		m_bShowBallInfo;
	private bool		m_bIsPuase;
	private bool		m_bResumeClicked;
	private bool		m_bSettingClicked;
	private bool		m_bExitClicked;
	private bool		m_bShowSettingPopup;
	private bool		m_bOkClicked;
	private bool		m_bCancelClicked;
	private bool		m_bFXSoundClicked;
	private bool		m_bBGMClicked;
	public bool         m_bShowAdPopup ;
	private bool        m_bAdYes;
	private bool        m_bAdNo;

	private int 		iBallType;
	private int 		m_iBallSpeed;
	private int 		m_iBest;
	private int 		m_iScore;
	private int 		m_iPoint;
	private int 		m_iHR;
	private int 		m_iMeter;
	private int         m_iAdPoint ;
	
	private PlaySound	sndPlay;
	private BallComponent1 ballCom;
	
	/// <summary>
	/// Volume levels in steps from 0 to 17. GMain stores each level as step / 17.
	/// </summary>
	private int 		m_iFXSound;
	private int 		m_iBGM;
	/// <summary>
	/// Layout x where the last slider step change happened. Dragging measures from this point.
	/// </summary>
	private float 		m_fBeforeXPos;
	/// <summary>
	/// Volumes saved when settings open, put back if Cancel is released.
	/// </summary>
	private float 		m_fBeforeFXVol;
	private float 		m_fBeforeBGMVol;
	private GameObject	m_BGMObject;
	
	void Start () {
		m_texTopInfo = (Texture2D)Resources.Load ("UI/PlayGame/gaming_top");
		m_texBall = (Texture2D)Resources.Load ("UI/PlayGame/gaming_ball");
		m_texPause = (Texture2D)Resources.Load ("UI/PlayGame/gaming_pause");
		m_texPauseON = (Texture2D)Resources.Load ("UI/PlayGame/gaming_pause_on");
		
		m_texBallTypeInfoFast		= (Texture2D)Resources.Load ("UI/PlayGame/gaming_kpm_fast");
		m_texBallTypeInfoCurve		= (Texture2D)Resources.Load ("UI/PlayGame/gaming_kpm_curve");
		m_texBallTypeInfoChange		= (Texture2D)Resources.Load ("UI/PlayGame/gaming_kpm_change");
		m_texBallTypeInfoSinker		= (Texture2D)Resources.Load ("UI/PlayGame/gaming_kpm_sinker");
		m_texBallTypeInfoSlider		= (Texture2D)Resources.Load ("UI/PlayGame/gaming_kpm_slider");
		
		m_texPausePop				= (Texture2D)Resources.Load ("UI/Pause/Pause_pop01");
		m_texResumeOn				= (Texture2D)Resources.Load ("UI/Pause/Resume_on");
		m_texSettingOn				= (Texture2D)Resources.Load ("UI/Pause/Setting_on");
		m_texExitOn					= (Texture2D)Resources.Load ("UI/Pause/Exit_on");
		m_texSettingPop				= (Texture2D)Resources.Load ("UI/Pause/Pause_pop02");
		m_texOKOn					= (Texture2D)Resources.Load ("UI/Pause/Ok_on");
		m_texCancelOn				= (Texture2D)Resources.Load ("UI/Pause/Cancel_on");
		m_texGuage					= (Texture2D)Resources.Load ("UI/Common/VolumUp");
		
		m_PauseBTStyle						= new GUIStyle();
		m_PauseBTStyle.normal.background	= m_texPause;
		m_PauseBTStyle.active.background	= m_texPauseON;
		
		m_GameInfoTextStyle				= new GUIStyle();
		m_GameInfoTextStyle.alignment	= TextAnchor.UpperRight;
		m_GameInfoTextStyle.normal.textColor= Color.white;
		m_GameInfoTextStyle.fontStyle		= FontStyle.BoldAndItalic;
		
		m_vScreen.x		= Screen.width;
		m_vScreen.y		= Screen.height;
		
		// For example, a 1920x1280 screen gives a scale of 2.0 on both axes.
		m_vScaleOffset.x	= Screen.width / 960.0f;
		m_vScaleOffset.y	= Screen.height / 640.0f;

		m_UIMat			= Matrix4x4.Scale(new Vector3(m_vScaleOffset.x, m_vScaleOffset.y, 1));
		
		m_rcTopInfo		= new Rect(15, 10, 930, 84);
		m_rcPauseButton	= new Rect(890, 576, 62, 57);
		
		m_rcBall		= new Rect(653, 40, 29, 30);
		m_rcBallTypeInfo= new Rect(340, 575, 260, 72);
		
		m_rcBallSpeedInfo = new Rect(189, 267, 50, 50);
		
		m_rcResume		= new Rect(303, 205, 360, 100);
		m_rcSetting		= new Rect(303, 270, 360, 100);
		m_rcExit		= new Rect(303, 335, 360, 100);
		
		m_rcOK			= new Rect(240, 340, 240, 103);
		m_rcCancel		= new Rect(490, 340, 240, 103);
		
		m_rcFxSound		= new Rect(383, 223, 362, 65);
		m_rcBGM			= new Rect(383, 290, 362, 65);
		
		// popup ad
		m_rcPopupAd		= new Rect(200, 85, 561, 331);
		// The Yes and No rects are offsets from the popup corner. Yes lands at (315, 263) and No
		// at (487, 263).
		m_rcPopupAdYes	= new Rect(m_rcPopupAd.x + 115, m_rcPopupAd.y + 178, 170, 64);
		m_rcPopupAdNo	= new Rect(m_rcPopupAd.x + 287, m_rcPopupAd.y + 178, 170, 64);
		
		
		m_iOutCount			= 0;
		m_bShowBallInfo		= false;
		
		m_bIsPuase			= false;
		m_bResumeClicked	= false;
		m_bSettingClicked	= false;
		m_bExitClicked		= false;
		m_bShowSettingPopup	= false;
		m_bOkClicked		= false;
		m_bCancelClicked	= false;
		m_bFXSoundClicked	= false;
		m_bBGMClicked		= false;
		m_bShowAdPopup  	= false;
		
		m_iBallSpeed		= 0;
		
		m_iAdPoint          = 0;
		
		if (GMain.GetInstance() != null){
			m_iBest = GMain.GetInstance().m_iBestScore;
		}
		m_iScore			= 0;
		m_iHR				= 0;
		m_iMeter				= 0;
		
		m_iPoint			= 0;
		
		// Turns the stored fraction into a step count. For example, 0.5 * 17 = 8.5, which
		// truncates to 8.
		m_iFXSound			= (int)(GMain.GetInstance().m_fFXSoundVOl * 17.0f);
		m_iBGM				= (int)(GMain.GetInstance().m_fBGMVol * 17.0f);
		m_fBeforeXPos = 0.0f;	

		GMain.SetNowSceneType(GMain.SCENE_TYPE.SCENE_PLAYGAME);

		sndPlay = Camera.main.GetComponent< PlaySound >();
		m_BGMObject	= GameObject.Find("Sound BGM");
		// The BGM object is optional. Later volume changes to it are skipped when it is missing.
		if (m_BGMObject != null){
			m_BGMObject.audio.Stop();
		}
		
		// AddOutCount uses this component when the out count reaches 10.
		ballCom = GameObject.Find ("Ball01").GetComponent<BallComponent1>();
	}
	/// <summary>
	/// Maps a pitch name to the index that OnGUI's switch uses. An unknown string leaves the
	/// previous index in place.
	/// </summary>
	public void SetBallType(string strInputBallType){
		
		if(strInputBallType == "FAST"){
			iBallType = 0;	
		}
		if(strInputBallType == "CURVE"){
			iBallType = 1;	
		}
		if(strInputBallType == "CHANGEUP"){
			iBallType = 2;	
		}
		if(strInputBallType == "SLIDER"){
			iBallType = 3;	
		}
		if(strInputBallType == "SINKER"){
			iBallType = 4;	
		}
	}
	public void SetBallSpeed(int iSpeed){
		m_iBallSpeed = iSpeed;	
	}
	/// <summary>
	/// Runs in place of the normal input handling while the ad popup is up. It holds time at 0 on
	/// every frame. Hover sets the Yes/No flags, which OnGUI draws as highlights. A click on either
	/// button closes the popup and restores time, and Yes also shows the ad. The flags are cleared
	/// after any click.
	/// </summary>
	void UpdateShowAdPopup()
	{
		Time.timeScale	= 0;
  	
        // Mouse coordinates start at the bottom-left in pixels, but the layout starts at the
        // top-left. So x and y are divided by the scale and y is flipped. On a 1920x1280 screen,
        // (630, 500) maps to (315, 390).
        Vector2	vMousePos	= new Vector2(Input.mousePosition.x / m_vScaleOffset .x, 640 - (Input.mousePosition.y / m_vScaleOffset.y)) ;

       	m_bAdYes	= m_rcPopupAdYes.Contains( vMousePos ) ;
       	m_bAdNo	    = m_rcPopupAdNo.Contains( vMousePos ) ;

        if ( Input.GetMouseButtonDown( 0 ) ) {
        	if ( m_bAdNo ) {
				m_bShowAdPopup 	= false ;
               	Time.timeScale = 1 ;
            }
            
        	if ( m_bAdYes ) {
				m_bShowAdPopup 	= false ;
               	Time.timeScale = 1 ;
                GMain.GetInstance().m_Ad.Show(true) ;
            }

			m_bAdNo		= false ;
			m_bAdYes	= false ;
        }
	}

    void Update () {
    	if ( m_bShowAdPopup )
    	{
    		UpdateShowAdPopup() ;
            return ;
        }

		Vector2	vMousePos		= new Vector2(Input.mousePosition.x / m_vScaleOffset .x, 640 - (Input.mousePosition.y / m_vScaleOffset.y)) ;
		
		// A press only arms a button or sets a slider. The settings popup comes first, so it
		// blocks the pause-menu buttons drawn under it.
		if(Input.GetMouseButtonDown(0)){
	
			if(m_bShowSettingPopup){
				if(m_rcFxSound.Contains(vMousePos)){
					m_bFXSoundClicked	= true;
					m_fBeforeXPos		= vMousePos.x;
					// Each slider step is 19 layout pixels wide. A click at x 500 gives (500 -
					// 383) / 19 = 6.15, so level 6, which is saved right away as 6/17.
					float fTempNum		= (vMousePos.x - m_rcFxSound.x) / 19.0f;
					m_iFXSound			= (int)fTempNum;
					
					if(m_iFXSound > 17){
						m_iFXSound = 17;	
					}
					else if(m_iFXSound < 0){
						m_iFXSound = 0;	
					}
					
					GMain.GetInstance().m_fFXSoundVOl		= m_iFXSound / 17.0f;
				}
				else if(m_rcBGM.Contains(vMousePos)){
					m_bBGMClicked		= true;
					m_fBeforeXPos		= vMousePos.x;
					float fTempNum		= (vMousePos.x - m_rcBGM.x) / 19.0f;
					m_iBGM				= (int)fTempNum;
					
					if(m_iBGM > 17){
						m_iBGM = 17;	
					}
					else if(m_iBGM < 0){
						m_iBGM = 0;	
					}
					
					// BGM changes go to the audio source right away so they can be heard. GMain is
					// updated only when the source exists.
					if (m_BGMObject != null){
						m_BGMObject.audio.volume = m_iBGM / 17.0f;
						GMain.GetInstance().m_fBGMVol = m_BGMObject.audio.volume;
					}
				}
				else if(m_rcOK.Contains(vMousePos)){
					m_bOkClicked = true;
				}
				else if(m_rcCancel.Contains(vMousePos)){
					m_bCancelClicked = true;
				}
			}
			else if(m_bIsPuase){
				if(m_rcResume.Contains(vMousePos)){
					m_bResumeClicked	= true;
				}
				else if(m_rcSetting.Contains(vMousePos)){
					m_bSettingClicked	= true;
				}
				else if(m_rcExit.Contains(vMousePos)){
					m_bExitClicked		= true;
				}
			}
		}
		
		// A release fires an action only if its own flag was set by a press and the pointer is
		// still inside the same rect.
		if(Input.GetMouseButtonUp(0)){
			
			if(m_bShowSettingPopup){
				if(m_bFXSoundClicked && m_rcFxSound.Contains(vMousePos)){
					m_fBeforeXPos		= vMousePos.x;
					float fTempNum		= (vMousePos.x - m_rcFxSound.x) / 19.0f;
					m_iFXSound			= (int)fTempNum;
					
					if(m_iFXSound > 17){
						m_iFXSound = 17;	
					}
					else if(m_iFXSound < 0){
						m_iFXSound = 0;	
					}
				}
				else if(m_bBGMClicked && m_rcBGM.Contains(vMousePos)){
					m_fBeforeXPos		= vMousePos.x;
					float fTempNum		= (vMousePos.x - m_rcBGM.x) / 19.0f;
					m_iBGM				= (int)fTempNum;
					
					if(m_iBGM > 17){
						m_iBGM = 17;	
					}
					else if(m_iBGM < 0){
						m_iBGM = 0;	
					}
				}
				else if(m_bOkClicked && m_rcOK.Contains(vMousePos)){
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);	
					m_bShowSettingPopup	= false;
					m_bOkClicked = true;
					GMain.GetInstance().m_fFXSoundVOl		= m_iFXSound / 17.0f;
					if (m_BGMObject != null){
						m_BGMObject.audio.volume = m_iBGM / 17.0f;
						GMain.GetInstance().m_fBGMVol = m_BGMObject.audio.volume;
					}
				}
				else if(m_bCancelClicked && m_rcCancel.Contains(vMousePos)){
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);	
					GMain.GetInstance().m_fFXSoundVOl	= m_fBeforeFXVol;
					GMain.GetInstance().m_fBGMVol		= m_fBeforeBGMVol;
					if (m_BGMObject != null){
						m_BGMObject.audio.volume = m_fBeforeBGMVol;
					}
					m_bIsPuase			= false;
					m_bShowSettingPopup	= false;
					Time.timeScale = 1;
				}
				// The flags are cleared on every release, so a press that ends outside its rect
				// does nothing and loses its highlight.
				m_bFXSoundClicked	= false;
				m_bBGMClicked		= false;
				m_bOkClicked		= false;
				m_bCancelClicked	= false;
			}
			else if(m_bIsPuase){
				if(m_bResumeClicked && m_rcResume.Contains(vMousePos)){
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
					m_bIsPuase = false;
					Time.timeScale = 1;
				}
				else if(m_bSettingClicked && m_rcSetting.Contains(vMousePos)){
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
					m_bShowSettingPopup	= true;
					m_fBeforeFXVol		= GMain.GetInstance().m_fFXSoundVOl;
					m_fBeforeBGMVol		= GMain.GetInstance().m_fBGMVol;
					m_iFXSound			= (int)(GMain.GetInstance().m_fFXSoundVOl * 17.0f);
					m_iBGM				= (int)(GMain.GetInstance().m_fBGMVol * 17.0f);
				}
				else if(m_bExitClicked && m_rcExit.Contains(vMousePos)){
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);	
					Invoke ("GotoMainMenu", 0.2f);
					Time.timeScale = 1;
				}
				m_bResumeClicked	= false;
				m_bSettingClicked	= false;
				m_bExitClicked		= false;
			}
		}
		
		// While the button is held, each 13 layout pixels of movement from the last step point
		// change the level by one, and the step point moves with it. With the step point at 500
		// and the mouse at 486, the offset is 14, so the level drops by one. Dragging only changes
		// the step counts. GMain gets the new values when OK is released.
		if(Input.GetMouseButton(0)){
			if(m_bShowSettingPopup){
				float fMouseOffset 	= m_fBeforeXPos - vMousePos.x;
				
				if(m_bFXSoundClicked){
					if(fMouseOffset > 13.0f){
						--m_iFXSound;
						m_fBeforeXPos = vMousePos.x;
						if(m_iFXSound < 0){
							m_iFXSound = 0;	
						}
					}
					else if( fMouseOffset < -13.0f){
						++m_iFXSound;
						m_fBeforeXPos = vMousePos.x;
						if(m_iFXSound > 17){
							m_iFXSound = 17;
						}
					}
					
				}
				else if(m_bBGMClicked){
												
					if(fMouseOffset > 13.0f){
						--m_iBGM;
						m_fBeforeXPos = vMousePos.x;
						if(m_iBGM < 0){
							m_iBGM = 0;
						}
					}
					else if( fMouseOffset < -13.0f){
						++m_iBGM;
						m_fBeforeXPos = vMousePos.x;
						if(m_iBGM > 17){
							m_iBGM = 17;
						}
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Sets the UI matrix first so that every rect below is placed in the 960x640 layout.
	/// </summary>
	void OnGUI () {
		
		GUI.matrix = m_UIMat;
		
		GUI.DrawTexture(m_rcTopInfo, m_texTopInfo);
		
		// The pause button toggles pause. Leaving pause this way also closes the settings popup.
		if(GUI.Button(m_rcPauseButton, string.Empty, m_PauseBTStyle)){
			sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
			
			m_bIsPuase = !m_bIsPuase;
			if(m_bIsPuase){
				Time.timeScale = 0;
			}
			else{
				Time.timeScale = 1;
				m_bShowSettingPopup = false;
			}
		}
		
		if(m_bIsPuase){
			// Centers the 812x500 panel. Its top-left is at (480 - 406, 320 - 250) = (74, 70).
			GUI.DrawTexture(new Rect(960 / 2 - 406,  640 / 2 - 250, 812, 500), m_texPausePop);
			
			if(m_bResumeClicked){
				GUI.DrawTexture(m_rcResume, m_texResumeOn);
			}
			if(m_bSettingClicked){
				GUI.DrawTexture(m_rcSetting, m_texSettingOn);
			}
			if(m_bExitClicked){
				GUI.DrawTexture(m_rcExit, m_texExitOn);
			}
			
			if(m_bShowSettingPopup){
				GUI.DrawTexture(new Rect(960 / 2 - 406,  640 / 2 - 250, 812, 500), m_texSettingPop);
				
				if(m_bOkClicked){
					GUI.DrawTexture(m_rcOK, m_texOKOn);
				}
				if(m_bCancelClicked){
					GUI.DrawTexture(m_rcCancel, m_texCancelOn);	
				}
				
				// Draws one gauge image per step, 19 px apart. Each image is 39 px wide, so they
				// overlap.
				for(int i=0;i<m_iFXSound;i++){
					GUI.DrawTexture(new Rect(m_rcFxSound.x+(i*19), m_rcFxSound.y, 39, 65), m_texGuage);
				}
				for(int i=0;i<m_iBGM;i++){
					GUI.DrawTexture(new Rect(m_rcBGM.x+(i*19), m_rcBGM.y, 39, 65), m_texGuage);
				}
			}
		}
		
		if(m_bShowAdPopup){
			GUI.DrawTexture(m_rcPopupAd, m_PopupAd);
			
			if(m_bAdYes){
				GUI.DrawTexture(m_rcPopupAdYes, m_PopupAdYes) ;
			}
			if(m_bAdNo){
				GUI.DrawTexture(m_rcPopupAdNo, m_PopupAdNo) ;
			}
		}
		
		Rect rcBall	= m_rcBall;
		// Draws 10 minus the out count ball icons, 27 px apart, from x 653. With 3 outs it draws 7
		// icons.
		for(int i = m_iOutCount; i < 10; ++i){
			GUI.DrawTexture(rcBall, m_texBall);
			rcBall.x	+= 27;
		}
		
		if(m_bShowBallInfo){
			// Uses the index set by SetBallType. Slider is 3 and sinker is 4.
			switch(iBallType){
				case 0:
					GUI.DrawTexture(m_rcBallTypeInfo, m_texBallTypeInfoFast);
					break;
				case 1:
					GUI.DrawTexture(m_rcBallTypeInfo, m_texBallTypeInfoCurve);
					break;
				case 2:
					GUI.DrawTexture(m_rcBallTypeInfo, m_texBallTypeInfoChange);
					break;
				case 3:
					GUI.DrawTexture(m_rcBallTypeInfo, m_texBallTypeInfoSlider);
					break;
				case 4:
					GUI.DrawTexture(m_rcBallTypeInfo, m_texBallTypeInfoSinker);
					break;
			}
			// Scales the text by 2.2 on top of the UI matrix, so label rects are in units 2.2
			// times larger. The speed rect at (189, 267) lands near (416, 587) in the layout.
			GUI.matrix = m_UIMat * Matrix4x4.Scale(new Vector3(2.2f, 2.2f, 1));
			GUI.Label(m_rcBallSpeedInfo, m_iBallSpeed.ToString(), m_GameInfoTextStyle);
		}
		
		GUI.matrix = m_UIMat * Matrix4x4.Scale(new Vector3(2.2f, 2.2f, 1)) ;
		GUI.Label(new Rect(-18, 15, 100, 50), m_iBest.ToString(), m_GameInfoTextStyle);
		GUI.Label(new Rect(67, 15, 100, 50), m_iScore.ToString(), m_GameInfoTextStyle);
		GUI.Label(new Rect(125, 15, 100, 50), m_iHR.ToString(), m_GameInfoTextStyle);
		GUI.Label(new Rect(167, 15, 100, 50), m_iMeter.ToString(), m_GameInfoTextStyle);
		
		// Adds the ad points that GMain has collected, then zeroes GMain's counter so each award
		// is counted once.
		m_iAdPoint			+= GMain.GetInstance().m_iAdViewPoint ;
		GMain.GetInstance().m_iAdViewPoint	= 0 ;
		
		// Points are at least 1 from the score, plus the ad points. A score of 2600 gives 3, and
		// with 2 ad points the total is 5. A score of 400 rounds to 0 and is raised to 1.
		m_iPoint			= Mathf.Max( 1, Mathf.RoundToInt(m_iScore / 1000.0f)) + m_iAdPoint ;	
		
		// Written back on every OnGUI call, so GMain always has the latest total.
		GMain.GetInstance().m_iAddPoint = m_iPoint;
		
		GUI.Label(new Rect(278, 5, 100, 50), m_iPoint.ToString(), m_GameInfoTextStyle);
		
		// Restores the plain UI matrix after the scaled labels.
		GUI.matrix = m_UIMat;
	}
	
	void ResultSceneLoad () {
		Application.LoadLevel("Result");
	}
	
	/// <summary>
	/// Called by name through Invoke from the exit button.
	/// </summary>
	void GotoMainMenu () {
		m_bIsPuase = false;
		GMain.GetInstance().m_NetworkScene = GMain.SCENE_TYPE.SCENE_MAINMENU;
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// When the app is sent to the background, the pause menu opens and time freezes. Coming back
	/// does not unpause.
	/// </summary>
	void OnApplicationPause (bool pause) {
		if (pause) {
			m_bIsPuase = true;
			Time.timeScale = 0;
		}
	}
	
	//this is function that calls ball out count add.
	public void AddOutCount() {
		// Stops at 10. Every call made at the cap calls BatterFinish again.
		m_iOutCount++;
		if(m_iOutCount >= 10){
			m_iOutCount = 10;
			ballCom.BatterFinish();
		}
	}
	
	//this is function that calls ball out count delete.
	public void DelOutCount() {
		// Stops at 0, so extra calls cannot give more than 10 ball icons.
		m_iOutCount--;
		if(m_iOutCount <= 0){
			m_iOutCount = 0;	
		}
	}
	
	public void ShowBallInfo(bool bShow){
		// Turns the pitch-type image and speed label in OnGUI on or off.
		m_bShowBallInfo = bShow;
	}
	
	public void SetBest(int iNum){
		m_iBest = iNum;
	}
	
	public void SetScore(int iNum){
		m_iScore = iNum;
	}
	
	public void SetHR(int iNum){
		m_iHR = iNum;
	}
	
	public void SetMeter(int iNum){
		m_iMeter = iNum;
	}
	
} 
