/*
 * Shows the player's "my page" statistics screen using Unity's immediate-mode GUI. Start copies
 * the player's totals and the four per-character records out of the GMain singleton. Update first
 * runs the intro animation through UIEvent: the top menu slides down, bounces back, then the list
 * appears. Only after that does Update handle the mouse for the back button, the popup OK button
 * and list scrolling. OnGUI and ShowMyPageList draw everything in a 960x640 virtual layout scaled
 * by m_UIMat, shifting rows by the scroll fraction. Leaving the screen goes through a delayed
 * BackButtonClick.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MyPageUI : MonoBehaviour {		//마이페이지 UI 스크립트
	/// <summary>
	/// One record per character slot, indexed 0..3 in the same order as the circle textures. bUsed
	/// is false for a character with no plays. In that case strMatch holds "NONE" instead of the
	/// play count.
	/// </summary>
	struct CharacterScore {
		public bool bUsed;
		public string strDate;
		public string strMatch;
		public int iBestScore;
		
		public void Init( bool _bUsed, string _strDate, string _strMatch, int _iBestScore ) {
			bUsed = _bUsed;
			strDate = _strDate;
			strMatch = _strMatch;
			iBestScore = _iBestScore;
		}
	}

	#region Variables
	public Texture2D m_texBackground = null;	//배경 텍스쳐
	public Texture2D m_texTopMenu = null;		//점수틀 텍스쳐
	public Texture2D m_texBackButtonOn = null;	//버튼텍스쳐
	public Texture2D m_texScrollBG = null;		//리스트 백그라운드 텍스쳐
	public Texture2D m_texScroll = null;		//스크롤 텍스쳐
	public Texture2D m_MyPageListBG = null;		//목록 백그라운드 텍스쳐
	public Texture2D m_texPointText = null;		//포인트 뒷판 텍스쳐
	public Texture2D m_texPopup = null;			//닉네임 입력결여시 표시되는 팝업 텍스쳐
	public Texture2D m_texOKbuttonOn = null;	//OK버튼텍스쳐
	
	/// <summary>
	/// Both arrays are filled in Start and indexed like m_CharScoreInfo. ShowMyPageList picks the
	/// plain texture for used characters and the "_do" one otherwise.
	/// </summary>
	private Texture2D[] m_texCharCircle = null;		//캐릭터별 동그라미 텍스쳐
	private Texture2D[] m_texCharCircleDo = null;	//캐릭터별 미사용 동그라미 텍스쳐

	private Vector2 m_vScreen = Vector2.zero;		//Screen w, h
	/// <summary>
	/// Real screen size divided by 960x640. It is used to build m_UIMat and, in Update, to map
	/// mouse positions back into the virtual layout.
	/// </summary>
	private Vector2 m_vScaleOffset = Vector2.zero;
	private Matrix4x4 m_UIMat = Matrix4x4.identity;
	
	private GUIStyle m_FontStyle = null;
	
	private bool m_bBackBTClicked = false;		//뒤로가기 버튼이 눌렸는지의 여부
	/// <summary>
	/// Set both for drags inside the list area and for drags on the scrollbar thumb.
	/// m_bIsScollBarDrag tells the two apart, because they move the thumb in opposite directions.
	/// </summary>
	private bool m_bScollDrag = false;
	private bool m_bShowList = false;			//전체목록 표시 여부
	private bool m_bOKBTClicked = false;		//팝업창 OK 버튼 Clicked
	private bool m_bShowPopup = false;			//팝업창 보여주는지의 여부
	private bool m_bIsScollBarDrag = false;		//스크롤바 드래그 여부
	
	private Rect m_rcBackBT = new Rect (0f,0f,260f,130f);							//뒤로가기 버튼
	/// <summary>
	/// Scrollbar thumb rect. Its y is clamped to 124..390 while dragging, and both scroll fractions
	/// are derived from it.
	/// </summary>
	private Rect m_rcScroll = new Rect( 909f, 124f, 34f, 238f );					//스크롤바
	private Rect m_rcDrag = new Rect( 400f, 124f, 500f, 500f );						//드래그 가능영역
	private Rect m_rcOk = new Rect( 390f, 358f, 195f, 53f );						//팝업창의 OK 버튼

	/// <summary>
	/// Intro step: 0 slides the menu down, 1 bounces it back up, 2 waits and then shows the list.
	/// Above 2 the intro is over and input is handled.
	/// </summary>
	private int m_iEventIndex = 0;						//이벤트 인덱스
	private float m_fTopMenuWantPos = -8.0f;			//탑메뉴 도착지점
	private float m_fTopMenuPos = -148.0f;				//탑메뉴 현재 Y좌표
	private float m_fLastTime = 0.0f;

	/// <summary>
	/// Background UV offset kept in 0..0.7. m_fSrollPos is the same thumb position as a 0..1
	/// fraction, used for labels and icons.
	/// </summary>
	private float m_fSrollPosBG = 0.0f;
	private float m_fSrollPos = 0.0f;					//스크롤바 Y 좌표
	private float m_fBeforeYPos = 0.0f;					//마우스 클릭전 Y좌표
	
	private string m_strNickName = null;				//유저 닉네임
	private int m_iBestScore = 0;						//최고 점수
	private int m_iLastScore = 0;						//직전 점수
	private int m_iPoint = 0;							//포인팅
	private int m_iLongest = 0;							//최장거리 홈런 거리
	private int m_iMatchTime = 0;						//연속 시킨 횟수
	private int m_iHomeRun = 0;							//홈런 회수
	private int m_iMultiple = 0;						//1타석 1타수 횟수
	private int m_iItemCards = 0;						//아이템카드 갯수
	
	private CharacterScore[] m_CharScoreInfo;			//캐릭터별 점수 정보 리스트
	
	PlaySound sndPlay;									//사운드 플레이어
	#endregion
	
	
	#region Unity Functions
	/// <summary>
	/// Re-assigns every field to its initializer value, so each run starts from the intro state
	/// with nothing pressed.
	/// </summary>
	void Start () {
		m_texCharCircle = new Texture2D[4];
		m_texCharCircle[0] = (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_frash");
		m_texCharCircle[1] = (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_light");
		m_texCharCircle[2] = (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_red");
		m_texCharCircle[3] = (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_lemon");
		
		m_texCharCircleDo = new Texture2D[4];
		m_texCharCircleDo[0] = (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_frash_do");
		m_texCharCircleDo[1] = (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_light_do");
		m_texCharCircleDo[2] = (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_red_do");
		m_texCharCircleDo[3] = (Texture2D)Resources.Load("UI/Common/Character_circle/rank_cha_lemon_do");
		
		m_bBackBTClicked = false;
		m_bScollDrag = false;
		m_bShowList = false;
		m_bOKBTClicked = false;
		m_bShowPopup = false;
		m_bIsScollBarDrag = false;

		m_rcBackBT = new Rect(0.0f, 0.0f, 260.0f, 130.0f);
		m_rcScroll = new Rect(909.0f, 124.0f, 34.0f, 238.0f);
		m_rcDrag = new Rect(400.0f, 124.0f, 500.0f, 500.0f);
		m_rcOk = new Rect(390.0f, 358.0f, 195.0f, 53.0f);
		
		m_iEventIndex = 0;
		m_fTopMenuWantPos = -8.0f;
		m_fTopMenuPos = -148.0f;
		m_fLastTime = 0.0f;
		
		m_fSrollPosBG = 0.0f;
		m_fSrollPos = 0.0f;
		m_fBeforeYPos = 0.0f;

		//내 랭킹 정보에서 가져옴.
		m_strNickName = GMain.GetInstance().m_MyUserID;
		// "NoName" means no nickname has been set. The popup is shown, and its OK button leads
		// back to the main menu.
		if( m_strNickName == "NoName" ) {
			m_bShowPopup = true;
			m_strNickName = "No Name";
		}
		m_iBestScore = GMain.GetInstance().m_iBestScore;
		m_iLastScore = GMain.GetInstance().m_iLastScore;
		m_iLongest = GMain.GetInstance().m_iLongest;
		m_iMatchTime = GMain.GetInstance().m_iMatchTime;
		m_iHomeRun = GMain.GetInstance().m_iHomeRun;
		m_iMultiple = GMain.GetInstance().m_iMultiple;
		// The number of records in the user card list is taken as the item card count.
		m_iItemCards = GMain.GetInstance().m_UserCardList.Count;	//유저카드 테이블레코드 갯수가 가지고 있는 아이템카드 갯수이다.
		m_iPoint = GMain.GetInstance().m_iPoint;
		
		m_CharScoreInfo = new CharacterScore[4];
		// A positive play count marks the character as used. Otherwise the date is left empty and
		// the best score is 0, which makes ShowMyPageList skip those labels and draw the "_do"
		// circle.
		if( GMain.GetInstance().m_iFreshCount > 0 ) { //캐릭터 카운트가 0보다 크냐? 해금되있냐.
			m_CharScoreInfo[0].Init( true, GMain.GetInstance().m_strFreshDate, GMain.GetInstance().m_iFreshCount.ToString(), GMain.GetInstance().m_iFreshBestScore );
		}
		else {
			m_CharScoreInfo[0].Init( false, string.Empty, "NONE", 0 );
		}
		
		if( GMain.GetInstance().m_iLightCount > 0 ) {
			m_CharScoreInfo[1].Init( true, GMain.GetInstance().m_strLightDate, GMain.GetInstance().m_iLightCount.ToString(), GMain.GetInstance().m_iLightBestScore );
		}
		else {
			m_CharScoreInfo[1].Init( false , string.Empty, "NONE", 0 );
		}
		
		if( GMain.GetInstance().m_iRedCount > 0 ) {
			m_CharScoreInfo[2].Init( true, GMain.GetInstance().m_strRedDate, GMain.GetInstance().m_iRedCount.ToString(), GMain.GetInstance().m_iRedBestScore );
		}
		else {
			m_CharScoreInfo[2].Init( false, string.Empty, "NONE", 0 );	
		}
		
		if( GMain.GetInstance().m_iLemonCount > 0 ) {
			m_CharScoreInfo[3].Init( true, GMain.GetInstance().m_strLemonDate, GMain.GetInstance().m_iLemonCount.ToString(), GMain.GetInstance().m_iLemonBestScore );
		}
		else {
			m_CharScoreInfo[3].Init( false, string.Empty, "NONE", 0 );
		}
		
		m_vScreen.x = Screen.width;
		m_vScreen.y = Screen.height;
		
		// Example: a 1920x1280 screen gives a scale of (2, 2).
		m_vScaleOffset.x = Screen.width/960f;
		m_vScaleOffset.y = Screen.height/640f;
		
		m_UIMat = Matrix4x4.Scale( new Vector3( m_vScaleOffset.x, m_vScaleOffset.y, 1.0f ) );
		
		m_FontStyle = new GUIStyle();		//폰트 스타일
		m_FontStyle.fontStyle = FontStyle.Bold;
		m_FontStyle.alignment = TextAnchor.UpperCenter;
		m_FontStyle.normal.textColor = Color.white;
		
		GMain.SetNowSceneType( GMain.SCENE_TYPE.SCENE_MYPAGE );

		if( Application.isPlaying ) {		//에디모드는 실행 안함.

			//사운드 플레이어 스크립트 추가.
			Camera.mainCamera.gameObject.AddComponent<PlaySound>();
			sndPlay = Camera.main.GetComponent<PlaySound>();
			
			sndPlay.PlayToSound( PlaySound.GAME_SND.SND_UI_TOPMENU );
		}
	}
	
	void Update () {
		// While the intro runs, UIEvent returns true and all mouse input is ignored.
		if( UIEvent() ) {		//이벤트 실행 중일때
		}
		else {					//이벤트가 아닐때		
			// Input has its origin at the bottom-left, but GUI uses the top-left. Dividing by the
			// scale and flipping against 640 converts one to the other. Example: on 1920x1280,
			// mouse (960, 1280) becomes (480, 0).
			Vector2 vMousePos = new Vector2( Input.mousePosition.x/m_vScaleOffset.x, 640f-Input.mousePosition.y/m_vScaleOffset.y );

			// Rects are tested in order: back button, then the list drag area, then the scrollbar.
			// The drag area ends at x 900 and the thumb starts at 909, so the last two never
			// overlap.
			if( Input.GetMouseButtonDown(0) ) {
				if( m_bShowPopup == true ) {		//팝업창이 보여지면
					if( m_rcOk.Contains( vMousePos ) ) {	//그 OK 버튼을 눌렀을때
						m_bOKBTClicked = true;				//클릭
					}
				}
				else {					//팝업창이 안보여지면
					if( m_rcBackBT.Contains( vMousePos ) ) {	//백버튼을 눌렀을때
						m_bBackBTClicked = true;				//클릭
					}
					else if( m_rcDrag.Contains( vMousePos ) ) {		//드래그
						m_bScollDrag = true;
						m_fBeforeYPos = vMousePos.y;
					}
					else if( m_rcScroll.Contains( vMousePos ) ) {	//스크롤바를 눌렀을때
						m_bIsScollBarDrag = true;
						m_bScollDrag = true;
						m_fBeforeYPos = vMousePos.y;
					}
				}
			}

			// A click only counts if it was pressed and released inside the same rect. All press
			// flags are cleared on every release, whether or not the click counted.
			if( Input.GetMouseButtonUp(0) ) {
				if( m_bShowPopup == true ) {		//팝업창 상태일때
					if( m_bOKBTClicked == true && m_rcOk.Contains( vMousePos ) ) {		//OK 박스를 눌렀을때
						m_bShowPopup = false;		//팝업창을 내리고
						sndPlay.PlayToSound( PlaySound.GAME_SND.SND_UI_MENU_DOWN );
						// The 0.2 s delay lets the sound start before the scene changes.
						Invoke( "BackButtonClick", 0.2f );		//메인메뉴로 돌아간다.
					}
				}
				else {				//팝업창이 아닐때
					if( m_bBackBTClicked == true && m_rcBackBT.Contains( vMousePos ) ) {		//백버튼을 눌렀을때
						sndPlay.PlayToSound( PlaySound.GAME_SND.SND_UI_BACK_DOWN );
						Invoke( "BackButtonClick", 0.2f );		//메인메뉴로 돌아간다.
					}
				}
				m_bBackBTClicked = false;
				m_bOKBTClicked = false;
				m_bScollDrag = false;
				m_bIsScollBarDrag = false;
			}

			// Dragging the list moves the thumb against the mouse, so the content follows the
			// pointer. Dragging the thumb moves it with the mouse. Example: dragging the list up
			// by 10 units lowers vMousePos.y by 10, which raises the thumb y by 10.
			if( m_bScollDrag == true && Input.GetMouseButton(0) ) {	//스크롤바 드래그일때
				if( m_bIsScollBarDrag == false ) {
					m_rcScroll.y -= vMousePos.y-m_fBeforeYPos;
				}
				else {
					m_rcScroll.y += vMousePos.y-m_fBeforeYPos;
				}
				m_fBeforeYPos = vMousePos.y;
				// Example: a thumb y of 257 gives (133/266)*0.7 = 0.35. Out-of-range values are
				// clamped to 0 or 0.7 below.
				m_fSrollPosBG = ((m_rcScroll.y-124f)/266f)*0.7f;
				if( m_rcScroll.y < 124.0f) {
					m_rcScroll.y = 124.0f;
					m_fSrollPosBG = 0.0f;
				}
				else if( m_rcScroll.y > 390.0f ) {
					m_rcScroll.y = 390.0f;
					m_fSrollPosBG = 0.7f;
				}
				// Same fraction without the 0.7 factor. Example: 257 gives 0.5, and the clamped
				// end at 390 gives 1.
				m_fSrollPos = (m_rcScroll.y-124f)/266f;
				if( m_rcScroll.y < 124.0f ) {
					m_rcScroll.y = 124.0f;
					m_fSrollPos = 0.0f;
				}
				else if( m_rcScroll.y >= 390.0f ) {
					m_rcScroll.y = 390.0f;
					m_fSrollPos = 1.0f;
				}
			}
		}
	}
	
	void OnGUI()
	{
		// The background is drawn with an identity matrix at real screen size so it always fills
		// the screen. Everything after it uses m_UIMat.
		GUI.matrix = Matrix4x4.Scale( new Vector3( 1.0f, 1.0f, 1.0f ) );
		GUI.DrawTexture( new Rect( 0.0f, 0.0f, m_vScreen.x, m_vScreen.y ), m_texBackground, ScaleMode.StretchToFill );
		GUI.matrix = m_UIMat;
		
		if( m_bShowList ) {
			// Graphics.DrawTexture is only valid in Repaint events. The source rect shows 70% of
			// the texture height: v from 0.3 to 1.0 at scroll 0, and v from 0.0 to 0.7 at full
			// scroll.
			if( Event.current.type == EventType.Repaint ) {
				Graphics.DrawTexture( new Rect( 340f, 124f, 620f, 500f ), m_MyPageListBG,
				                     new Rect( 0f, 0.3f-m_fSrollPosBG, 1f, 0.7f), 0, 0, 0, 0 );
			}
			// Labels are drawn over the list background, and the scroll track and thumb are drawn
			// over the labels.
			ShowMyPageList();
			
			GUI.DrawTexture( new Rect( 913f, 124f, 26f, 490f ), m_texScrollBG, ScaleMode.StretchToFill );
			GUI.DrawTexture( m_rcScroll, m_texScroll, ScaleMode.StretchToFill );
		}
		#region Draw UI Menu
		GUI.matrix = m_UIMat;
		// m_fTopMenuPos is animated by UIEvent. It starts at -148, fully above the screen for this
		// 148-high texture.
		GUI.DrawTexture( new Rect( 0.0f, m_fTopMenuPos, 960f, 148f ), m_texTopMenu, ScaleMode.StretchToFill );
		
		if( m_bShowPopup ) {	//팝업이 보여질때
			GUI.DrawTexture( new Rect( 145f, 90f, 670f, 460f ), m_texPopup, ScaleMode.StretchToFill );
			if( m_bOKBTClicked == true ) {
				GUI.DrawTexture( m_rcOk, m_texOKbuttonOn, ScaleMode.StretchToFill );
			}
		}
		if( m_bBackBTClicked == true ) {	//백버튼을 클릭했을때
			GUI.DrawTexture( m_rcBackBT, m_texBackButtonOn, ScaleMode.StretchToFill );
		}
		#endregion
	}
	#endregion

	#region Functions
	/// <summary>
	/// Called by name through Invoke, so renaming it breaks both callers silently.
	/// </summary>
	private void BackButtonClick() {
		GMain.GetInstance().m_NetworkScene = GMain.SCENE_TYPE.SCENE_MAINMENU;		//메인메뉴로 돌아간다.
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Each step advances at most once per 0.01 s, not once per frame. Step 0 adds 10 per tick from
	/// -148; after 15 ticks it passes -3 and is clamped there. Step 1 subtracts 1 per tick and is
	/// clamped at -8 after 6 ticks. Step 2 waits 0.3 s after the last tick. The method returns true
	/// through the tick that sets the index to 3.
	/// </summary>
	private bool UIEvent() {
		if( m_iEventIndex > 2 ) {
			return false;
		}
		
		if( m_iEventIndex == 0 ) {		//탑메뉴 내려오기
			if( Time.time-m_fLastTime > 0.01f ) {
				m_fLastTime = Time.time;
				m_fTopMenuPos += 10.0f;
				if( m_fTopMenuPos > m_fTopMenuWantPos+5.0f ) {
					m_fTopMenuPos = m_fTopMenuWantPos+5.0f;
					m_iEventIndex++;
				}
			}
		}
		else if( m_iEventIndex == 1 ) {		//탑메뉴 올라가기
			if( Time.time-m_fLastTime > 0.01f ) {
				m_fLastTime = Time.time;
				m_fTopMenuPos--;
				if( m_fTopMenuPos < m_fTopMenuWantPos ) {
					m_fTopMenuPos = m_fTopMenuWantPos;
					m_iEventIndex++;
				}
			}
		}
		else if( m_iEventIndex == 2 ) {
			if( Time.time-m_fLastTime > 0.3f ) {
				m_bShowList = true;
				m_iEventIndex++;
			}
		}
		
		return true;
	}
	
	private void ShowMyPageList() {
		float fDrawPos = 0.0f;	//글씨 그릴 때 쓰는 Y좌표 변수. 
		// Labels are drawn at an extra 2.5x scale, so their coordinates are in 384x256 units. At
		// full scroll the offset is 185/0.93, about 198.9 of these units.
		float fMoveSpeed = (185f*(m_fSrollPos/0.93f));

		m_FontStyle.alignment = TextAnchor.UpperRight;
		GUI.matrix = m_UIMat*Matrix4x4.Scale( new Vector3( 2.5f, 2.5f, 1.0f ) );

		fDrawPos = 58f-fMoveSpeed;
		// Rows whose y has scrolled to 40 or less (100 virtual units) are skipped instead of being
		// drawn.
		if( fDrawPos > 40f ) {
			GUI.Label( new Rect(210f, fDrawPos, 100f, 20f), m_strNickName, m_FontStyle );
		}
		fDrawPos = 81f-fMoveSpeed;
		if( fDrawPos > 40f ) {
			GUI.Label( new Rect(210f, fDrawPos, 100f, 20f), m_iPoint.ToString(), m_FontStyle );
		}
		fDrawPos = 104f-fMoveSpeed;
		if( fDrawPos > 40f ) {
			GUI.Label( new Rect(210f, fDrawPos, 100f, 20f), m_iBestScore.ToString(), m_FontStyle );
		}
		fDrawPos = 125f-fMoveSpeed;
		if( fDrawPos > 40f ) {
			GUI.Label( new Rect(210f, fDrawPos, 100f, 20f), m_iLastScore.ToString(), m_FontStyle );
		}
		fDrawPos = 147f-fMoveSpeed;
		if( fDrawPos > 40f ) {
			GUI.Label( new Rect(210f, fDrawPos, 100f, 20f), m_iLongest.ToString(), m_FontStyle );
		}
		fDrawPos = 172f-fMoveSpeed;
		if( fDrawPos > 40f ) {
			GUI.Label( new Rect(210f, fDrawPos, 100f, 20f), m_iMatchTime.ToString(), m_FontStyle );
		}
		fDrawPos = 206f-fMoveSpeed;
		if( fDrawPos > 40f ) {
			GUI.Label( new Rect(210f, fDrawPos, 100f, 20f), m_iHomeRun.ToString(), m_FontStyle );
		}
		fDrawPos = 227f-fMoveSpeed;
		if( fDrawPos > 40f ) {
			GUI.Label( new Rect(210f, fDrawPos, 100f, 20f), m_iMultiple.ToString(), m_FontStyle );
		}
		fDrawPos = 260f-fMoveSpeed;
		GUI.Label( new Rect(210f, fDrawPos, 100f, 20f), m_iItemCards.ToString(), m_FontStyle );

		int iInterval = 27;
		m_FontStyle.alignment = TextAnchor.UpperCenter;
		GUI.matrix = m_UIMat*Matrix4x4.Scale( new Vector3( 2.5f, 2.5f, 1.0f ) );
		for( int i = 0; i < 4; i++ ) {
			// An empty date marks a character with no plays, so no date label is drawn.
			if( m_CharScoreInfo[i].strDate != string.Empty ) {
				float fY = (335+i*iInterval)-fMoveSpeed;
				GUI.Label( new Rect(190f, fY, 59f, 54f ), m_CharScoreInfo[i].strDate, m_FontStyle );
			}
		}
		
		for( int i = 0; i < 4; i++ ) {
			float fY = (335+i*iInterval)-fMoveSpeed;
			GUI.Label( new Rect(240f, fY, 59f, 54f ), m_CharScoreInfo[i].strMatch, m_FontStyle );
		}
		
		m_FontStyle.alignment = TextAnchor.UpperRight;
		for( int i = 0; i < 4; i++ ) {
			float fY = (335+i*iInterval)-fMoveSpeed;
			// A best score of 0 hides both this label and the point plate drawn below.
			if( m_CharScoreInfo[i].iBestScore != 0 )
				GUI.Label( new Rect(270f, fY, 59f, 54f ), m_CharScoreInfo[i].iBestScore.ToString(), m_FontStyle );
		}

		iInterval = 68;
		GUI.matrix = m_UIMat;

		// Circles and plates use the unscaled matrix, so they get their own offset: 185/0.365,
		// about 507 units at full scroll. Example: at full scroll the first circle moves from y
		// 840 to about 333.
		fMoveSpeed = (185f*(m_fSrollPos/0.365f));
		for( int i = 0; i < 4; i++ ) {
			float fY = (840+i*iInterval)-fMoveSpeed;
			if( m_CharScoreInfo[i].bUsed == true )
				GUI.DrawTexture( new Rect( 410f, fY, 59f, 54f ), m_texCharCircle[i], ScaleMode.StretchToFill );
			else
				GUI.DrawTexture( new Rect( 410f, fY, 59f, 54f ), m_texCharCircleDo[i], ScaleMode.StretchToFill );
		}
		
		for( int i = 0; i < 4; i++ ) {
			float fY = (845+i*iInterval)-fMoveSpeed;
			if( m_CharScoreInfo[i].iBestScore != 0 )
				GUI.DrawTexture( new Rect( 820f, fY, 78f, 42f ), m_texPointText, ScaleMode.StretchToFill );
		}
	}
	
	#endregion
}
