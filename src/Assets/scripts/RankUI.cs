/*
 * Shows a ranking screen built on Unity's immediate-mode GUI. Start loads textures, fills a
 * ten-row list with placeholder entries and starts the RecieveRanking coroutine, which overwrites
 * the list and the player's own row from the server's comma-separated reply. Until UIEvent
 * finishes its slide-in animation of the top menu, Update ignores input and OnGUI hides the list.
 * After that, Update turns mouse presses into the back button, list drags and scroll-thumb drags,
 * or into the network popup's buttons, and OnGUI calls ShowRankList to draw rows offset by the
 * shared m_fSrollPos. All layout uses a 960 by 640 design space scaled to the real screen through
 * m_UIMat.
 */
using UnityEngine;
using System.Collections;
using BrateBex;
using BrateBex.Ranking.Prilevik.CommGame2Prilevik;

public class RankUI : MonoBehaviour {

	private UserRankingInfo[] userRankingInfos;
	
	//텍스쳐 선언//
	public Texture2D		m_texBackground;
	private Texture2D		m_texTopMenu;
	private Texture2D		m_texBackButtonOn;
	private Texture2D		m_texFaceBoockButtonOn;
	private Texture2D		m_texListBar;
	public Texture2D		m_texUserRankBG;
	private Texture2D		m_texScrollBG;
	private Texture2D		m_texScroll;
	private Texture2D[]		m_texWhiteNumber;
	private Texture2D[]		m_texYellowNumber;
	private Texture2D[]		m_texCharIMG;
	private Texture2D[]		m_texTopNumber;
	
	private Texture2D		m_tex3GNetworkPopup;
	private Texture2D		m_tex3GNetworkConnecting;
	private Texture2D		m_tex3GNetworkFailed;
	
	private Texture2D		m_texCancelOn;
	private Texture2D		m_texYesOn;
	private Texture2D		m_texNoOn;
	private Texture2D		m_texRetryOn;
	//텍스쳐 선언//
	
	private Vector2			m_vScreen;
	private Vector2			m_vScaleOffset;
	private Matrix4x4		m_UIMat;
	
	private GUIStyle		m_FontStyle;
	
	private bool			m_bBackBTClicked;
	private bool			m_bFacebookClicked;
	private bool			m_bShowRank;
	private bool			m_bScollDrag;
	
	private bool			m_bShowNetworkPopup;
	private bool			m_bShow3GNetwork;
	private bool			m_bShow3GNetworkConnecting;
	private bool			m_bShow3GNetworkFailed;
	private bool			m_bLeftBTClicked;
	private bool			m_bRightBTClicked;
	private bool			m_bCenterBTClicked;
	
	private Rect			m_rcBackBT;
	private Rect			m_rcFaceBook;
	private Rect			m_rcScroll;
	private Rect			m_rcDrag;
	private Rect			m_rcNetwork;
	private Rect			m_rcLeftButton;
	private Rect			m_rcRightButton;
	private Rect			m_rcCenterButton;
	
	private bool			m_bIsScollBarDrag;
	
	private int				m_iEventIndex;
	private float			m_fTopMenuWantPos;
	private float			m_fTopMenuPos;
	private float			m_fLastTime;
	private float			m_fSrollPos;
	private float			m_fBeforeYPos;
	
	private int				m_iUserRank;
	
	/// <summary>
	/// One ranking row: an index into the four character circles in m_texCharIMG, a display name,
	/// and a score shown rounded with no decimals.
	/// </summary>
	struct RankInfo
	{
		public int iCharType;
		public string strNickName;
		public float fPoint;
		
		public void Init(int _iCharType, string _strNickName, float _fPoint)
		{
			iCharType = _iCharType;
			strNickName = _strNickName;
			fPoint = _fPoint;
		}
	}
	
	private uint m_GetInfoOK = 100;
	
	/// <summary>
	/// Ten rows where index ii holds rank ii + 1; ShowRankList always draws all ten, so
	/// RecieveRanking blanks any the reply leaves unfilled.
	/// </summary>
	private RankInfo[]		m_RankList;
	private RankInfo 		m_UserInfo;
	
	private PlaySound		sndPlay;
	
	private int				m_iMyRank;
	
	private bool			m_bIsShowFacebook;
	
	private bool			m_ConnectFail;
	
	private FacebookPlugin  m_androidFacebookPlugin;
	
	void Start() {
		GMain.GetInstance();// 강제 초기화 호출

		//텍스쳐 불러오기//
		m_texTopMenu				= (Texture2D)Resources.Load("UI/Rank/rank_topF");
		m_texBackButtonOn			= (Texture2D)Resources.Load("UI/Common/Character_backOn");
		m_texFaceBoockButtonOn		= (Texture2D)Resources.Load("UI/Common/Reselt_facebook_bn");
		m_texListBar				= (Texture2D)Resources.Load("UI/Rank/rank_listBar");
		m_texUserRankBG				= (Texture2D)Resources.Load("UI/Rank/rank_userRank");
		m_texScrollBG				= (Texture2D)Resources.Load("UI/Common/scroll_bg");
		m_texScroll					= (Texture2D)Resources.Load("UI/Common/scroll");
		
		m_texWhiteNumber			= new Texture2D[10];
		m_texYellowNumber			= new Texture2D[10];
		
		for(int ii = 0; ii < 10; ++ii)
		{
			m_texWhiteNumber[ii] = (Texture2D)Resources.Load("UI/Rank/rank_num" + ii);
			
			m_texYellowNumber[ii] = (Texture2D)Resources.Load("UI/Rank/rank_num" + ii + "Y");
		}
		
		m_texCharIMG				= new Texture2D[4];
		m_texCharIMG[0]				= (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_frash");
		m_texCharIMG[1]				= (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_light");
		m_texCharIMG[2]				= (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_red");
		m_texCharIMG[3]				= (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_lemon");
		
		m_texTopNumber				= new Texture2D[3];
		m_texTopNumber[0]			= (Texture2D)Resources.Load("UI/Rank/rank_1st");
		m_texTopNumber[1]			= (Texture2D)Resources.Load("UI/Rank/rank_2nd");
		m_texTopNumber[2]			= (Texture2D)Resources.Load("UI/Rank/rank_3rd");
		
		m_tex3GNetworkPopup			= (Texture2D)Resources.Load("UI/Common/rankpop01");
		m_tex3GNetworkConnecting	= (Texture2D)Resources.Load("UI/Common/rankpop02");
		m_tex3GNetworkFailed		= (Texture2D)Resources.Load("UI/Common/rankpop03");
		
		m_texCancelOn				= (Texture2D)Resources.Load("UI/Pause/Cancel_on");
		m_texYesOn					= (Texture2D)Resources.Load("UI/Result/yes_on");
		m_texNoOn					= (Texture2D)Resources.Load("UI/Common/no_on");
		m_texRetryOn				= (Texture2D)Resources.Load("UI/Common/retry_on");
		//텍스쳐 불러오기//
		m_bBackBTClicked			= false;
		m_bFacebookClicked			= false;
		m_bShowRank					= false;
		m_bScollDrag				= false;
		
		m_rcBackBT					= new Rect(0 , 0, 260, 130);
		m_rcFaceBook				= new Rect(740, 0, 220, 120);
		m_rcScroll					= new Rect(922, 185, 34, 238);
		m_rcDrag					= new Rect(320, 185, 590, 450);
		m_rcNetwork					= new Rect(145, 90, 670, 460);
		m_rcLeftButton				= new Rect(275, 335, 200, 100);
		m_rcRightButton				= new Rect(482, 335, 200, 100);
		m_rcCenterButton			= new Rect(400, 332, 170, 70);
		m_iEventIndex				= 0;
		m_fTopMenuWantPos			= -8;
		m_fTopMenuPos				= -148;	
		m_fLastTime					= 0;
		
		m_fSrollPos					= 0;
		m_fBeforeYPos				= 0;
		
		// Any value above 10 makes ShowRankList draw the player as an extra eleventh row, so this
		// start value keeps that layout until the server reply sets the real rank.
		m_iUserRank					= 9999999;
		
		// These placeholder rows stay on screen until RecieveRanking parses a non-empty reply; an
		// empty reply leaves them in place.
		m_RankList					= new RankInfo[10];
		
		//테스트용 하드코딩 시작//
		m_RankList[0].Init(3, "Crystal", 5);
		m_RankList[1].Init(0, "asdflkjidk34", 5);
		m_RankList[2].Init(2, "casspoint12345", 4);
		m_RankList[3].Init(3, "akfijtm39", 4);
		m_RankList[4].Init(1, "123ghjol", 4);
		m_RankList[5].Init(3, "Crystal2", 4);
		m_RankList[6].Init(0, "ABC", 3);
		m_RankList[7].Init(0, "dsfasfsdf", 3);
		m_RankList[8].Init(0, "2qegdg", 3);
		m_RankList[9].Init(0, "54685kjh", 2);
		
		m_UserInfo.Init(3, "MyRedCube", 10);
		
		//테스트용 하드코딩 끝//
		
		StartCoroutine(RecieveRanking());//서버통신//

		m_vScreen.x = Screen.width;
		m_vScreen.y = Screen.height;
		
		// Factors from the 960 by 640 design space to the real screen; on 1920 by 1280 both are 2,
		// so a design rect at x 740 lands at pixel 1480. Update divides by the same factors to map
		// the mouse back.
		m_vScaleOffset.x = Screen.width / 960f;
		m_vScaleOffset.y = Screen.height / 640f;
		
		m_UIMat = Matrix4x4.Scale(new Vector3(m_vScaleOffset.x, m_vScaleOffset.y, 1));
		
		m_FontStyle				= new GUIStyle();
		m_FontStyle.alignment	= TextAnchor.UpperCenter;
		m_FontStyle.normal.textColor = Color.white;
		
		GMain.SetNowSceneType(GMain.SCENE_TYPE.SCENE_RANK); //씬 타입 바꾸기//
		
		//UI사운드 재생//
		if( Application.isPlaying ) {
			// sndPlay is only set inside this branch, and Update calls it when the back button is
			// released.
			Camera.mainCamera.gameObject.AddComponent("PlaySound");
			sndPlay = (PlaySound)Camera.main.GetComponent("PlaySound");
			sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_TOPMENU);
		}
		
		m_bShowNetworkPopup		= false;
		m_bShow3GNetwork		= false;
		
		Camera.mainCamera.orthographicSize = 1.5f;
	}
	
	void Update() {
		// While UIEvent is still animating it returns true and all input is skipped for that
		// frame.
		if ( !UIEvent() ) {
			// Converts the mouse into design units with y flipped, because Input measures from the
			// bottom-left while GUI rects measure from the top-left; on a 1920 by 1280 screen a
			// pointer at (960, 1280) becomes (480, 0).
			Vector2 mouse = new Vector2(Input.mousePosition.x / m_vScaleOffset.x, 640 - Input.mousePosition.y / m_vScaleOffset.y);
	
			if(!m_bShowNetworkPopup)
			{		
				// A press only records where it started: the back action waits for a release
				// inside the same rect, and presses on the list or the thumb start a drag.
				if(Input.GetMouseButtonDown(0))
				{
					if(m_rcBackBT.Contains(mouse))
					{
						m_bBackBTClicked = true;
					}else if(m_rcFaceBook.Contains(mouse))
					{
						m_bFacebookClicked = true;
					}
					else if(m_rcDrag.Contains(mouse))
					{
						m_bScollDrag = true;
						m_fBeforeYPos = mouse.y;
					}
					else if(m_rcScroll.Contains(mouse))
					{
						m_bIsScollBarDrag = true;
						m_bScollDrag = true;
						m_fBeforeYPos = mouse.y;
					}					
				}
			
			
				// Release ends every press and drag wherever it lands; the back action is
				// scheduled through Invoke, so the scene changes 0.2 seconds after the sound
				// starts.
				if(Input.GetMouseButtonUp(0))
				{
					if(m_bBackBTClicked && m_rcBackBT.Contains(mouse))
					{
						sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);
						Invoke("BackButtonClick", 0.2f);
					}
		
					m_bBackBTClicked = false;
					m_bFacebookClicked = false;
					m_bScollDrag = false;
					m_bIsScollBarDrag = false;
				}
				
				// Dragging the list moves the thumb against the pointer (drag up, thumb down, rows
				// up), while dragging the thumb moves it with the pointer. The thumb's y is kept
				// between 185 and 390, and m_fSrollPos is its share of that 205-unit track: y
				// 287.5 gives 0.5, which ShowRankList turns into a 92.5-unit upward shift of the
				// rows.
				if(m_bScollDrag && Input.GetMouseButton(0))
				{
					if(!m_bIsScollBarDrag)
					{
						m_rcScroll.y -= mouse.y - m_fBeforeYPos;
					}else
					{
						m_rcScroll.y += mouse.y - m_fBeforeYPos;
					}
					
					m_fBeforeYPos = mouse.y;
					
					// Computed before clamping, so the clamps below overwrite it whenever the
					// thumb leaves the track.
					m_fSrollPos = (m_rcScroll.y - 185) / 205;
					
					if(m_rcScroll.y < 185)
					{
						m_rcScroll.y = 185;
						m_fSrollPos = 0;
					}else if(m_rcScroll.y >= 390)
					{
						m_rcScroll.y = 390;
						
						// At the bottom the list shifts 185 units when the player is in the top
						// ten, but 1.4 × 185 = 259 units otherwise, which brings the eleventh row
						// at y 814 up to 555.
						if(m_iUserRank < 11)
						{
							m_fSrollPos = 1;
						}else
						{
							m_fSrollPos = 1.4f;
						}
					}
					
				}	
			}else { //3G 팝업처리 추가//
			
				// In popup mode the list ignores input and presses go to the active popup stage,
				// tested in the order prompt, connecting, failed; the prompt and failed stages
				// share the left and right button rects.
				if(Input.GetMouseButtonDown(0))
				{
					if(m_bShow3GNetwork)
					{
						if(m_rcLeftButton.Contains(mouse))
						{
							m_bLeftBTClicked = true;
						}else if(m_rcRightButton.Contains(mouse))
						{
							m_bRightBTClicked = true;
						}
					}else if(m_bShow3GNetworkConnecting)
					{
						if(m_rcCenterButton.Contains(mouse))
						{
							m_bCenterBTClicked = true;
						}
					}else if(m_bShow3GNetworkFailed)
					{
						if(m_rcLeftButton.Contains(mouse))
						{
							m_bLeftBTClicked = true;
						}else if(m_rcRightButton.Contains(mouse))
						{
							m_bRightBTClicked = true;
						}
					}
				}
				
				// A popup button acts only if pressed and released inside the same rect. In the
				// prompt, left moves to the connecting stage and invokes NetworkConnect after 0.1
				// seconds, right closes the popup; in the connecting stage the center button
				// closes it; in the failed stage left retries the same way, right closes it and
				// leaves for the main menu after 0.2 seconds.
				if(Input.GetMouseButtonUp(0))
				{
					if(m_bShow3GNetwork)
					{
						if(m_bLeftBTClicked && m_rcLeftButton.Contains(mouse))
						{
							m_bShow3GNetwork = false;
							m_bShow3GNetworkConnecting = true;
							
							//픽스 사항 : 강제로 0.1초 후에 네트워크 연결//
							Invoke("NetworkConnect", 0.1f);
							//픽스 사항 : 강제로 0.1초 후에 네트워크 연결//
						}else if(m_bRightBTClicked && m_rcRightButton.Contains(mouse))
						{
							m_bShowNetworkPopup	= false;
							m_bShow3GNetwork	= false;
						}
					}else if(m_bShow3GNetworkConnecting)
					{
						if(m_bCenterBTClicked && m_rcCenterButton.Contains(mouse))
						{
							m_bShowNetworkPopup			= false;
							m_bShow3GNetworkConnecting	= false;
						}
					}else if(m_bShow3GNetworkFailed)
					{
						if(m_bLeftBTClicked && m_rcLeftButton.Contains(mouse))
						{
							// m_bShow3GNetworkFailed stays set here, but the connecting stage is
							// tested first in both branches above, so it takes precedence.
							m_bShow3GNetworkConnecting	= true;
							//픽스 사항 : 강제로 0.1초 후에 네트워크 연결//
							Invoke("NetworkConnect", 0.1f);
							//픽스 사항 : 강제로 0.1초 후에 네트워크 연결//
						}else if(m_bRightBTClicked && m_rcRightButton.Contains(mouse))
						{
							m_bShow3GNetworkFailed		= false;
							m_bShowNetworkPopup			= false;
							
							//픽스 사항 : 강제로 0.2초 후에 서버통신 없이 그냥 씬 전환//
							Invoke("BackButtonClick", 0.2f);
							//픽스 사항 : 강제로 0.2초 후에 서버통신 없이 그냥 씬 전환//
						}
					}
		
					// Button flags are cleared on every release so a press cannot carry into a
					// later click.
					m_bLeftBTClicked	= false;
					m_bRightBTClicked	= false;
					m_bCenterBTClicked	= false;
				}
			}
		}
	}
	
	void OnGUI () {
		// The background is drawn in raw screen pixels before the scale matrix is set; everything
		// after it is in design units.
		GUI.DrawTexture(new Rect(0, 0, m_vScreen.x, m_vScreen.y), m_texBackground, ScaleMode.StretchToFill);
		
		GUI.matrix = m_UIMat;
		
		// m_fTopMenuPos is animated by UIEvent, so the top menu slides in from above the screen.
		GUI.DrawTexture(new Rect(0, m_fTopMenuPos, 960, 148), m_texTopMenu);
		
		if(m_bBackBTClicked)
		{
			GUI.DrawTexture(m_rcBackBT, m_texBackButtonOn);
		}
		
		GUI.DrawTexture(m_rcFaceBook, m_texFaceBoockButtonOn);
		
		//리스트 보여주기//
		if(m_bShowRank)
		{
			// m_bShowRank becomes true only at the last step of UIEvent; the header bar is drawn
			// after the rows so it covers rows scrolled up beneath it.
			ShowRankList();
			
			GUI.DrawTexture(new Rect(290, 126, 670, 55), m_texListBar, ScaleMode.StretchToFill);
		}
		//리스트 보여주기//
	}
	
	/// <summary>
	/// Unsubscribes the Facebook name callback, records the main menu as GMain's network scene and
	/// loads the MainMenu scene; Update reaches it through Invoke from the back button and from the
	/// failed popup.
	/// </summary>
	void BackButtonClick()
	{		
		FacebookEventManager.onGetPlayerNameComplete -= new FacebookEventManager.FacebookResultEventHandler(OnGetPlayerNameComplete);	
		GMain.GetInstance().m_NetworkScene = GMain.SCENE_TYPE.SCENE_MAINMENU;
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Runs a three-step intro and returns true while it lasts. Step 0 moves the menu down 10 units
	/// per tick from -148 until it passes -3 (15 ticks reach 2, clamped to -3); step 1 moves it
	/// back 1 unit per tick to -8; step 2 shows the list. A tick needs more than 0.01 seconds since
	/// the last, so at most one step runs per frame. Once the index passes 2 it returns false every
	/// call.
	/// </summary>
	bool UIEvent() {
		if ( m_iEventIndex > 2 ) {
			return false;
		}
		
		if ( m_iEventIndex == 0 )
		{
			if ( Time.time - m_fLastTime > 0.01f ) {
				m_fLastTime = Time.time;
				m_fTopMenuPos += 10;
				if ( m_fTopMenuPos > m_fTopMenuWantPos + 5 ) {
					m_fTopMenuPos = m_fTopMenuWantPos + 5;
					m_iEventIndex++;
				}
			}
		}else if(m_iEventIndex == 1)
		{
			if ( Time.time - m_fLastTime > 0.01f ) {
				m_fLastTime = Time.time;
				m_fTopMenuPos--;
				if ( m_fTopMenuPos < m_fTopMenuWantPos ) {
					m_fTopMenuPos = m_fTopMenuWantPos;
					m_iEventIndex++;
				}
			}
		}else if(m_iEventIndex == 2)
		{
			m_bShowRank = true;
			m_iEventIndex++;
		}
		
		return true;
	}
	
	/// <summary>
	/// Draws every part at fixed design coordinates minus a scroll shift of 185 × m_fSrollPos: rows
	/// start near y 194 with a 62-unit pitch, and several parts are skipped once their y is 125 or
	/// less so they do not show above the header bar. Names and scores are drawn under a 1.8 scale,
	/// so their positions and the scroll shift are divided by 1.8 to line up with the rows. The
	/// player's row is highlighted in gold, inside the top ten or as an extra eleventh row.
	/// </summary>
	void ShowRankList()
	{
		float	fPosY;
		int		iHeight;
		
		Rect	rcRankNum		= new Rect(302, 195, 105, 50);
		
		//찾은 랭크//
		if(m_iUserRank < 11)
		{
			// Rank 3 puts the highlight at 194 + 2 × 62 = 318 before scrolling; outside the top
			// ten it goes at the eleventh slot, 814, drawn without the 125 cutoff.
			fPosY = 194 + (m_iUserRank - 1) * 62 - 185 * m_fSrollPos;
			
			if(fPosY > 125)
			{
				GUI.DrawTexture(new Rect(250, fPosY, 680, 53), m_texUserRankBG);
			}
			
		}else 
		{
			fPosY = 194 + 10 * 62 - 185 * m_fSrollPos;
			
			GUI.DrawTexture(new Rect(250, fPosY, 680, 53), m_texUserRankBG);
		}
		//클릭 리스트의 찾은 랭크//
		
		//랭킹 숫자//
		
		//1~3등 왕관숫자//
		iHeight = 195;
		// Ranks 1 to 3 use crown textures instead of digits.
		for(int ii = 0; ii < 3; ++ii)
		{
			fPosY = iHeight + ii * 62 - 185 * m_fSrollPos;
			
			rcRankNum.y = fPosY;
			
			if(fPosY > 125)
			{
				GUI.DrawTexture(rcRankNum, m_texTopNumber[ii]);
			}
		}
		//1~3등 왕관숫자//
		
		//4등 부터 숫자//
		iHeight = 201;
		
		rcRankNum = new Rect(355, 200, 32, 35);
		
		// Ranks 4 to 9 are one digit whose texture index equals the rank, at row ii - 1; the
		// player's own rank uses the yellow set.
		for(int ii = 4; ii < 10; ++ii)
		{
			fPosY = iHeight + (ii - 1) * 62 - 185 * m_fSrollPos;
			
			rcRankNum.y = fPosY;
				
			if(m_iUserRank == ii)
			{
				GUI.DrawTexture(rcRankNum, m_texYellowNumber[ii]);
			}else
			{
				GUI.DrawTexture(rcRankNum, m_texWhiteNumber[ii]);
			}
		}
		//4등 부터 숫자//
		
		fPosY = iHeight + 9 * 62 - 185 * m_fSrollPos;

		// Rank 10 is drawn as two digits, "1" shifted 18 units left and "0" at the usual place,
		// yellow when it is the player's rank.
		rcRankNum.x -= 18;
		rcRankNum.y = fPosY;
		
		if(m_iUserRank == 10)
		{
			GUI.DrawTexture(rcRankNum, m_texYellowNumber[1]);
			
			rcRankNum.x += 18;
			
			GUI.DrawTexture(rcRankNum, m_texYellowNumber[0]);
		}else
		{
			GUI.DrawTexture(rcRankNum, m_texWhiteNumber[1]);
			
			rcRankNum.x += 18;
			
			GUI.DrawTexture(rcRankNum, m_texWhiteNumber[0]);
		}
		//랭킹 숫자//
		
		//내 랭크별도 셋팅//
		if(m_iUserRank > 10)
		{
			// Outside the top ten the player's circle, rank, name and score get their own eleventh
			// row in gold; the circle index is clamped to the last of the four textures.
			m_FontStyle.normal.textColor = new Color(0.858f, 0.654f, 0.011f);
			
			if(m_UserInfo.iCharType >= m_texCharIMG.Length) {
				m_UserInfo.iCharType = m_texCharIMG.Length - 1;
			}
			
			fPosY = 194 + 10 * 62 - 185 * m_fSrollPos;
			
			GUI.DrawTexture(new Rect(486, fPosY, 59, 54), m_texCharIMG[m_UserInfo.iCharType]);
			
			iHeight = 35;
			
			m_FontStyle.alignment = TextAnchor.UpperCenter;
			// The rank number is drawn under a 3.2 scale, so its rect is in 3.2-sized units: at
			// m_fSrollPos 1.4 its y is 320 - 185 × 1.4 / 1.8 ≈ 176, about 564 in design units.
			GUI.matrix = m_UIMat * Matrix4x4.Scale(new Vector3(3.2f, 3.2f, 1));
			fPosY = 285 + iHeight - 185 * (m_fSrollPos / 1.8f);

			GUI.Label(new Rect(70, fPosY, 100, 20), m_iUserRank.ToString(), m_FontStyle);
			GUI.Label(new Rect(70, fPosY, 100, 20), m_iUserRank.ToString(), m_FontStyle);
			GUI.Label(new Rect(70, fPosY, 100, 20), m_iUserRank.ToString(), m_FontStyle);
			
			GUI.matrix = m_UIMat * Matrix4x4.Scale(new Vector3(1.8f, 1.8f, 1));
			// Under the 1.8 scale, 110 + 350 = 460 maps to 828 design units, which is 569 at the
			// bottom of the scroll, beside the eleventh row.
			fPosY = 110 + 10 * iHeight - 185 * (m_fSrollPos / 1.8f);
			
			GUI.Label(new Rect(330, fPosY, 100, 20), m_UserInfo.strNickName, m_FontStyle);
			GUI.Label(new Rect(330, fPosY, 100, 20), m_UserInfo.strNickName, m_FontStyle);

			m_FontStyle.alignment = TextAnchor.UpperRight;
			fPosY = 110 + 10 * iHeight - 185 * (m_fSrollPos / 1.8f);
			GUI.Label(new Rect(410, fPosY, 100, 20), m_UserInfo.fPoint.ToString("0") + " P", m_FontStyle);
			GUI.Label(new Rect(410, fPosY, 100, 20), m_UserInfo.fPoint.ToString("0") + " P", m_FontStyle);
			// m_FontStyle is shared by every label, so its colour is reset to white here and its
			// alignment is set again before the list's labels.
			m_FontStyle.normal.textColor = Color.white;
			
			GUI.matrix = m_UIMat;
			//내 랭크별도 셋팅//
		}
		//클릭 리스트의 랭킹 숫자//
		
		//클릭 리스트 캐릭터 이미지//
		iHeight = 62;
		// Each row's character circle uses the same 194 start and 62-unit pitch as the highlight
		// bar.
		for(int ii = 0; ii < 10; ++ii)
		{
			fPosY = 194 + ii * iHeight - 185 * m_fSrollPos;
			
			if(fPosY > 125)
			{
				GUI.DrawTexture(new Rect(486, fPosY, 59, 54), m_texCharIMG[m_RankList[ii].iCharType]);
			}
			
		}
		//클릭 리스트 캐릭터 이미지//
		
		//클릭 리스트 닉네임 //
		iHeight = 35;
		GUI.matrix			= m_UIMat * Matrix4x4.Scale(new Vector3(1.8f, 1.8f, 1));
		m_FontStyle.alignment = TextAnchor.UpperCenter;
		
		Rect rcText = new Rect(330, 115, 100, 20);
		// Under the 1.8 scale, 115 + 35 × ii places names at about 207 + 63 × ii design units, and
		// the cutoff of 90 equals 162 design units.
		for(int ii = 0; ii < 10; ++ii)
		{
			fPosY = 115 + ii * iHeight - 185 * (m_fSrollPos / 1.8f);
			
			rcText.y = fPosY;
			
			if(fPosY > 90)
			{
				// Gold applies only to the row whose rank matches the player's and is reset after
				// that row.
				if(m_iUserRank == ii + 1)
				{
					m_FontStyle.normal.textColor = new Color(0.858f, 0.654f, 0.011f);
				}
				GUI.Label(rcText, m_RankList[ii].strNickName, m_FontStyle);
				GUI.Label(rcText, m_RankList[ii].strNickName, m_FontStyle);
				m_FontStyle.normal.textColor = Color.white;
			}
			
		}
		//클릭 리스트 닉네임 //
		
		//클릭 리스트 점수 //
		
		 m_FontStyle.alignment = TextAnchor.UpperRight;
		
		// Scores use the same rows as names but are right-aligned in a rect further right.
		for(int ii = 0; ii < 10; ++ii)
		{
			fPosY = 115 + ii * iHeight - 185 * (m_fSrollPos / 1.8f);
			
			if(fPosY > 90)
			{
				if(m_iUserRank == ii + 1)
				{
					m_FontStyle.normal.textColor = new Color(0.858f, 0.654f, 0.011f);
				}
				GUI.Label(new Rect(410, fPosY, 100, 20), m_RankList[ii].fPoint.ToString("0") + " P", m_FontStyle);
				GUI.Label(new Rect(410, fPosY, 100, 20), m_RankList[ii].fPoint.ToString("0") + " P", m_FontStyle);
				m_FontStyle.normal.textColor = Color.white;
			}
			
		}
		//클릭 리스트 점수 //
		
		
		GUI.matrix = m_UIMat;
		
		//스크롤//
		GUI.DrawTexture(new Rect(926, 185, 26, 440), m_texScrollBG);
		
		// The thumb is drawn from m_rcScroll, the same rect Update hit-tests and moves, so the
		// drawn and clickable thumbs match.
		GUI.DrawTexture(m_rcScroll, m_texScroll);
		//스크롤//
	}
	
	void AndroidFacebookInit()
	{
	}

	void OnGetPlayerNameComplete(string username) {
	}
	
	/// <summary>
	/// Requests rankings for the player's account and parses the reply line by line: up to ten
	/// leading lines fill m_RankList, and the line right after them describes the player.
	/// </summary>
	IEnumerator RecieveRanking()
	{	
		WWW webRequest = new WWW(GMain.SERVER_ADDR + "ranking.php?account=" + GMain.GetInstance().m_MyAccountID);
		
		yield return webRequest;
		
		string[] seperator =  { "\n" };
		
		// Empty lines are dropped; an empty reply leaves the placeholder rows and the start rank
		// untouched.
		string[] lines = webRequest.text.Split(seperator, System.StringSplitOptions.RemoveEmptyEntries);
		if (lines.Length == 0)
			yield break;
		
		int iCount = Mathf.Min(10, lines.Length - 1);

		for (int i = 0; i < iCount; i++) {
			// "index,username,score,char_type" 형식으로 파싱한다.
			string[] _parts = lines[i].Split(',');
			string _name = _parts[1];
			int _score = int.Parse(_parts[2]);
			// Character types arrive 1-based; Max(1, …) - 1 maps both 0 and 1 to circle 0, and 4
			// to circle 3.
			int _type = Mathf.Max(1, int.Parse(_parts[3]));
			
			m_RankList[i].Init(_type - 1, _name, _score);
		}
		
		// ranking이 모자람 채워넣습니다 
		for (int i = iCount; i < 10; ++i) {
			// Rows the reply does not fill become circle 0, an empty name and 0 points, since
			// ShowRankList draws all ten.
			m_RankList[i].Init(0, string.Empty, 0);
		}
		
		// 마지막 줄에는 사용자의 정보가 들어있습니다;
		string[] _parts2 = lines[iCount].Split(',');
		// The player's line holds the rank in field 1 and the score in field 2; the name comes
		// from GMain's user ID instead of the reply.
		int _rank = int.Parse(_parts2[1]);
		int _userScore = int.Parse(_parts2[2]);
		int _userType = Mathf.Max(1, int.Parse(_parts2[3])) - 1;
		
		m_UserInfo.Init(_userType, GMain.GetInstance().m_MyUserID, _userScore);	
		// The rank decides whether ShowRankList highlights a top-ten row or draws the separate
		// eleventh row.
		m_iUserRank = _rank;
		
	}
}
