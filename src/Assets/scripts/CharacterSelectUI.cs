/*
 * Runs a character-select screen drawn with Unity's immediate-mode GUI in a fixed 960x640 layout,
 * followed by an optional step where owned cards are applied before the game scene loads. Start
 * loads textures, builds styles, reads the owned cards from the GMain singleton and builds a scale
 * matrix from the real screen size. Each frame, Update first gives input to any open popup, then
 * calls UIEvent, which advances the current animation step in m_iEventIndex and handles clicks
 * only when that index is above 34 (the idle states 100, 200 and 300). OnGUI draws from the flags,
 * alphas and positions those steps set, and OnGUI_Button draws the buy, next and start buttons
 * plus the card grid. Choices are written back to GMain as they happen (character, bat, equip,
 * points), and GoButtonClick passes the star totals and used cards on before loading the Loading
 * scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start and OnGUI also run in the editor; Start only adds the sound component when
/// Application.isPlaying, so sndPlay stays null in edit mode.
/// </summary>
[ExecuteInEditMode]

public class CharacterSelectUI : MonoBehaviour
{
	private Texture2D m_texBackground;
	private Texture2D m_texTopMenu;
	private Texture2D m_texBackButtonOn;
	
	/// <summary>
	/// Base art for the four characters in the first grid layout, each drawn while its m_bShow flag
	/// is set.
	/// </summary>
	private Texture2D m_texFresh;
	private Texture2D m_texLight;
	private Texture2D m_texRed;
	private Texture2D m_texLemon;
	
	/// <summary>
	/// Art for the three side slots once a character is picked; OnGUI picks three of these per
	/// chosen ID so the other three characters appear in ID order.
	/// </summary>
	private Texture2D m_texSelFresh;
	private Texture2D m_texSelLight;
	private Texture2D m_texSelRed;
	private Texture2D m_texSelLemon;
	private Texture2D m_texSelLight2;		// 흰색 선택 texture에서 사용
	private Texture2D m_texSelRed2;			// 흰색 선택 texture에서 사용
	
	/// <summary>
	/// White copies of the grid art, drawn over the base art with each character's alpha to make
	/// the flash and pressed highlight.
	/// </summary>
	private Texture2D m_texWhiteFresh;
	private Texture2D m_texWhiteLight;
	private Texture2D m_texWhiteRed;
	private Texture2D m_texWhiteLemon;
	
	/// <summary>
	/// White copies of the side-slot art, drawn over the slots at the same per-character alphas.
	/// </summary>
	private Texture2D m_texChoiceWhiteFresh;
	private Texture2D m_texChoiceWhiteLight;
	private Texture2D m_texChoiceWhiteRed;
	private Texture2D m_texChoiceWhiteLemon;
	private Texture2D m_texChoiceWhiteLight2;	// 흰색 선택 texture에서 사용
	private Texture2D m_texChoiceWhiteRed2;	// 흰색 선택 texture에서 사용
	
	/// <summary>
	/// Star panel art: the background plate, the six outline stars for each stat, and the filled
	/// stars for the stat's value.
	/// </summary>
	private Texture2D m_texStarBG;
	private Texture2D m_texWhiteStar;
	private Texture2D m_texYellowStar;
	private Texture2D m_texEmptyCard;
	private Texture2D m_texSelectCard;
	
	/// <summary>
	/// Stat name labels that slide in from the left during events 8, 11 and 14.
	/// </summary>
	private Texture2D m_texSpeed;
	private Texture2D m_texPower;
	private Texture2D m_texLucky;
	
	/// <summary>
	/// Both stay null until event 6 loads them, and OnGUI skips them while null.
	/// </summary>
	private Texture2D m_texIntroduce;
	private Texture2D m_texSelShadow;
	
	/// <summary>
	/// Public textures are serialized and set in the inspector; Start never loads them, so they
	/// must be assigned on the component.
	/// </summary>
	public Texture2D m_TexBuyOk;
	public Texture2D m_TexBuyCancel;
	
	// 다음 버튼
	GUIStyle m_NextButtonStyle;
	public Texture2D m_texNextButton;
	public Texture2D m_texNextButtonOn;
	/// <summary>
	/// Tint used for the next and start buttons; NextButtonEffect swaps it between white and gray,
	/// and m_bNextBTColor records which one comes next.
	/// </summary>
	private Color m_NextBTColor;
	private bool m_bNextBTColor;
	
	// 시작 버튼
	GUIStyle m_StartButtonStyle;
	/// <summary>
	/// Built in Start from m_texBuyButton and m_texBuyButtonOn; used for the button shown when the
	/// chosen character is not owned.
	/// </summary>
	GUIStyle m_BuyButtonStyle;
	public Texture2D m_texStartButton;
	public Texture2D m_texStartButtonOn;
	
	// 캐릭터 선택 버튼
	public Texture2D m_texLockButton;
	/// <summary>
	/// Lock image drawn over grid characters that are not owned, with the price beside it.
	/// </summary>
	public Texture2D m_texLockButtonOn;
	
	/// <summary>
	/// Background and button art for the buy popup and for the popup shown when points run short.
	/// </summary>
	public Texture2D m_texBuyPopup;
	public Texture2D m_texBuyButton;
	public Texture2D m_texBuyButtonOn;
	
	// 포인트 부족 팝업
	public Texture2D m_texNoPointPopup;
	public Texture2D m_texNoPointOK;
	
	// 돌아가기 버튼
	private Rect m_rcBackBT;

	private Vector2 m_vScreen;				// 화면 사이즈
	/// <summary>
	/// For example, a 1920x1080 screen gives (2.0, 1.6875); mouse positions are divided by these
	/// values to get layout coordinates.
	/// </summary>
	private Vector2 m_vScaleOffset;			// 새로 설정할 화면 사이즈와 GUI 사이즈 비율
	private Matrix4x4 m_UIMat;				// GUI용 매트릭스
	
	/// <summary>
	/// Set when a press lands on the back button; a release must also land inside it before
	/// BackButtonClick is scheduled.
	/// </summary>
	private bool m_bBackBTClicked;
	
	/// <summary>
	/// Current step: 0-3 are the intro, 4-6 the pick animation and info panel, 7-15 fill the stars,
	/// 16-31 open the card step, 32-34 flip a card, and 100, 200 and 300 are idle states where
	/// clicks are taken.
	/// </summary>
	private int m_iEventIndex;				// 이벤트 검색 변수
	
	/// <summary>
	/// Time of the last animation tick; every timed step reads it and each step change resets it so
	/// the next step's timing starts from zero.
	/// </summary>
	private float m_fLastTime;
	private float m_fLastTextAniTime;
	
	/// <summary>
	/// Each animated element has a current position that UIEvent moves each tick and a target where
	/// it stops and is clamped.
	/// </summary>
	private float m_fTopMenuPos;
	private float m_fTopMenuWantPos;
	private float m_fLefCharInfoPos;
	private float m_fLeftCharInfoWantPos;
	private float m_fSpeedImgPos;
	private float m_fPowerImgPos;
	private float m_fLuckyImgPos;
	private float m_fSpeedImgWantPos;
	private float m_fPowerImgWantPos;
	private float m_fLuckyImgWantPos;
	
	/// <summary>
	/// Alpha of the side-slot art; event 16 lowers it from 1 to 0 before the card step replaces the
	/// character art.
	/// </summary>
	private float m_fFadeAlpha;
	
	/// <summary>
	/// Whether each base art is drawn; once a character is picked the same flags mean the left
	/// (Light), middle (Red) and right (Lemon) side slots, whatever character sits there.
	/// </summary>
	private bool m_bShowFresh;
	private bool m_bShowLight;
	private bool m_bShowRed;
	private bool m_bShowLemon;
	
	/// <summary>
	/// White overlay flags; they are also the pressed marker, since a release only commits when the
	/// overlay for the same area was turned on by the press.
	/// </summary>
	private bool m_bShowWhiteFresh;
	private bool m_bShowWhiteLight;
	private bool m_bShowWhiteRed;
	private bool m_bShowWhiteLemon;
	
	/// <summary>
	/// Set in event 6; turns on the sliding star panel in OnGUI.
	/// </summary>
	private bool m_bShowCharInfo;
	private bool m_bShowCardSelect;
	private bool m_bShowNextButton;
	
	// 화면에 뿌려줄 캐릭터
	//  1:프레쉬  2:라이트  3:레드  4:레몬
	private int m_iChracterID;
	
	/// <summary>
	/// Set at the start of event 5; switches OnGUI from the four-character grid to the
	/// chosen-character layout.
	/// </summary>
	private bool m_bSelect;					// 선택 했는가
	
	/// <summary>
	/// Per-character overlay alphas; the flash steps lower them by 8*deltaTime per frame and wrap
	/// them back to 1 below 0, and the idle grid state keeps them at 0.5.
	/// </summary>
	private float m_fFreshAlpha;			// 프레쉬 캐릭터 알파 값
	private float m_fLightAlpha;			// 라이트 캐릭터 알파 값
	private float m_fRedAlpha;				// 캐릭터 알파 값
	private float m_fLemonAlpha;			// 캐릭터 알파 값
	
	// 카드 선택 관련
	private float[] m_fCardPos;
	/// <summary>
	/// Slot frame visibility and fade alpha (m_fCardPos) for the six card slots; the seventh entry
	/// is allocated but not drawn.
	/// </summary>
	private bool[] m_bShowCardSlot;
	
	// 마지막에 서렉트 하기위해
	struct CardInfo
	{
		/// <summary>
		/// CARD_MAX marks an empty slot; Start sets it on all seven entries before filling the
		/// owned cards from index 0.
		/// </summary>
		public GMain.CARD_TYPE cardType;
		public int		iCardBack;
		/// <summary>
		/// texShow points at either texFront or texBack; comparing it with texFront is how the code
		/// tells an unapplied card (front) from an applied one (back).
		/// </summary>
		public Texture2D texShow;
		public Texture2D texFront;
		public Texture2D texBack;
		/// <summary>
		/// Set one slot at a time in event 29; only shown cards are drawn and can be clicked.
		/// </summary>
		public bool bShow;
	}
	
	/// <summary>
	/// Holds seven entries, filled from index 0 up to the owned card count.
	/// </summary>
	private CardInfo[] m_CardLlist;			// 획득한 카드 리스트
	/// <summary>
	/// Taken from the size of GMain's user card list; when it is zero the next button becomes a
	/// start button and the card step is skipped.
	/// </summary>
	private int m_iCardCount;				// 획득한 카드 수
	
	/// <summary>
	/// -1 means no card of that kind is applied; otherwise it is the m_CardLlist index of the
	/// applied card.
	/// </summary>
	private int m_iSelBattCard;				// 배트 교환 카드 index
	private int m_iSelEquipCard;			// 장비 교환 카드 index
	
	/// <summary>
	/// The card applied before the latest pick of the same kind; event 32 uses it to take off that
	/// card's stats and event 33 flips it back.
	/// </summary>
	private int m_iBeforeSelBattCard;		// 배트 교환 카드 index(되돌리지용)
	private int m_iBeforeSelEquipCard;		// 장비 교환 카드 index(되돌리지용)
	
	/// <summary>
	/// Scan position for event 29, which reveals one owned card per tick.
	/// </summary>
	private int m_iCardAniIndex;
	
	/// <summary>
	/// Card under the press; the release only acts on the card with this index, so pressing one
	/// card and releasing on another does nothing.
	/// </summary>
	private int m_iTouchCard;				// 클릭시 인덱스
	/// <summary>
	/// Card being flipped; ShowHasCards scales only this card by m_fCardRot and event 32 reads its
	/// type.
	/// </summary>
	private int m_iSelCard;					// 선택한 카드
	
	// 카드 회전 관련
	float m_fCardRot;
	
	// 텍스트 이미지
	private Texture2D[] m_texSpeedAni;
	/// <summary>
	/// Ten-frame image sequences for the Speed, Power and Lucky bonus text; PlayTextAnimation
	/// copies the current frame into the m_texShow fields.
	/// </summary>
	private Texture2D[] m_texPowerAni;
	private Texture2D[] m_texLuckyAni;
	private Texture2D	m_texShowSpeedAni;
	private Texture2D	m_texShowPowerAni;
	private Texture2D	m_texShowLuckyAni;
	
	/// <summary>
	/// Where each bonus text sequence is drawn and whether it is showing; index 0 is speed, 1
	/// power, 2 lucky.
	/// </summary>
	private Rect[] m_rcTextAni;
	private bool[] m_bShowTextAni;
	private int m_iTextAniIndex;
	
	/// <summary>
	/// Star counts per stat (0 speed, 1 power, 2 lucky): white is the row of outline stars, yellow
	/// the filled value, which card bonuses can push past 6.
	/// </summary>
	private struct CharState
	{
		/// <summary>
		/// As a struct, copies share these arrays, because the arrays are reference types.
		/// </summary>
		public int[] m_iWhiteStarCount;
		public int[] m_iYellowStarCount;
		
		/// <summary>
		/// Only allocates when both arrays are null, so a second call keeps the current counts.
		/// </summary>
		public void Init()
		{
			if(m_iWhiteStarCount != null && m_iYellowStarCount != null)
				return;
			
			// 초기화를 한다 입력만 받아서 수정가능 외부에서 증감으로 받고 싶지는 않은데..
			m_iWhiteStarCount = new int[3];
			m_iYellowStarCount = new int[3];			
		}
		
		/// <summary>
		/// Zeroes all six counts; Init must run first or the arrays are still null.
		/// </summary>
		public void Reset()
		{
			m_iWhiteStarCount[0] = 0;
			m_iWhiteStarCount[1] = 0;
			m_iWhiteStarCount[2] = 0;
			
			m_iYellowStarCount[0] = 0;
			m_iYellowStarCount[1] = 0;
			m_iYellowStarCount[2] = 0;
		}
	}
	
	/// <summary>
	/// The stars OnGUI draws for the shown character; UIEvent fills them and GoButtonClick passes
	/// the yellow counts on.
	/// </summary>
	private CharState m_CharState;			// 캐릭터 정보(화면에 보여주기 위한)
	
	/// <summary>
	/// The spawned character model, typed as Object and cast to GameObject where used;
	/// ShowSelectCharacter destroys the old one before spawning a new one.
	/// </summary>
	private Object m_selectCharacterOBJ;
	
	/// <summary>
	/// Found by name in Start; its renderer is turned on when the next button opens the card step.
	/// </summary>
	private GameObject m_Cube2OBJ;			// 큐브2 객체 받아오위해
	
	PlaySound sndPlay;
	
	// 외부
	GMain m_GMainInst;						// 메인 인스턴스
	/// <summary>
	/// Star targets for the info panel: events 9, 12 and 15 count the yellow stars up to iSpeed,
	/// iPower and iLucky.
	/// </summary>
	GMain.CharInfo m_selChar;				// 화면에 보여지는 캐릭터 정보
	
	// 배트 관련
	GameObject m_Bat00;
	/// <summary>
	/// Bat meshes found under the model by InitBatOBJ; exactly one is active at a time, with bat00
	/// as the default.
	/// </summary>
	GameObject m_Bat01;				// 보여지는 구분 다른 오브젝트 참조 하지 말것
	GameObject m_Bat02;
	GameObject m_Bat03;
	GameObject m_Bat04;
	
	// 몸체
	GameObject m_Body;
	
	// 문자
	GUIStyle m_FontStyle;
	/// <summary>
	/// m_FontStyle draws prices beside locks, m_FontPopupStyle the price inside the buy popup, and
	/// m_FontPoint the point total in the top menu.
	/// </summary>
	GUIStyle m_FontPopupStyle;
	GUIStyle m_FontPoint;
	
	// 시작 함수
	void Start ()
	{
		// Cached singleton; later code also calls GMain.GetInstance() directly, and both reach the
		// same object.
		m_GMainInst = GMain.GetInstance();
		
		// 템플릿
		m_texBackground 		= (Texture2D)Resources.Load("UI/Common/Sub_BG");
		
		// 다음버튼
		m_NextButtonStyle = new GUIStyle();
		// Normal and pressed backgrounds come from inspector-assigned textures, so these styles
		// need those fields set before Start runs.
		m_NextButtonStyle.normal.background = m_texNextButton;
		m_NextButtonStyle.active.background = m_texNextButtonOn;
		
		m_NextBTColor = Color.white;
		m_bNextBTColor = true;
		
		// 시작버튼
		m_StartButtonStyle = new GUIStyle();
		m_StartButtonStyle.normal.background = m_texStartButton;
		m_StartButtonStyle.active.background = m_texStartButtonOn;
		
		// 구매버튼
		m_BuyButtonStyle = new GUIStyle();
		m_BuyButtonStyle.normal.background = m_texBuyButton;
		m_BuyButtonStyle.active.background = m_texBuyButtonOn;
		
		// 카드 선택 배경
		m_texSelectCard			= (Texture2D)Resources.Load("UI/SpecialCardSelect/cardChioceBG");
		// The top menu texture is replaced with a different one when the card step opens.
		m_texTopMenu 			= (Texture2D)Resources.Load("UI/CharacterSelect/Character_topmenu");
		m_texBackButtonOn 			= (Texture2D)Resources.Load("UI/Common/Character_backOn");
		
		// 해골 캐릭터
		m_texFresh 				= (Texture2D)Resources.Load("UI/CharacterSelect/Character_main/Characher_main_frash");
		m_texLight 				= (Texture2D)Resources.Load("UI/CharacterSelect/Character_main/Characher_main_light");
		m_texRed 				= (Texture2D)Resources.Load("UI/CharacterSelect/Character_main/Characher_main_red");
		m_texLemon 				= (Texture2D)Resources.Load("UI/CharacterSelect/Character_main/Characher_main_lemon");
		
		// 선택한 캐릭터
		m_texSelFresh			= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_flash");
		m_texSelLight 			= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_light");
		m_texSelLight2 			= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_light02");
		m_texSelRed 			= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_red");
		m_texSelRed2 			= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_red02");
		m_texSelLemon 			= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_lemon");
		
		m_texWhiteFresh			= (Texture2D)Resources.Load("UI/CharacterSelect/Character_main/Characher_main_frash_white");
		m_texWhiteLight 		= (Texture2D)Resources.Load("UI/CharacterSelect/Character_main/Characher_main_light_white");
		m_texWhiteRed 			= (Texture2D)Resources.Load("UI/CharacterSelect/Character_main/Characher_main_red_white");
		m_texWhiteLemon 		= (Texture2D)Resources.Load("UI/CharacterSelect/Character_main/Characher_main_lemon_white");
		
		m_texChoiceWhiteFresh	= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_flash_white");
		m_texChoiceWhiteLight	= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_light_white");
		m_texChoiceWhiteLight2	= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_light02_white");
		m_texChoiceWhiteRed		= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_red_white");
		m_texChoiceWhiteRed2	= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_red02_white");
		m_texChoiceWhiteLemon	= (Texture2D)Resources.Load("UI/CharacterSelect/Character_sub/Character_choice_lemon_white");
		
		m_texStarBG 			= (Texture2D)Resources.Load("UI/Common/Character_StarBG");
		m_texWhiteStar	 		= (Texture2D)Resources.Load("UI/Common/Character_StarOFF");
		m_texYellowStar	 		= (Texture2D)Resources.Load("UI/Common/Character_StarON");
		
		// 최초 빈 카드
		m_texEmptyCard			= (Texture2D)Resources.Load("UI/Common/Itembox");
		
		// 텍스트
		m_texSpeed 				= (Texture2D)Resources.Load("UI/Common/Character_Text_speed");
		m_texPower 				= (Texture2D)Resources.Load("UI/Common/Character_Text_power");
		m_texLucky 				= (Texture2D)Resources.Load("UI/Common/Character_Text_lucky");
		
		// 문자
		m_FontStyle = new GUIStyle();
		// Bold white text right-aligned at size 20, so the price ends at the right edge of its
		// label box.
		m_FontStyle.fontStyle = FontStyle.Bold;
		m_FontStyle.alignment = TextAnchor.MiddleRight;
		m_FontStyle.normal.textColor = Color.white;
		m_FontStyle.fontSize = 20;
		
		m_FontPopupStyle = new GUIStyle();
		m_FontPopupStyle.fontStyle = FontStyle.Bold;
		m_FontPopupStyle.alignment = TextAnchor.MiddleRight;
		m_FontPopupStyle.normal.textColor = Color.black;
		m_FontPopupStyle.fontSize = 20;
		
		m_FontPoint = new GUIStyle();
		// The font asset is loaded by path; if it is missing the style falls back to the default
		// GUI font.
		m_FontPoint.font = (Font)Resources.Load("Fonts/MALGUN", typeof(Font));
		m_FontPoint.alignment = TextAnchor.MiddleCenter;
		m_FontPoint.normal.textColor = Color.white;
		m_FontPoint.fontStyle = FontStyle.Bold;
		
		// Back button hit area in the top-left corner, in layout units; Update and OnGUI both use
		// this same rect.
		m_rcBackBT = new Rect(0.0f, 0.0f, 260.0f, 130.0f);
		
		// 화면 사이즈 구하기
		m_vScreen.x = Screen.width;
		m_vScreen.y = Screen.height;
		
		// 버튼들 편하게 위치 잡아주기 위해서 화면 사이즈 비율 구함
		m_vScaleOffset.x = Screen.width / 960.0f;
		// Together with the matrix below, this scales the 960x640 layout to the real screen, so
		// every Rect in this class is in layout units.
		m_vScaleOffset.y = Screen.height / 640.0f;
		
		// UI 매트릭스 구함
		m_UIMat = Matrix4x4.Scale(new Vector3(m_vScaleOffset.x, m_vScaleOffset.y, 1.0f));
		
		// Input and timing state starts clean; m_fLastTime starts now, so event 0 begins ticking
		// on the first frame after 0.01s.
		m_bBackBTClicked = false;
		
		m_iEventIndex = 0;
		m_fLastTime = Time.time;
		m_fLastTextAniTime = 0.0f;
		
		// The menu starts fully above the screen at minus its height (148) and slides to -8; event
		// 0 overshoots to -3 in steps of 10 and event 1 backs off to -8 in steps of 1.
		m_fTopMenuPos = -148.0f;			// 초기에서 8씩 밀림
		m_fTopMenuWantPos = -8.0f;

		// Moves in steps of 50: seven steps reach exactly 0, which is not past the target, so the
		// eighth reaches 50 and is clamped to 0.
		m_fLefCharInfoPos = -350.0f;
		m_fLeftCharInfoWantPos = 0.0f;
		
		// Each label starts 282 left of its target plus a 20 gap between rows; at 30 per tick
		// speed takes 10 ticks (-237 to 63, clamped to 45), power 9 and lucky 7.
		m_fSpeedImgPos = -237.0f;
		m_fPowerImgPos = -217.0f;
		m_fLuckyImgPos = -197.0f;
		
		m_fSpeedImgWantPos = 45.0f;
		m_fPowerImgWantPos = 25.0f;			// 5씩+   20
		m_fLuckyImgWantPos = 5.0f;
		
		// All characters start hidden; event 2 reveals them one by one.
		m_bShowFresh = false;
		m_bShowLight = false;
		m_bShowRed = false;
		m_bShowLemon = false;
		
		m_bShowWhiteFresh = false;
		m_bShowWhiteLight = false;
		m_bShowWhiteRed = false;
		m_bShowWhiteLemon = false;
		
		m_bShowCharInfo = false;
		m_bShowCardSelect = false;
		m_bShowNextButton = false;
		// Set before its declaration further down, which C# allows for fields; m_bShowNoPointPopup
		// is not set here and keeps the default false.
		m_bShowBuyPopup = false;
		
		m_iChracterID = 0;
		
		// Full alpha while the intro flashes; event 3 ends by setting all four to 0.5 for the idle
		// pressed highlight.
		m_fFreshAlpha = 1.0f;
		m_fLightAlpha = 1.0f;
		m_fRedAlpha = 1.0f;
		m_fLemonAlpha = 1.0f;
		
		m_bSelect = false;
		
		m_fFadeAlpha = 1.0f;
		
		// 카드 슬롯(처음 6개 것은 초기화 하면서 행당 인덱스에 메모리 할당을 해야하는가)
		m_fCardPos = new float[7];
		m_bShowCardSlot = new bool[7];
		m_CardLlist = new CardInfo[7];			
		
		// 카드 위치 , TRUE면 보임, 카드 타입 초기화
		for(int i = 0;i < 7;i++)
		{
			m_fCardPos[i] = 0.0f;
			m_bShowCardSlot[i] = false;
			// CARD_MAX marks the slot as empty for event 29's reveal scan.
			m_CardLlist[i].cardType = GMain.CARD_TYPE.CARD_MAX;
			m_CardLlist[i].iCardBack = 0;
			m_CardLlist[i].bShow = false;
		}
		
		m_iCardCount = 0;
		
		// No bat or equip card is applied at the start, so GoButtonClick passes -1 for whatever is
		// left unapplied.
		m_iSelBattCard = -1;
		m_iSelEquipCard = -1;
		
		// No previous card yet, so the first flip of each kind goes straight back to idle state
		// 300.
		m_iBeforeSelBattCard = -1;
		m_iBeforeSelEquipCard = -1;
		
		m_iCardAniIndex = 0;
		m_iTouchCard = -1;
		m_iSelCard = -1;
		
		// Horizontal scale of the flipping card: events 32 and 33 lower it from 1 to below -1,
		// then set it back to 1.
		m_fCardRot = 1.0f;
		
		// 증가할 캐릭터 정보 리셋(캐싱된 정보에 문제가 생기기때문?)
		GMain.GetInstance().ResetCharInfo();

		// 텍스트 이미지
		m_texSpeedAni = new Texture2D[10];
		m_texPowerAni = new Texture2D[10];
		m_texLuckyAni = new Texture2D[10];
		// Frame paths are made by appending i + 1 to the prefix, so i = 0 gives "...0001" and i =
		// 9 gives "...00010".
		for(int i = 0;i < 10;i++)
		{
			// All ten frames of each stat are loaded here, before any animation plays.
			m_texSpeedAni[i] = (Texture2D)Resources.Load("UI/SpecialCardSelect/Speed/Item_Speed000" + (i + 1));
			m_texPowerAni[i] = (Texture2D)Resources.Load("UI/SpecialCardSelect/Power/Item_Power000" + (i + 1));
			m_texLuckyAni[i] = (Texture2D)Resources.Load("UI/SpecialCardSelect/Lucky/Item_Lucky000" + (i + 1));
		}
		
		// 보여지는 문자
		m_texShowSpeedAni = m_texSpeedAni[0];
		// Frame 0 is shown until PlayTextAnimation advances the frames.
		m_texShowPowerAni = m_texPowerAni[0];
		m_texShowLuckyAni = m_texLuckyAni[0];
		
		m_iTextAniIndex = 0;
		
		// TextAni Rect
		m_rcTextAni = new Rect[3];
		m_bShowTextAni = new bool[3];
		for(int i = 0;i < 3;i++)
		{
			// Three text rows 800x142 at y = 150, 250 and 350, all starting at x = 80.
			m_rcTextAni[i] = new Rect(80.0f, 150 + (i * 100), 800, 142);
			m_bShowTextAni[i] = false;
		}
		
		// 로컬 카드 정보
		ArrayList obj = m_GMainInst.GetUserCardInfo();
		
		// 보유한 카드 수 구함
		m_iCardCount = obj.Count;
		
		// 보유한 카드 정보 구함
		for(int i = 0;i < m_iCardCount;i++)
		{
			// 로컬 카드 정보 구함
			GMain.CardData cardData = m_GMainInst.GetCardData((int)obj[i]);
			// Each list entry is cast to int and used as a card id for GMain's card data; only the
			// type is kept.
			m_CardLlist[i].cardType = cardData.cardType;
			
			// 보여지는 텍스쳐 구함
			m_CardLlist[i].texFront = m_GMainInst.GetCardImageFront(cardData.cardType);
			m_CardLlist[i].texBack = m_GMainInst.GetCardImageBack(cardData.cardType);
			// Cards start face up, which the code treats as not applied.
			m_CardLlist[i].texShow	= m_CardLlist[i].texFront;
		}
		
		// 맨처음 정보 구함(꼭 여기서해야하나?)
		m_CharState = new CharState();
		m_CharState.Init();
		m_CharState.Reset();
		
		// 캐릭터 오브젝트
		m_selectCharacterOBJ = null;
		// GameObject.Find returns null when no active object has this name; the card step later
		// turns on its renderer.
		m_Cube2OBJ = GameObject.Find("Cube2");
		
		// 신타입 지정
		GMain.SetNowSceneType(GMain.SCENE_TYPE.SCENE_CHAR_SELECT);
		
		// 버튼 소리
		if(Application.isPlaying)
		{
			// The component is added to the main camera and then fetched from it; both sound calls
			// in Start and all later clicks use sndPlay.
			Camera.mainCamera.gameObject.AddComponent<PlaySound>();
			sndPlay = Camera.main.GetComponent<PlaySound>();
			
			// 메인메뉴 올라오는 소리
			sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_TOPMENU);
		}
		
		// 카메라 줌설정
		Camera.mainCamera.orthographicSize = 1.3f;
	}
	
	bool m_bShowBuyPopup;
	bool m_bShowNoPointPopup;
	
	/// <summary>
	/// Per-frame input. An open popup takes every click, then UIEvent both advances any running
	/// animation and reports whether one is running; a press only highlights a target and a release
	/// on the same target commits it.
	/// </summary>
	void Update()
	{
		// 구매 팝업 보연는 상황이면 구매 팝업만 보이고 끝낸다
		if(m_bShowBuyPopup == true)
		{
			// Passing true makes the popup handle input only; OnGUI_Button calls the same method
			// with false to draw it.
			OnGUI_BuyPopup(true);
			return;
		}
		
		// 포인트 팝업
		if(m_bShowNoPointPopup == true)
		{
			// Same split as the buy popup: true handles the click, and OnGUI_Button draws it.
			OnGUI_NoPointPopup(true);
			return;
		}
		
		// 이벤트를 실행중인지 아닌지
		if(UIEvent() == false)
		{
			// 버튼 처리 누를때
			if(Input.GetMouseButtonDown(0))
			{
				// 마우스 좌표
				Vector2 vMPos = new Vector2(Input.mousePosition.x / m_vScaleOffset.x, 640.0f - Input.mousePosition.y / m_vScaleOffset.y);
				
				// The position is divided by the scale and y is flipped, because
				// Input.mousePosition starts at the bottom-left while GUI starts at the top-left;
				// on a 1920x1280 screen a click at (960, 1280) becomes (480, 0).
				if(m_rcBackBT.Contains(vMPos) == true)
				{
					// Only marks the press; the release branch below schedules BackButtonClick
					// after 0.2s when the release is also inside the rect, and any release clears
					// the mark.
					m_bBackBTClicked = true;
				}
				else if(m_iChracterID == 0)
				{
					// 캐릭터 선택 영역
					Rect rcFresh = new Rect(0.0f, 110.0f, 200.0f, 400.0f);
					Rect rcLight = new Rect(280.0f, 200.0f, 170.0f, 450.0f);
					Rect rcRed = new Rect(510.0f, 100.0f, 170.0f, 370.0f);
					Rect rcLemon = new Rect(750.0f, 200.0f, 210.0f, 440.0f);
					
					if(rcFresh.Contains(vMPos))
					{
						// The white overlay is both the pressed highlight and the marker the
						// release checks.
						m_bShowWhiteFresh = true;
					}
					else if(rcLight.Contains(vMPos))
					{
						m_bShowWhiteLight = true;
					}
					else if(rcRed.Contains(vMPos))
					{
						m_bShowWhiteRed = true;
					}
					else if(rcLemon.Contains(vMPos))
					{
						m_bShowWhiteLemon = true;
					}	
				}
				else if(m_iEventIndex == 300)
				{
					// Top-row cards are 190x255 at x = 354 + 200*i, y = 82; for i = 1 the hit area
					// spans x 554 to 744.
					for(int i = 0;i < 3;i++)
					{
						if(m_CardLlist[i].bShow == true)
						{
							Rect rcCard = new Rect(354 + (200 * i), 82.0f, 190, 255);
							if(rcCard.Contains(vMPos))
							{
								// Only shown cards can be hit, and the first match wins.
								m_iTouchCard = i;
								break;
							}
						}
					}
					
					// 맞지 않았으면 다시 시도
					if(m_iTouchCard == -1)
					{
						// The bottom row uses the same x positions at y = 352, and its card
						// indices are i + 3.
						for(int i = 0;i < 3;i++)
						{
							if(m_CardLlist[i + 3].bShow == true)
							{
								Rect rcCard = new Rect(354 + (200 * i), 352.0f, 190, 255);
								if(rcCard.Contains(vMPos))
								{
									m_iTouchCard = i + 3;
									break;
								}
							}
						}	
					}
				}
				else if(m_bSelect == true)
				{
					// Hit areas for the three side slots in the chosen layout; Light, Red and
					// Lemon name the left, middle and right slot, not the character drawn there.
					Rect rcLight = new Rect(376.0f, 237.0f, 144.0f, 400.0f);
					Rect rcRed = new Rect(565.0f, 100.0f, 180.0f, 312.0f);
					Rect rcLemon = new Rect(779.0f, 218.0f, 180.0f, 419.0f);
					
					if(rcLight.Contains(vMPos))
					{
						m_bShowWhiteLight = true;
						// Half alpha gives a dim pressed look; event 5 resets the alphas to 1 once
						// a change is made.
						m_fLightAlpha = 0.5f;
					}
					else if(rcRed.Contains(vMPos))
					{
						m_bShowWhiteRed = true;
						m_fRedAlpha = 0.5f;
					}
					else if(rcLemon.Contains(vMPos))
					{
						m_bShowWhiteLemon = true;
						m_fLemonAlpha = 0.5f;
					}					
				}
			}
			
			// 버튼 처리 땔때
			if(Input.GetMouseButtonUp(0))
			{
				// 마우스 좌표
				Vector2 vMPos = new Vector2(Input.mousePosition.x / m_vScaleOffset.x, 640.0f - Input.mousePosition.y / m_vScaleOffset.y);
				
				// 시작전 버튼일때 백버튼 동작
				if(m_bBackBTClicked == true && m_rcBackBT.Contains(vMPos) == true)
				{
					// 버튼 백버튼 소리(다운시)
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);
					
					// 약간의 지연 후 메인 메뉴로 간다
					Invoke("BackButtonClick", 0.2f);
				}
				else if(m_iChracterID == 0)
				{
					// 캐릭터 선택 영역
					Rect rcFresh = new Rect(0.0f, 110.0f, 200.0f, 400.0f);
					// Same grid rects as on press; a character is only picked when both the press
					// and the release fall inside its area.
					Rect rcLight = new Rect(280.0f, 200.0f, 170.0f, 450.0f);
					Rect rcRed = new Rect(510.0f, 100.0f, 170.0f, 370.0f);
					Rect rcLemon = new Rect(750.0f, 200.0f, 210.0f, 440.0f);
					
					// 캐릭터 선택
					if(m_bShowWhiteFresh == true && rcFresh.Contains(vMPos))
					{
						// The ID follows the grid order: 1 Fresh, 2 Light, 3 Red, 4 Lemon.
						m_iChracterID = 1;
					}
					else if(m_bShowWhiteLight == true && rcLight.Contains(vMPos))
					{
						m_iChracterID = 2;
					}
					else if(m_bShowWhiteRed == true && rcRed.Contains(vMPos))
					{
						m_iChracterID = 3;
					}
					else if(m_bShowWhiteLemon == true && rcLemon.Contains(vMPos))
					{
						m_iChracterID = 4;
					}
					
					// 선택 됫음
					if(m_iChracterID != 0)
					{
						// Event 4 flashes the grid and hides it, then event 5 shows the side slots
						// and event 6 the info panel.
						m_iEventIndex = 4;
						
						// Alphas go back to full so the pick flash starts opaque instead of at the
						// idle 0.5.
						m_fFreshAlpha = 1.0f;
						m_fLightAlpha = 1.0f;
						m_fRedAlpha = 1.0f;
						m_fLemonAlpha = 1.0f;
						
						// Event 4 times its phases from this moment.
						m_fLastTime = Time.time;
						
						// 메인메뉴에서 적용 됨
						m_GMainInst.m_iSelCharacter = m_iChracterID;
						
						// 캐릭터 선택시 정보 구함
						m_selChar = m_GMainInst.GetCharInfo(m_iChracterID - 1);

						// 캐릭터 선택시 소리
						sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_CHAR_SELECT);
					}
				}
				else if(m_iEventIndex == 300)
				{
					// 윈도우(위)
					for(int i = 0;i < 3;i++)
					{
						// 카드가 있으면
						if(m_CardLlist[i].bShow == true)
						{
							// Card hit area, matching the one used on press.
							Rect rcCard = new Rect(354 + (200 * i), 82.0f, 190, 255);
							// The release has to land on the same card that was pressed.
							if(m_iTouchCard == i && rcCard.Contains(vMPos) == true)
							{
								// 선택시 소리
								sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_CARD_CHOOSE);
								
								// 장비(뒤집는) 카드
								if(m_CardLlist[m_iTouchCard].cardType > GMain.CARD_TYPE.CARD_RED)
								{
									// 같은 것 선택시 미적용
									if(m_iSelEquipCard == m_iTouchCard)
									{
										// Picking the applied equip card again clears it; the
										// shared code below sees its back face and sends it to
										// event 32, which removes its stats and flips it to the
										// front.
										m_iSelEquipCard = -1;
										m_iBeforeSelEquipCard = -1;
										GMain.GetInstance().m_iSelEquip = 0;
										
										// The looping sound shows how many kinds are applied:
										// LOOP2 when both a bat and an equip card are applied,
										// LOOP1 when one is, and silence when none is.
										SetEquip(0);
										
										// 배틀카드 선택한게 있으면 이펙트 소리 루프
										if(m_iSelBattCard != -1)
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP1, true);
										else
											sndPlay.StopToButtonSound();
									}
									else
									{
										// 이전 선택 인덱스 기억
										m_iBeforeSelEquipCard = m_iSelEquipCard;
										
										// 선택한 배틀 카드 저장(뒤집기 할때 사용)
										m_iSelEquipCard = m_iTouchCard;
										
										// 장비 교체 활성화
										if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_BRONZE)
										{	
											// Bronze, silver and gold map to equip 1, 2 and 3,
											// both in GMain and in SetEquip's body texture; the
											// previous equip index is kept so event 32 can flip
											// that card back.
											GMain.GetInstance().m_iSelEquip = 1;
											SetEquip(1);
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_SILVER)
										{
											GMain.GetInstance().m_iSelEquip = 2;
											SetEquip(2);
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_GOLD)
										{
											GMain.GetInstance().m_iSelEquip = 3;
											SetEquip(3);
										}
										
										// 배틀카드 선택한게 있으면 이펙트 소리 루프
										if(m_iSelBattCard != -1)
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP2, true);
										else
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP1, true);
									}
								}
								// 캐릭터 속성 변경
								else
								{
									// 같은것 선택시 미적용상태로 돌림
									if(m_iSelBattCard == m_iTouchCard)
									{
										// Picking the applied bat card again clears it and brings
										// back the default bat00.
										m_iSelBattCard = -1;
										m_iBeforeSelBattCard = -1;
										
										// 배터리 기본으로
										m_Bat00.active = true;
										m_Bat01.active = false;
										m_Bat02.active = false;
										m_Bat03.active = false;
										m_Bat04.active = false;
										
										// 0 tells GMain no bat card is in use.
										GMain.GetInstance().m_iSelBat = 0;
										
										// 장비 선택한게 있으면 이펙트 소리 루프
										if(m_iSelEquipCard != -1)
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP1, true);
										else
											sndPlay.StopToButtonSound();
									}
									else
									{
										// 이전 선택 인덱스 기억
										m_iBeforeSelBattCard = m_iSelBattCard;
										
										// 선택한 배틀 카드 저장(뒤집기 할때 사용)
										m_iSelBattCard = m_iTouchCard;
										
										// 다른 배틀카드 선택(배틀 변경)
										m_Bat00.active = false;
										m_Bat01.active = false;
										m_Bat02.active = false;
										m_Bat03.active = false;
										m_Bat04.active = false;
										
										// 배틀 교체 활성화
										if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_FRESH)
										{
											// FRESH, LIGHT, RED and LEMON cards map to bats 1 to 4
											// and to the same m_iSelBat value.
											m_Bat01.active = true;
											GMain.GetInstance().m_iSelBat = 1;
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_LIGHT)
										{
											m_Bat02.active = true;
											GMain.GetInstance().m_iSelBat = 2;
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_RED)
										{
											m_Bat03.active = true;
											GMain.GetInstance().m_iSelBat = 3;
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_LEMON)
										{
											m_Bat04.active = true;
											GMain.GetInstance().m_iSelBat = 4;
										}
										
										// 장비 선택한게 있으면 이펙트 소리 루프
										if(m_iSelEquipCard != -1)
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP2, true);
										else
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP1, true);
									}								
								}
								
								// 현재 선택한카드
								m_iSelCard = m_iTouchCard;
								
								// A card showing its front gets the bonus text for each stat it
								// raises, and event 34 waits while PlayTextAnimation runs it and
								// then starts the flip (event 32). A card showing its back goes
								// straight to event 32, which flips it and removes its stats.
								int iSpeed = 0;
								int iPower = 0;
								int iLucky = 0;
								
								// 선택한 카드 종류의 능력치 구함
								GetCardState(m_CardLlist[m_iSelCard].cardType, ref iSpeed, ref iPower, ref iLucky);
								
								// 능력치 생긴다
								if( m_CardLlist[m_iSelCard].texShow == m_CardLlist[m_iSelCard].texFront )
								{
									// 스피드 증가된다
									if(iSpeed > 0)
										m_bShowTextAni[0] = true;
									
									// 파워 증가된다
									if(iPower > 0)
										m_bShowTextAni[1] = true;
									
									// 럭키 증가된다
									if(iLucky > 0)
										m_bShowTextAni[2] = true;
									
									// text 효과 이벤트
									m_iEventIndex = 34;
									
									// 텍스트 진행
									InvokeRepeating("PlayTextAnimation", 0.0f, 0.05f);
								}
								else
								{
									// 능력치 감소된다
									// 감소할때는 이펙트 없음
									m_iEventIndex = 32;
								}
								
								// Stops after the first matching card, so one release changes at
								// most one card.
								break;
							}
						}
					}	
					
					// 아래
					for(int i = 0;i < 3;i++)
					{
						// 카드가 있으면
						if(m_CardLlist[i + 3].bShow == true)
						{
							// The bottom row does exactly what the top row does, with index i + 3;
							// a change to one copy needs the same change in the other.
							Rect rcCard = new Rect(354 + (200 * i), 352.0f, 190, 255);
							// The release has to land on the same bottom-row card that was
							// pressed.
							if(m_iTouchCard == i + 3 && rcCard.Contains(vMPos) == true)
							{
								// 선택시 소리
								sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_CARD_CHOOSE);
								
								// 장비(뒤집는) 카드
								if(m_CardLlist[m_iTouchCard].cardType > GMain.CARD_TYPE.CARD_RED)
								{
									// 같은 것 선택시 미적용
									if(m_iSelEquipCard == m_iTouchCard)
									{
										m_iSelEquipCard = -1;
										m_iBeforeSelEquipCard = -1;
										GMain.GetInstance().m_iSelEquip = 0;
										
										SetEquip(0);
										
										// 배틀카드 선택한게 있으면 이펙트 소리 루프
										if(m_iSelBattCard != -1)
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP1, true);
										else
											sndPlay.StopToButtonSound();
									}
									else
									{
										// 이전 선택 인덱스 기억
										m_iBeforeSelEquipCard = m_iSelEquipCard;
										
										// 선택한 배틀 카드 저장(뒤집기 할때 사용)
										m_iSelEquipCard = m_iTouchCard;
										
										// 장비 교체 활성화
										if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_BRONZE)
										{	
											GMain.GetInstance().m_iSelEquip = 1;
											SetEquip(1);
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_SILVER)
										{
											GMain.GetInstance().m_iSelEquip = 2;
											SetEquip(2);
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_GOLD)
										{
											GMain.GetInstance().m_iSelEquip = 3;
											SetEquip(3);
										}
										
										// 배틀카드 선택한게 있으면 이펙트 소리 루프
										if(m_iSelBattCard != -1)
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP2, true);
										else
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP1, true);
									}							
								}
								// 캐릭터 속성 변경
								else
								{
									// 같은것 선택시 미적용상태로 돌림
									if(m_iSelBattCard == m_iTouchCard)
									{
										m_iSelBattCard = -1;
										m_iBeforeSelBattCard = -1;
										
										// 배터리 기본으로
										m_Bat00.active = true;
										m_Bat01.active = false;
										m_Bat02.active = false;
										m_Bat03.active = false;
										m_Bat04.active = false;
										
										GMain.GetInstance().m_iSelBat = 0;
										
										// 장비 선택한게 있으면 이펙트 소리 루프
										if(m_iSelEquipCard != -1)
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP1, true);
										else
											sndPlay.StopToButtonSound();
									}
									else
									{
										// 이전 선택 인덱스 기억
										m_iBeforeSelBattCard = m_iSelBattCard;
										
										// 선택한 배틀 카드 저장(뒤집기 할때 사용)
										m_iSelBattCard = m_iTouchCard;
										
										// 다른 배틀카드 선택(배틀 변경)
										m_Bat00.active = false;
										m_Bat01.active = false;
										m_Bat02.active = false;
										m_Bat03.active = false;
										m_Bat04.active = false;
										
										// 배틀 교체 활성화
										if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_FRESH)
										{
											m_Bat01.active = true;
											GMain.GetInstance().m_iSelBat = 1;
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_LIGHT)
										{
											m_Bat02.active = true;
											GMain.GetInstance().m_iSelBat = 2;
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_RED)
										{
											m_Bat03.active = true;
											GMain.GetInstance().m_iSelBat = 3;
										}
										else if(m_CardLlist[m_iTouchCard].cardType == GMain.CARD_TYPE.CARD_LEMON)
										{
											m_Bat04.active = true;
											GMain.GetInstance().m_iSelBat = 4;
										}
										
										// 장비 선택한게 있으면 이펙트 소리 루프
										if(m_iSelEquipCard != -1)
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP2, true);
										else
											sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_CARD_LOOP1, true);
									}								
								}
								
								// 현재 선택한카드
								m_iSelCard = m_iTouchCard;
								
								int iSpeed = 0;
								int iPower = 0;
								int iLucky = 0;
								
								// 선택한 카드 종류의 능력치 구함
								GetCardState(m_CardLlist[m_iSelCard].cardType, ref iSpeed, ref iPower, ref iLucky);
								
								// 능력치 생긴다
								if( m_CardLlist[m_iSelCard].texShow == m_CardLlist[m_iSelCard].texFront )
								{
									// 스피드 증가된다
									if(iSpeed > 0)
										m_bShowTextAni[0] = true;
									
									// 파워 증가된다
									if(iPower > 0)
										m_bShowTextAni[1] = true;
									
									// 럭키 증가된다
									if(iLucky > 0)
										m_bShowTextAni[2] = true;
									
									// text 효과 이벤트
									m_iEventIndex = 34;
									
									// 텍스트 진행
									InvokeRepeating("PlayTextAnimation", 0.0f, 0.05f);
								}
								else
								{
									// 능력치 감소된다
									// 감소할때는 이펙트 없음
									m_iEventIndex = 32;
								}
								
								break;
							}
						}
					}					
				}
				else if(m_bSelect == true && m_bShowBuyPopup == false)
				{
					// 캐릭터 선택
					int iSelIndex = 0;
					
					// Same side-slot rects as on press; iSelIndex 2, 3 and 4 stand for the left,
					// middle and right slot.
					Rect rcLight = new Rect(376.0f, 237.0f, 144.0f, 400.0f);
					Rect rcRed = new Rect(565.0f, 100.0f, 180.0f, 312.0f);
					Rect rcLemon = new Rect(779.0f, 218.0f, 180.0f, 419.0f);
					
					if(m_bShowWhiteLight == true && rcLight.Contains(vMPos))
					{
						// Only counts when the press also turned on this slot's overlay.
						iSelIndex = 2;
					}
					else if(m_bShowWhiteRed == true && rcRed.Contains(vMPos))
					{
						iSelIndex = 3;
					}
					else if(m_bShowWhiteLemon == true && rcLemon.Contains(vMPos))
					{
						iSelIndex = 4;
					}
					
					// 선택 변경된다.
					if(m_iChracterID == 1)
					{
						// The slots show the other three characters in ascending ID order, so each
						// slot maps to one ID; for example with Red (3) chosen the slots hold
						// Fresh, Light and Lemon, and a middle-slot click (3) picks Light (2).
						if(iSelIndex == 2)			// 라이트 변경
							m_iChracterID = 2;
						else if(iSelIndex == 3)		// 레드 변경
							m_iChracterID = 3;
						else if(iSelIndex == 4)		// 레몬 변경
							m_iChracterID = 4;
					}
					else if(m_iChracterID == 2)
					{
						if(iSelIndex == 2)			// 프레쉬 변경
							m_iChracterID = 1;
						else if(iSelIndex == 3)		// 레드 변경
							m_iChracterID = 3;
						else if(iSelIndex == 4)		// 레몬 변경
							m_iChracterID = 4;
					}
					else if(m_iChracterID == 3)
					{
						if(iSelIndex == 2)			// 프레쉬 변경
							m_iChracterID = 1;
						else if(iSelIndex == 3)		// 라이트 변경
							m_iChracterID = 2;
						else if(iSelIndex == 4)		// 레몬 변경
							m_iChracterID = 4;
					}
					else if(m_iChracterID == 4)
					{
						if(iSelIndex == 2)			// 프레쉬 변경
							m_iChracterID = 1;
						else if(iSelIndex == 3)		// 라이트 변경
							m_iChracterID = 2;
						else if(iSelIndex == 4)		// 레드 변경
							m_iChracterID = 3;
					}
					
					// 변경됫음
					if(iSelIndex != 0)
					{
						// 캐릭터 선택시 소리
						sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_CHAR_SELECT);
						
						// 메인메뉴에서 적용 됨
						m_GMainInst.m_iSelCharacter = m_iChracterID;
						
						// 캐릭터 선택시 정보 구함
						m_selChar = m_GMainInst.GetCharInfo(m_iChracterID - 1);
						
						//-- 이벤트 재설정
						m_iEventIndex = 5;
						
						// Alphas go back to full for the flash in event 5, which runs next instead
						// of event 4.
						m_fFreshAlpha = 1.0f;
						m_fLightAlpha = 1.0f;
						m_fRedAlpha = 1.0f;
						m_fLemonAlpha = 1.0f;
						
						// On this path the info panel and labels are already at their targets, so
						// events 6, 8, 11 and 14 each finish on their first tick; event 6 then
						// loads the new intro text and spawns the new model.
						m_fLastTime = Time.time;
						
						// 캐릭터 리셋
						m_CharState.Reset();
						
						// NextButton 리셋
						m_bShowNextButton = false;
						
						// Blinking stops while the stars refill; event 15 starts it again.
						m_NextBTColor = Color.white;
						
						// 다음 버튼 깜빡임 해지
						CancelInvoke("NextButtonEffect");
					}	
				}
				
				// 버튼 리셋
				m_bBackBTClicked = false;
				// Every release clears the press state, whether or not anything was hit.
				m_bShowWhiteFresh = false;
				m_bShowWhiteLight = false;
				m_bShowWhiteRed = false;
				m_bShowWhiteLemon = false;
				
				// -1 means no card is pressed until the next press.
				m_iTouchCard = -1;
			}	
		}
	}
	
	// 아직 선택 안함 상태 그리기
	void OnGUI_NoSelect()
	{
		// 비선택시 캐릭터 선택 영역
		Rect[] rcSelect = new Rect[4];
		// Drawn areas for the four grid characters; they overlap widely, so clicks use the
		// narrower rects in Update.
		rcSelect[0] = new Rect(-1.0f		, 46		, 330.0f	, 594.0f);
		rcSelect[1] = new Rect(150.0f		, 61		, 410.0f	, 580.0f);
		rcSelect[2] = new Rect(411.0f		, 52		, 380.0f	, 590.0f);
		rcSelect[3] = new Rect(625.0f		, 50		, 335.0f	, 590.0f);
		
		// 자물쇠 및 비용 표시 영역
		Rect[] rcLock = new Rect[4];
		// Lock and price spots, all at y = 347 and spaced to match each character.
		rcLock[0] = new Rect(40.0f		, 347		, 128.0f	, 128.0f);
		rcLock[1] = new Rect(300.0f		, 347		, 128.0f	, 128.0f);
		rcLock[2] = new Rect(534.0f		, 347		, 128.0f	, 128.0f);
		rcLock[3] = new Rect(778.0f		, 347		, 128.0f	, 128.0f);
		
		// 캐릭터 해골
		bool[] bShow = new bool[4];
		// Copied into an array so the lock loop can index by character; a lock only appears once
		// the intro has revealed that character.
		bShow[0] = m_bShowFresh;
		bShow[1] = m_bShowLight;
		bShow[2] = m_bShowRed;
		bShow[3] = m_bShowLemon;
		
		// The incoming alpha is saved so the overlays can change GUI.color and then restore it.
		float fDefaultColor = GUI.color.a;
		
		// Base art first, then the overlays, so the white versions sit on top.
		if(m_bShowFresh)
			GUI.DrawTexture(rcSelect[0], m_texFresh, ScaleMode.StretchToFill);
		if(m_bShowLight)
			GUI.DrawTexture(rcSelect[1], m_texLight, ScaleMode.StretchToFill);
		if(m_bShowRed)
			GUI.DrawTexture(rcSelect[2], m_texRed, ScaleMode.StretchToFill);
		if(m_bShowLemon)
			GUI.DrawTexture(rcSelect[3], m_texLemon, ScaleMode.StretchToFill);
		
		// 선택된 캐릭 하얀색 칠하기
		Color color = GUI.color;

		// Each overlay uses its own alpha: 1 during the intro flashes and 0.5 while a press is
		// held at idle.
		if(m_bShowWhiteFresh)
		{
			color.a = m_fFreshAlpha;
			GUI.color = color;
			GUI.DrawTexture(rcSelect[0], m_texWhiteFresh, ScaleMode.StretchToFill);
		}
		if(m_bShowWhiteLight)
		{
			color.a = m_fLightAlpha;
			GUI.color = color;
			GUI.DrawTexture(rcSelect[1], m_texWhiteLight, ScaleMode.StretchToFill);
		}
		if(m_bShowWhiteRed)
		{
			color.a = m_fRedAlpha;
			GUI.color = color;
			GUI.DrawTexture(rcSelect[2], m_texWhiteRed, ScaleMode.StretchToFill);
		}
		if(m_bShowWhiteLemon)
		{
			color.a = m_fLemonAlpha;
			GUI.color = color;
			GUI.DrawTexture(rcSelect[3], m_texWhiteLemon, ScaleMode.StretchToFill);
		}
		
		// Restores the saved alpha before the lock icons are drawn.
		color.a = fDefaultColor;
		GUI.color = color;
		
		// 캐릭터 가격 및 구매 상태 표시
		for(int i = 0;i < 4;i++)
		{
			// GetCharInfo takes the character ID minus one, so index 0 is Fresh and 3 is Lemon.
			bool bHas = GMain.GetInstance().GetCharInfo(i).bHas;
			int iBuyPoint = GMain.GetInstance().GetCharInfo(i).BuyPoint;
			
			// Owned characters show no lock or price.
			if(bShow[i] == true && bHas == false)
			{
				GUI.DrawTexture(rcLock[i], m_texLockButton, ScaleMode.StretchToFill);
				// The label box starts 40 left of the lock and is 100 wide, so the right-aligned
				// price ends 60 into the lock icon.
				GUI.Label(new Rect(rcLock[i].x - 40, rcLock[i].y + 10, 100.0f, 34.0f), iBuyPoint.ToString(), m_FontStyle);
				GUI.Label(new Rect(rcLock[i].x - 40, rcLock[i].y + 10, 100.0f, 34.0f), iBuyPoint.ToString(), m_FontStyle);
			}
		}
		
		// 원상 복구
		color.a = 1.0f;
		// Leaves full alpha for everything drawn after this.
		GUI.color = color;
		
	}	
	
	// 구매 팝업
	void OnGUI_BuyPopup(bool bEvent)
	{
		// 마우스 좌표
		Vector2 vMPos = new Vector2(Input.mousePosition.x / m_vScaleOffset.x, 640.0f - Input.mousePosition.y / m_vScaleOffset.y);

		// 팝업
		Rect rcPopup = new Rect(240.0f, 120.0f, 561.0f, 331.0f);
		
		// 예 , 아니오
		Rect rcYes = new Rect(rcPopup.x + 114.0f, rcPopup.y + 196.0f, 164.0f, 37.0f);
		// The popup sits at (240, 120), so Yes spans from (354, 316) and No from (527, 301); both
		// are in layout units.
		Rect rcNo = new Rect(rcPopup.x + 287.0f, rcPopup.y + 181.0f, 163.0f, 64.0f);
		
		// Hover is recomputed from the live mouse on every call, so the highlight follows the
		// cursor, and the click path reuses the same flags.
		bool bYes = rcYes.Contains(vMPos);
		bool bNo = rcNo.Contains(vMPos);

		// 이벤트
		if(bEvent == false)
		{
			// Uses the shown character, which is always set by the time the buy button can open
			// this popup.
			int iIndex = m_iChracterID - 1;
			int iBuyPoint = GMain.GetInstance().GetCharInfo(iIndex).BuyPoint;
			
			// 배경
			GUI.DrawTexture(rcPopup, m_texBuyPopup, ScaleMode.StretchToFill);
			
			// Price shown in black inside the popup, 174 right and 104 down from its corner.
			GUI.Label(new Rect(rcPopup.x + 174.0f, rcPopup.y + 104.0f, 100.0f, 34.0f), iBuyPoint.ToString(), m_FontPopupStyle);
			GUI.Label(new Rect(rcPopup.x + 174.0f, rcPopup.y + 104.0f, 100.0f, 34.0f), iBuyPoint.ToString(), m_FontPopupStyle);
			
			// The pressed art only appears while the cursor is over the button.
			if(bYes == true)
			{
				GUI.DrawTexture(rcYes, m_TexBuyOk, ScaleMode.StretchToFill);
			}
			
			if(bNo == true)
			{
				GUI.DrawTexture(rcNo, m_TexBuyCancel, ScaleMode.StretchToFill);
			}
		}
		else
		{
			// Acts only on the frame the button is released.
			if(Input.GetMouseButtonUp(0))
			{
				// 예
				if(bYes == true)
				{
					// The buy popup closes before the point check; when points are short the
					// no-point popup replaces it on the next frame.
					m_bShowBuyPopup = false;
					
					int iIndex = m_iChracterID - 1;
					int iHavePoint = GMain.GetInstance().m_iPoint;
					// With 500 points and a price of 300, 200 points are left and the character
					// becomes owned; with 200 points nothing changes and the no-point popup opens.
					// Once bHas is true, OnGUI_Button shows start or next instead of buy.
					int iBuyPoint = GMain.GetInstance().GetCharInfo(iIndex).BuyPoint;
					
					// 포인트가 초과되면 진행, 그렇지않으면 포인트 잘라지지 않도록
					if(iHavePoint >= iBuyPoint)
					{
						// 포인트 구매금액 만큼 감소
						GMain.GetInstance().m_iPoint -= iBuyPoint;
						
						// 소유 처리
						GMain.GetInstance().GetCharInfo(iIndex).bHas = true;
					}
					else
					{
						// Update and OnGUI_Button check this flag first, so it takes over input
						// and drawing.
						m_bShowNoPointPopup = true;
					}
				}
				
				// 아니요
				if(bNo == true)
				{
					// Cancel only closes the popup.
					m_bShowBuyPopup = false;
				}
			}
		}
	}
	
	// 포인트 부족 팝업
	void OnGUI_NoPointPopup(bool bEvent)
	{
		// 마우스 좌표
		Vector2 vMPos = new Vector2(Input.mousePosition.x / m_vScaleOffset.x, 640.0f - Input.mousePosition.y / m_vScaleOffset.y);

		// 팝업
		Rect rcPopup = new Rect(240.0f, 120.0f, 561.0f, 331.0f);
		
		// 확인
		Rect rcOk = new Rect(rcPopup.x + 200.0f, rcPopup.y + 196.0f, 164.0f, 37.0f);
		
		// The OK button sits at (440, 316) in layout units; bOk only drives the hover art.
		bool bOk = rcOk.Contains(vMPos);

		// 이벤트
		if(bEvent == false)
		{
			int iIndex = m_iChracterID - 1;
			int iBuyPoint = GMain.GetInstance().GetCharInfo(iIndex).BuyPoint;
			
			// 배경
			GUI.DrawTexture(rcPopup, m_texNoPointPopup, ScaleMode.StretchToFill);
			
			// The highlight appears while the cursor is over OK.
			if(bOk == true)
			{
				GUI.DrawTexture(rcOk, m_texNoPointOK, ScaleMode.StretchToFill);
			}
		}
		else
		{
			if(Input.GetMouseButtonUp(0))
			{
				// Any left-button release closes the popup, wherever the cursor is.
				m_bShowNoPointPopup = false;
			}
		}
	}
	
	/// <summary>
	/// Called from OnGUI in the chosen layout. The no-point popup wins over the buy popup, and
	/// either one stops all other buttons from drawing; otherwise it shows buy, next or start for
	/// the character step, or start plus the card grid for the card step.
	/// </summary>
	void OnGUI_Button()
	{
		// 포인트 부족 팝업 보이는 상황이면 팝업만 보이고 끝낸다
		if(m_bShowNoPointPopup == true)
		{
			// Draw-only call; Update handles the click for this popup.
			OnGUI_NoPointPopup(false);
			return;
		}
		
		// 구매 팝업 보연는 상황이면 구매 팝업만 보이고 끝낸다
		if(m_bShowBuyPopup == true)
		{
			// Draw-only call; Update handles Yes and No.
			OnGUI_BuyPopup(false);
			return;
		}
		
		// 현재 캐릭터 선택 상황
		if(m_bShowCardSelect == false)
		{
			// Forces full alpha so the buttons are not drawn at a faded alpha.
			Color color = GUI.color;
			color.a = 1.0f;
			GUI.color = color;
			
			// 시작 버튼
			if(m_bShowNextButton == true)
			{
				Color nextColor = GUI.color;
				// The blink tint applies only to this button; the saved color is restored after
				// it.
				GUI.color = m_NextBTColor;
				
				// 미소유
				if(GMain.GetInstance().GetCharInfo(m_iChracterID - 1).bHas == false)
				{
					// An unowned character gets a buy button in the same 200x60 spot at (60, 560)
					// that start and next use.
					if(GUI.Button (new Rect (60.0f, 560.0f, 200.0f, 60.0f), string.Empty, m_BuyButtonStyle))
					{
						// 자를 클릭 소리
						sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_NEXT);
						
						// From the next frame on, Update and OnGUI_Button hand everything to the
						// popup.
						m_bShowBuyPopup = true;
					}
				}
				else
				{
					// 배틀카드가 없으면 바로 시작
					if(m_iCardCount == 0)
					{
						// 다음버튼 클릭 소리
						if(GUI.Button (new Rect (60.0f, 560.0f, 200.0f, 60.0f), string.Empty, m_StartButtonStyle))
						{
							// 자를 클릭 소리
							sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_NEXT);
					
							// With no cards the start button leaves directly, after a 0.2s delay
							// that lets the click sound play, and the card step is skipped.
							m_NextBTColor = Color.white;
							
							// 다음 버튼 깜빡임 해지
							CancelInvoke("NextButtonEffect");
							// 약간의 지연 후 플레이 환경 설정 화면으로 넘어간다
							Invoke("GoButtonClick", 0.2f);
						}
					}
					// 배틀카드가 있으면 고르도록
					else
					{
						// 다음버튼 클릭 소리
						if(GUI.Button (new Rect (60.0f, 560.0f, 200.0f, 60.0f), string.Empty, m_NextButtonStyle))
						{
							// 자를 클릭 소리
							sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_NEXT);
							
							// 카드 선택 화면으로 넘어간다
							m_iEventIndex = 16;
							// Starts the fade in event 16 and hides this button until event 31
							// shows the start button.
							m_bShowNextButton = false;
							
							m_NextBTColor = Color.white;
							
							// 큐브 컴포넌트 보여줌( 2번 큐브가 보여짐 )
							m_Cube2OBJ.renderer.enabled = true;
							
							m_texTopMenu 			= (Texture2D)Resources.Load("UI/SpecialCardSelect/ItemChoice_top");
						}
					}
				}
				
				// Restores the color saved before the blink tint.
				GUI.color = nextColor;
			}
		}
		else
		{
			// 다음버튼 클릭 소리
			if(m_bShowNextButton == true)
			{
				Color nextColor = GUI.color;
				GUI.color = m_NextBTColor;
				
				// In the card step this is the only button; GoButtonClick then removes the applied
				// cards and loads the game.
				if(GUI.Button (new Rect (60.0f, 560.0f, 200.0f, 60.0f), string.Empty, m_StartButtonStyle))
				{
					// 자를 클릭 소리
					sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_NEXT);
					
					m_NextBTColor = Color.white;
					
					// 다음 버튼 깜빡임 해지
					CancelInvoke("NextButtonEffect");
					
					// 약간의 지연 후 플레이 환경 설정 화면으로 넘어간다
					Invoke("GoButtonClick", 0.2f);
				}
				
				// The cards are drawn after this at GUI.color's alpha, which ShowHasCards changes
				// and then sets back to 1.
				GUI.color = nextColor;
			}
			
			// 가지고 있는 카드 보여줌
			ShowHasCards();
		}
	}
	
	
	/// <summary>
	/// Draw pass: the grid or the chosen layout, then buttons and cards, the star panel and bonus
	/// text, and last the top menu, point total and back highlight on top.
	/// </summary>
	void OnGUI()
	{
		// Set at the start of each draw pass so every Rect below is in 960x640 units.
		GUI.matrix = m_UIMat;
		
		// 비선택 상태
		if(m_bSelect == false)
		{
			OnGUI_NoSelect();
		}
		// 선택 상태
		else
		{
			// 선택된 캐릭터 그림자
			if(m_texSelShadow != null)
				GUI.DrawTexture(new Rect(-10.0f, 40.0f, 469, 596.0f), m_texSelShadow, ScaleMode.StretchToFill);
			
			// 캐릭터 소개
			if(m_texIntroduce != null)
				GUI.DrawTexture(new Rect(170.0f, 80.0f, 260.0f, 150.0f), m_texIntroduce, ScaleMode.StretchToFill);
			
			// 선택된 캐릭터 텍스쳐
			if(m_iChracterID == 1)
			{
				// Side slots for the chosen Fresh; the whole block is skipped once the card step
				// begins.
				if(m_bShowCardSelect == false)
				{
					Color color = GUI.color;
					// m_fFadeAlpha is 1 until event 16 fades the side slots out.
					color.a = m_fFadeAlpha;
					GUI.color = color;
					
					if(m_bShowLight)
					{
						// The left, middle and right slots sit at x = 270, 475 and 650, and every
						// character branch uses these same three rects.
						GUI.DrawTexture(new Rect(270.0f	, 50		, 350.0f	, 590.0f), m_texSelLight2, ScaleMode.StretchToFill);
					}
					
					if(m_bShowRed)
					{
						GUI.DrawTexture(new Rect(475.0f	, 62		, 332.0f	, 590.0f), m_texSelRed2, ScaleMode.StretchToFill);
					}
					
					if(m_bShowLemon)
					{
						GUI.DrawTexture(new Rect(650.0f	, 50		, 310.0f	, 590.0f), m_texSelLemon, ScaleMode.StretchToFill);
					}
					
					// Starting again from GUI.color keeps its RGB, and then only alpha is changed
					// per overlay.
					color = GUI.color;
					
					if(m_bShowWhiteLight)
					{
						color.a = m_fLightAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(270.0f	, 50		, 350.0f	, 590.0f), m_texChoiceWhiteLight2, ScaleMode.StretchToFill);
					}
					
					if(m_bShowWhiteRed)
					{
						color.a = m_fRedAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(475.0f	, 62		, 332.0f	, 590.0f), m_texChoiceWhiteRed2, ScaleMode.StretchToFill);
					}
					
					if(m_bShowWhiteLemon)
					{
						color.a = m_fLemonAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(650.0f	, 50		, 310.0f	, 590.0f), m_texChoiceWhiteLemon, ScaleMode.StretchToFill);
					}
					
					color.a = 1.0f;
					GUI.color = color;
				}
			}
			else if(m_iChracterID == 2)
			{
				// Chosen Light: the slots hold Fresh, Red and Lemon.
				if(m_bShowCardSelect == false)
				{
					Color color = GUI.color;
					color.a = m_fFadeAlpha;
					GUI.color = color;
					
					if(m_bShowLight)
					{
						GUI.DrawTexture(new Rect(270.0f	, 50		, 350.0f	, 590.0f), m_texSelFresh, ScaleMode.StretchToFill);
					}
					
					if(m_bShowRed)
					{
						GUI.DrawTexture(new Rect(475.0f	, 62		, 332.0f	, 590.0f), m_texSelRed2, ScaleMode.StretchToFill);
					}
					
					if(m_bShowLemon)
					{
						GUI.DrawTexture(new Rect(650.0f	, 50		, 310.0f	, 590.0f), m_texSelLemon, ScaleMode.StretchToFill);
					}
					
					color = GUI.color;
					
					if(m_bShowWhiteLight)
					{
						color.a = m_fLightAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(270.0f	, 50		, 350.0f	, 590.0f), m_texChoiceWhiteFresh, ScaleMode.StretchToFill);
					}
					
					if(m_bShowWhiteRed)
					{
						color.a = m_fRedAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(475.0f	, 62		, 332.0f	, 590.0f), m_texChoiceWhiteRed2, ScaleMode.StretchToFill);
					}
					
					if(m_bShowWhiteLemon)
					{
						color.a = m_fLemonAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(650.0f	, 50		, 310.0f	, 590.0f), m_texChoiceWhiteLemon, ScaleMode.StretchToFill);
					}
					
					color.a = 1.0f;
					GUI.color = color;
				}
			}
			else if(m_iChracterID == 3)
			{
				// Chosen Red: the slots hold Fresh, Light and Lemon.
				if(m_bShowCardSelect == false)
				{
					Color color = GUI.color;
					color.a = m_fFadeAlpha;
					GUI.color = color;
					
					if(m_bShowLight)
					{
						GUI.DrawTexture(new Rect(270.0f	, 50		, 350.0f	, 590.0f), m_texSelFresh, ScaleMode.StretchToFill);
					}
					
					if(m_bShowRed)
					{
						GUI.DrawTexture(new Rect(475.0f	, 62		, 332.0f	, 590.0f), m_texSelLight, ScaleMode.StretchToFill);
					}
					
					if(m_bShowLemon)
					{
						GUI.DrawTexture(new Rect(650.0f	, 50		, 310.0f	, 590.0f), m_texSelLemon, ScaleMode.StretchToFill);
					}
					
					color = GUI.color;
					
					if(m_bShowWhiteLight)
					{
						color.a = m_fLightAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(270.0f	, 50		, 350.0f	, 590.0f), m_texChoiceWhiteFresh, ScaleMode.StretchToFill);
					}
					
					if(m_bShowWhiteRed)
					{
						color.a = m_fRedAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(475.0f	, 62		, 332.0f	, 590.0f), m_texChoiceWhiteLight, ScaleMode.StretchToFill);
					}
					
					if(m_bShowWhiteLemon)
					{
						color.a = m_fLemonAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(650.0f	, 50		, 310.0f	, 590.0f), m_texChoiceWhiteLemon, ScaleMode.StretchToFill);
					}
					
					color.a = 1.0f;
					GUI.color = color;
				}
			}
			else if(m_iChracterID == 4)
			{
				// Chosen Lemon: the slots hold Fresh, Light and Red.
				if(m_bShowCardSelect == false)
				{
					Color color = GUI.color;
					color.a = m_fFadeAlpha;
					GUI.color = color;
					
					if(m_bShowLight)
					{
						GUI.DrawTexture(new Rect(270.0f	, 50		, 350.0f	, 590.0f), m_texSelFresh, ScaleMode.StretchToFill);
					}
					
					if(m_bShowRed)
					{
						GUI.DrawTexture(new Rect(475.0f	, 62		, 332.0f	, 590.0f), m_texSelLight, ScaleMode.StretchToFill);
					}
					
					if(m_bShowLemon)
					{
						GUI.DrawTexture(new Rect(650.0f	, 50		, 310.0f	, 590.0f), m_texSelRed, ScaleMode.StretchToFill);
					}
					
					color = GUI.color;
					
					if(m_bShowWhiteLight)
					{
						color.a = m_fLightAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(270.0f	, 50		, 350.0f	, 590.0f), m_texChoiceWhiteFresh, ScaleMode.StretchToFill);
					}
					
					if(m_bShowWhiteRed)
					{
						color.a = m_fRedAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(475.0f	, 62		, 332.0f	, 590.0f), m_texChoiceWhiteLight, ScaleMode.StretchToFill);
					}
					
					if(m_bShowWhiteLemon)
					{
						color.a = m_fLemonAlpha;
						GUI.color = color;
						GUI.DrawTexture(new Rect(650.0f	, 50		, 310.0f	, 590.0f), m_texChoiceWhiteRed, ScaleMode.StretchToFill);
					}
					
					color.a = 1.0f;
					GUI.color = color;
				}
				
			}
			
			// Buttons and cards are drawn after the character art, so they appear above it.
			OnGUI_Button();
			
			// The panel background slides with m_fLefCharInfoPos, and each label slides with its
			// own position.
			if(m_bShowCharInfo == true)
			{
				// 카드 상태 표시 배경
				GUI.DrawTexture(new Rect(m_fLefCharInfoPos, 381, 350, 160), m_texStarBG, ScaleMode.StretchToFill);
				
				// Rows sit at y = 395, 445 and 495, 50 apart.
				GUI.DrawTexture(new Rect(m_fSpeedImgPos, 395, 96.0f, 42.0f ), m_texSpeed, ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(m_fPowerImgPos, 445, 96.0f, 42.0f ), m_texPower, ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(m_fLuckyImgPos, 495, 96.0f, 42.0f ), m_texLucky, ScaleMode.StretchToFill);

				// 별
				float fPosX = 0.0f;
				
				// Speed
				int iSpeedWhiteCount = m_CharState.m_iWhiteStarCount[0];
				
				
				// White stars show how many the stat row can hold, 32 apart starting at x = 140; 6
				// stars span 140 to 300.
				for(int i = 0;i < iSpeedWhiteCount;i++)
				{
					GUI.DrawTexture(new Rect(140 + fPosX, 400, 30.0f, 25.0f ), m_texWhiteStar, ScaleMode.StretchToFill);
					fPosX += 32.0f;
				}
				
				fPosX = 0.0f;
				// Values above 6 are still drawn as 6; the stored count is not capped, so taking a
				// card off later brings the exact value back. For example base 6 plus gold's +1
				// stores 7 and draws 6.
				int iSpeedYellowCount = Mathf.Min(6, m_CharState.m_iYellowStarCount[0]);

				for(int i = 0;i < iSpeedYellowCount;i++)
				{
					GUI.DrawTexture(new Rect(140 + fPosX, 395, 33.0f, 34.0f ), m_texYellowStar, ScaleMode.StretchToFill);
					fPosX += 32.0f;
				}
				
				
				// Power
				fPosX = 0.0f;
				// Power and lucky rows start 15 and 30 further left (x = 125 and 110) to follow
				// the shorter label slide targets.
				int iPowerWhiteCount = m_CharState.m_iWhiteStarCount[1];
				
				for(int i = 0;i < iPowerWhiteCount;i++)
				{
					GUI.DrawTexture(new Rect(125 + fPosX, 450, 30.0f, 25.0f ), m_texWhiteStar, ScaleMode.StretchToFill);
					fPosX += 32.0f;
				}
				
				fPosX = 0.0f;
				int iPowerYellowCount = Mathf.Min(6, m_CharState.m_iYellowStarCount[1]);
				
				for(int i = 0;i < iPowerYellowCount;i++)
				{
					GUI.DrawTexture(new Rect(125 + fPosX, 445, 33.0f, 34.0f ), m_texYellowStar, ScaleMode.StretchToFill);
					fPosX += 32.0f;
				}
				
				// Lucky
				fPosX = 0.0f;
				int iLuckyWhiteCount = m_CharState.m_iWhiteStarCount[2];
				
				for(int i = 0;i < iLuckyWhiteCount;i++)
				{
					GUI.DrawTexture(new Rect(110 + fPosX, 500, 30.0f, 25.0f ), m_texWhiteStar, ScaleMode.StretchToFill);
					fPosX += 32.0f;
				}
				
				fPosX = 0.0f;
				int iLuckyYellowCount = Mathf.Min(6, m_CharState.m_iYellowStarCount[2]);
				
				for(int i = 0;i < iLuckyYellowCount;i++)
				{
					GUI.DrawTexture(new Rect(110 + fPosX, 495, 33.0f, 34.0f ), m_texYellowStar, ScaleMode.StretchToFill);
					fPosX += 32.0f;
				}	
			}
			
			// 텍스트 애니
			if(m_bShowTextAni[0] == true)
			{
				// Each bonus text shows whatever frame PlayTextAnimation last copied.
				GUI.DrawTexture(m_rcTextAni[0], m_texShowSpeedAni, ScaleMode.StretchToFill);
			}
			
			if(m_bShowTextAni[1] == true)
			{
				GUI.DrawTexture(m_rcTextAni[1], m_texShowPowerAni, ScaleMode.StretchToFill);
			}
			
			if(m_bShowTextAni[2] == true)
			{
				GUI.DrawTexture(m_rcTextAni[2], m_texShowLuckyAni, ScaleMode.StretchToFill);
			}			
		}
		
		// The top menu is drawn in both layouts, after the character art, so it covers any art
		// that reaches the top edge.
		GUI.DrawTexture(new Rect(0.0f, m_fTopMenuPos, 960.0f, 148.0f), m_texTopMenu, ScaleMode.StretchToFill);
		
		// 포인트
		float fScalePoint = 2.0f;
		// The point total is drawn under a matrix scaled twice more, so its rect is in half units:
		// x 389 becomes 778, and with the menu at -8 the y of -16 becomes -32.
		int iPoint = GMain.GetInstance().m_iPoint;
		// Extra 2x scale added on top of the layout matrix.
		GUI.matrix	= m_UIMat * Matrix4x4.Scale(new Vector3(fScalePoint, fScalePoint, 1.0f));
		// Written in halves so the label follows the top menu as it slides.
		GUI.Label(new  Rect(389, m_fTopMenuPos / fScalePoint - 12, 120, 50), iPoint.ToString(), m_FontPoint);
		GUI.Label(new  Rect(389, m_fTopMenuPos / fScalePoint - 12, 120, 50), iPoint.ToString(), m_FontPoint);
		GUI.matrix	= m_UIMat;
		
		// Pressed art for the back button, shown only while it is held.
		if(m_bBackBTClicked)
			GUI.DrawTexture(m_rcBackBT, m_texBackButtonOn, ScaleMode.StretchToFill);
	}
	
	// 백버튼 클릭시에 메뉴로 가서 선택한 캐릭터 반영
	void BackButtonClick()
	{
		// 버튼 사운드 삭제
		sndPlay.StopToButtonSound();
		
		// 네트워크 씬을 메인으로 돌려서 메인에서 적용을 함( 최근 캐릭터 동기화 )
		GMain.GetInstance().m_NetworkScene = GMain.SCENE_TYPE.SCENE_MAINMENU;
		
		// Application.LoadLevel takes effect at the end of the frame, so the lines after it still
		// run in this call.
		Application.LoadLevel("MainMenu");
		
		// 다음 버튼 깜빡임 해지
		if(IsInvoking("NextButtonEffect"))
			CancelInvoke("NextButtonEffect");
	}
	
	// 게임 로딩 화면으로 이동
	void GoButtonClick()
	{
		// 사용한 카드 삭제 및 다음 씬 지정
		GMain.GetInstance().UsedCardDelete(m_iSelBattCard, m_iSelEquipCard);
		// Applied card indices are handed over first, and are -1 for any kind left unapplied.
		GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_PLAYGAME);
		
		// The same cap of 6 as the star display; for example a stored power of 7 is passed as 6.
		GMain.GetInstance().m_CharInfoInstance.Init(Mathf.Min(6, m_CharState.m_iYellowStarCount[0]), 
													Mathf.Min(6, m_CharState.m_iYellowStarCount[1]),
													Mathf.Min(6, m_CharState.m_iYellowStarCount[2]));
		
		// The Loading scene follows; the next scene type was set just above.
		Application.LoadLevel("Loading");
	}
	
	// TRUE : 이벤트가 진행되고 있다
	// FALSE : 버튼 처리를 한다
	
	bool UIEvent()
	{
		// 이벤트
		if(m_iEventIndex > 34)
		{
			// Indexes above 34 are the idle states (100 grid, 200 character info, 300 cards) and
			// return false so Update handles clicks; all other indexes return true, including 34
			// while the bonus text runs on its Invoke.
			return false;
		}
		
		// Top menu rise: one step per frame once 0.01s has passed, so at frame rates under 100 it
		// moves every frame.
		if(m_iEventIndex == 0)	// 초기 탑메뉴 올라옮
		{
			// From -148 in steps of 10, the fifteenth step reaches 2, which is past -3, so it is
			// clamped to -3.
			if (Time.time - m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				m_fTopMenuPos += 10;
				
				// The overshoot is the target plus 5, and event 1 removes it.
				if(m_fTopMenuPos > m_fTopMenuWantPos + 5.0f)
				{
					m_fTopMenuPos = m_fTopMenuWantPos + 5.0f;
					m_iEventIndex++;
				}
			}
		}
		else if(m_iEventIndex == 1)
		{
			// Steps of 1 from -3: the sixth step reaches -9, below -8, so it is clamped.
			if (Time.time - m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				
				m_fTopMenuPos -= 1;
				
				// Event 2 reads m_fLastTime, which this tick has just set.
				if(m_fTopMenuPos < m_fTopMenuWantPos)
				{
					m_fTopMenuPos = m_fTopMenuWantPos;
					m_iEventIndex++;
				}
			}
		}
		else if(m_iEventIndex == 2)
		{
			// Intro reveal by elapsed time: Fresh at 0s, Red at 0.15s, Light at 0.30s and Lemon at
			// 0.45s, each flashing white for the next 0.15s window, with the last flash ending at
			// 0.75s.
			float fTime = Time.time - m_fLastTime;
			// At 60 frames per second this is about 0.133 per frame, so an alpha falls from 1
			// below 0 in about eight frames and wraps back to 1, which makes the flicker.
			float fAlphaOffset = 8.0f * Time.deltaTime;
			
			if(fTime < 0.15f)
			{
				m_bShowFresh = true;
				m_bShowWhiteFresh = true;
			}
			else if(fTime < 0.30f)
			{
				m_bShowRed = true;
				m_bShowWhiteRed = true;
				
				m_fFreshAlpha -= fAlphaOffset;
				// Wrapping to 1 instead of clamping keeps the flash cycling until its window ends.
				if(m_fFreshAlpha < 0.0f)
				{
					m_fFreshAlpha = 1.0f;
				}
			}
			else if(fTime < 0.45f)
			{
				m_bShowWhiteFresh = false;
				m_bShowLight = true;
				m_bShowWhiteLight = true;
				
				m_fRedAlpha -= fAlphaOffset;
				if(m_fRedAlpha < 0.0f)
				{
					m_fRedAlpha = 1.0f;
				}
			}
			else if(fTime < 0.6f)
			{
				m_bShowWhiteRed = false;
				m_bShowLemon = true;
				m_bShowWhiteLemon = true;
				
				m_fLightAlpha -= fAlphaOffset;
				if(m_fLightAlpha < 0.0f)
				{
					m_fLightAlpha = 1.0f;
				}
			}
			else if(fTime < 0.75f)
			{
				m_bShowWhiteLight = false;
				
				m_fLemonAlpha -= fAlphaOffset;
				if(m_fLemonAlpha < 0.0f)
				{
					m_fLemonAlpha = 1.0f;
				}
			}
			else if(fTime < 1.0f)
			{
				m_bShowWhiteLemon = false;
			}
			else
			{
				// Alphas return to full for event 3.
				m_iEventIndex++;
				m_fLastTime = Time.time;
				
				// Event 3's flashes start opaque.
				m_fFreshAlpha = 1.0f;
				m_fLightAlpha = 1.0f;
				m_fRedAlpha = 1.0f;
				m_fLemonAlpha = 1.0f;
			}
		}
		else if(m_iEventIndex == 3)
		{
			// A second flicker pass in 0.15s windows: Lemon, Fresh, Light, Red, Light, Red, then
			// idle.
			float fTime = Time.time - m_fLastTime;
			float fAlphaOffset = 8.0f * Time.deltaTime;
			
			if(fTime < 0.15f)
			{
				m_bShowWhiteLemon = true;
				
				m_fLemonAlpha -= fAlphaOffset;
				if(m_fLemonAlpha < 0.0f)
				{
					m_fLemonAlpha = 1.0f;
				}
			}
			else if(fTime < 0.30f)
			{
				m_bShowWhiteLemon = false;
				m_bShowWhiteFresh = true;
				
				m_fFreshAlpha -= fAlphaOffset;
				if(m_fFreshAlpha < 0.0f)
				{
					m_fFreshAlpha = 1.0f;
				}
			}
			else if(fTime < 0.45f)
			{
				m_bShowWhiteFresh = false;
				m_bShowWhiteLight = true;
				
				m_fLightAlpha -= fAlphaOffset;
				if(m_fLightAlpha < 0.0f)
				{
					m_fLightAlpha = 1.0f;
				}
			}
			else if(fTime < 0.6f)
			{
				m_bShowWhiteLight = false;
				m_bShowWhiteRed = true;
				
				m_fRedAlpha -= fAlphaOffset;
				if(m_fRedAlpha < 0.0f)
				{
					m_fRedAlpha = 1.0f;
				}
			}	
			else if(fTime < 0.75f)
			{
				m_bShowWhiteRed = false;
				m_bShowWhiteLight = true;
				
				m_fLightAlpha -= fAlphaOffset;
				if(m_fLightAlpha < 0.0f)
				{
					m_fLightAlpha = 1.0f;
				}
			}
			else if(fTime < 0.9f)
			{
				m_bShowWhiteLight = false;
				m_bShowWhiteRed = true;
				
				m_fRedAlpha -= fAlphaOffset;
				if(m_fRedAlpha < 0.0f)
				{
					m_fRedAlpha = 1.0f;
				}
			}
			else
			{
				m_bShowWhiteRed = false;
				
				
				m_fLastTime = Time.time;
				
				// Half alpha becomes the pressed highlight for the idle grid.
				m_fFreshAlpha = 0.5f;
				m_fLightAlpha = 0.5f;
				m_fRedAlpha = 0.5f;
				m_fLemonAlpha = 0.5f;
				
				// 100 is above 34, so UIEvent reports idle and Update starts taking grid clicks.
				m_iEventIndex = 100;
			}
		}
		else if(m_iEventIndex == 4)
		{
			// Pick flash: eight 0.05s windows cycling Lemon, Red, Light and Fresh twice, then a
			// gap until 1.2s.
			float fTime = Time.time - m_fLastTime;
			float fAlphaOffset = 8.0f * Time.deltaTime;
			
			if(fTime < 0.05f)
			{
				m_bShowWhiteLemon = true;
				
				m_fLemonAlpha -= fAlphaOffset;
				if(m_fLemonAlpha < 0.0f)
				{
					m_fLemonAlpha = 1.0f;
				}
			}
			else if(fTime < 0.1f)
			{
				m_bShowWhiteLemon = false;
				m_bShowWhiteRed = true;
				
				m_fRedAlpha -= fAlphaOffset;
				if(m_fRedAlpha < 0.0f)
				{
					m_fRedAlpha = 1.0f;
				}
			}
			else if(fTime < 0.15f)
			{
				m_bShowWhiteRed = false;
				m_bShowWhiteLight = true;
				
				m_fLightAlpha -= fAlphaOffset;
				if(m_fLightAlpha < 0.0f)
				{
					m_fLightAlpha = 1.0f;
				}
			}
			else if(fTime < 0.2f)
			{
				m_bShowWhiteLight = false;
				m_bShowWhiteFresh = true;
				
				m_fFreshAlpha -= fAlphaOffset;
				if(m_fFreshAlpha < 0.0f)
				{
					m_fFreshAlpha = 1.0f;
				}
			}
			else if(fTime < 0.25f)
			{
				m_bShowWhiteFresh = false;
				m_bShowWhiteLemon = true;
				
				m_fLemonAlpha -= fAlphaOffset;
				if(m_fLemonAlpha < 0.0f)
				{
					m_fLemonAlpha = 1.0f;
				}
			}
			else if(fTime < 0.30f)
			{
				m_bShowWhiteLemon = false;
				m_bShowWhiteRed = true;
				
				m_fRedAlpha -= fAlphaOffset;
				if(m_fRedAlpha < 0.0f)
				{
					m_fRedAlpha = 1.0f;
				}
			}
			else if(fTime < 0.35f)
			{
				m_bShowWhiteRed = false;
				m_bShowWhiteLight = true;
				
				m_fLightAlpha -= fAlphaOffset;
				if(m_fLightAlpha < 0.0f)
				{
					m_fLightAlpha = 1.0f;
				}
			}
			else if(fTime < 0.4f)
			{
				m_bShowWhiteLight = false;
				m_bShowWhiteFresh = true;
				
				m_fFreshAlpha -= fAlphaOffset;
				if(m_fFreshAlpha < 0.0f)
				{
					m_fFreshAlpha = 1.0f;
				}
			}
			else if(fTime < 1.2f)
			{
				// Clearing the m_bShow flags hides the grid, and it also lets event 5 reuse those
				// flags for the side slots.
				m_bShowWhiteFresh = false;
				
				m_bShowFresh = false;
				m_bShowLemon = false;
				m_bShowLight = false;
				m_bShowRed = false;
			}
			else
			{
				// The timer resets so event 5's windows start at zero.
				m_fLastTime = Time.time;
				m_iEventIndex++;
			}
		}
		else if(m_iEventIndex == 5)
		{
			// From this frame OnGUI draws the chosen layout instead of the grid.
			m_bSelect = true;
			
			// Windows are 0.05s long; the whole step ends after 0.45s.
			float fTime = Time.time - m_fLastTime;
			float fAlphaOffset = 8.0f * Time.deltaTime;
			
			// The first 0.05s does nothing, leaving a short blank before the side slots appear.
			if(fTime < 0.05f)
			{

			}
			else if(fTime < 0.1f)
			{
				m_bShowLight = true;
				m_bShowWhiteLight = true;
				
				m_fRedAlpha -= fAlphaOffset;
				if(m_fRedAlpha < 0.0f)
				{
					m_fRedAlpha = 1.0f;
				}
			}
			else if(fTime < 0.15f)
			{
				m_bShowWhiteLight = false;
				m_bShowRed = true;
				m_bShowWhiteRed = true;
				
				m_fRedAlpha -= fAlphaOffset;
				if(m_fRedAlpha < 0.0f)
				{
					m_fRedAlpha = 1.0f;
				}
			}
			else if(fTime < 0.2f)
			{
				m_bShowWhiteRed = false;
				m_bShowLemon = true;
				m_bShowWhiteLemon = true;
				
				m_fLemonAlpha -= fAlphaOffset;
				if(m_fLemonAlpha < 0.0f)
				{
					m_fLemonAlpha = 1.0f;
				}
			}
			else if(fTime < 0.25f)
			{
				m_bShowWhiteLemon = false;
				m_bShowWhiteLight = true;
				
				m_fLightAlpha -= fAlphaOffset;
				if(m_fLightAlpha < 0.0f)
				{
					m_fLightAlpha = 1.0f;
				}
			}
			else if(fTime < 0.30f)
			{
				m_bShowWhiteLight = false;
				m_bShowWhiteRed = true;
				
				m_fRedAlpha -= fAlphaOffset;
				if(m_fRedAlpha < 0.0f)
				{
					m_fRedAlpha = 1.0f;
				}
			}
			else if(fTime < 0.35f)
			{
				m_bShowWhiteRed = false;
				m_bShowWhiteLemon = true;
				
				m_fLemonAlpha -= fAlphaOffset;
				if(m_fLemonAlpha < 0.0f)
				{
					m_fLemonAlpha = 1.0f;
				}
			}
			else if(fTime < 0.40f)
			{
				m_bShowWhiteLemon = false;
				m_bShowWhiteLight = true;
				
				m_fLightAlpha -= fAlphaOffset;
				if(m_fLightAlpha < 0.0f)
				{
					m_fLightAlpha = 1.0f;
				}
			}
			else if(fTime < 0.45f)
			{
				m_bShowWhiteLight = false;
				m_bShowRed = true;
				
				m_fRedAlpha -= fAlphaOffset;
				if(m_fRedAlpha < 0.0f)
				{
					m_fRedAlpha = 1.0f;
				}
			}
			else
			{
				// Clears the last overlay and moves to the info panel.
				m_fLastTime = Time.time;
				m_bShowWhiteRed = false;
				
				m_iEventIndex++;
			}
		}
		// 캐릭터 정보 보여주기 및 움직이기
		else if(m_iEventIndex == 6)
		{
			// 보여줌
			m_bShowCharInfo = true;
			
			// Moves 50 per tick; from -350 it takes eight ticks, and on a re-pick it is already at
			// 0 and finishes on the first tick.
			if (Time.time - m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				
				// The check below uses strict greater-than, so a position of exactly 0 still takes
				// one more tick.
				m_fLefCharInfoPos += 50; 
				
				if(m_fLefCharInfoPos > m_fLeftCharInfoWantPos)
				{
					// 충분히 이동 시켰으면 멈춤(나중에 비율로 바꿔야한다 높이가 달라도 사용할 수 있도록)
					// 소개위치 설정
					if(m_iChracterID == 1)
						m_texIntroduce = (Texture2D)Resources.Load("UI/Common/introduce_flash_text");
					else if(m_iChracterID == 2)
						m_texIntroduce = (Texture2D)Resources.Load("UI/Common/introduce_light_text");
					else if(m_iChracterID == 3)
						m_texIntroduce = (Texture2D)Resources.Load("UI/Common/introduce_red_text");
					else if(m_iChracterID == 4)
						m_texIntroduce = (Texture2D)Resources.Load("UI/Common/introduce_lemon_text");
					
					// 그림자
					if(m_texSelShadow == null)
					{
						// Loaded only once; re-picks reuse it.
						m_texSelShadow = (Texture2D)Resources.Load("UI/CharacterSelect/introduce_shadow");
					}
					
					m_fLefCharInfoPos = m_fLeftCharInfoWantPos;
					
					// 선택된 캐릭터 보여줌
					ShowSelectCharacter();
					
					// This runs right after the new model is spawned and set up.
					m_iEventIndex++;
				}
			}
		}
		//-------------------------------	스피드 표시
		else if(m_iEventIndex == 7)
		{
			if (Time.time - m_fLastTime > 0.02f)
			{
				m_fLastTime = Time.time;
				
				// All six outline stars appear at once.
				m_CharState.m_iWhiteStarCount[0] = 6;
				m_iEventIndex++;
			}
		}
		else if(m_iEventIndex == 8)
		{
			if (Time.time - m_fLastTime > 0.02f)
			{
				m_fLastTime = Time.time;
				// 30 per tick with clamping to the target; the power and lucky labels use the same
				// pattern.
				m_fSpeedImgPos += 30.0f; 
				
				if(m_fSpeedImgPos > m_fSpeedImgWantPos)
				{
					m_fSpeedImgPos = m_fSpeedImgWantPos;
					m_iEventIndex++;
				}
			}
		}
		else if(m_iEventIndex == 9)
		{
			if (Time.time - m_fLastTime > 0.02f)
			{
				m_fLastTime = Time.time;
				
				// Counts up one per tick and stops on the tick that goes past the target; for a
				// speed of 4 it shows 1, 2, 3, 4, then 5 is clamped back to 4.
				m_CharState.m_iYellowStarCount[0]++;
				
				// A target of 0 is reached on the first tick (1 is clamped to 0).
				if(m_CharState.m_iYellowStarCount[0] > m_selChar.iSpeed)
				{
					m_CharState.m_iYellowStarCount[0] = m_selChar.iSpeed;
					m_iEventIndex++;
				}
			}
		}
		//----------------------		파워 표시
		else if(m_iEventIndex == 10)
		{
			if (Time.time - m_fLastTime > 0.02f)
			{
				m_fLastTime = Time.time;
				
				m_CharState.m_iWhiteStarCount[1] = 6;
				m_iEventIndex++;
			}
		}
		else if(m_iEventIndex == 11)
		{
			if (Time.time - m_fLastTime > 0.02f)
			{
				m_fLastTime = Time.time;
				
				m_fPowerImgPos += 30.0f;
				
				if(m_fPowerImgPos > m_fPowerImgWantPos)
				{
					m_fPowerImgPos = m_fPowerImgWantPos;
					m_iEventIndex++;
				}
			}
		}
		else if(m_iEventIndex == 12)
		{
			if (Time.time - m_fLastTime > 0.02f)
			{
				m_fLastTime = Time.time;
				
				m_CharState.m_iYellowStarCount[1]++;
				
				if(m_CharState.m_iYellowStarCount[1] > m_selChar.iPower)
				{
					m_CharState.m_iYellowStarCount[1] = m_selChar.iPower;
					m_iEventIndex++;
				}
			}
		}
		//----------------------		럭키 표시
		else if(m_iEventIndex == 13)
		{
			if (Time.time - m_fLastTime > 0.02f)
			{
				m_fLastTime = Time.time;
				
				// Lucky row outline stars; events 14 and 15 follow the speed pattern.
				m_CharState.m_iWhiteStarCount[2] = 6;
				m_iEventIndex++;
			}
		}
		else if(m_iEventIndex == 14)
		{
			if (Time.time - m_fLastTime > 0.02f)
			{
				m_fLastTime = Time.time;

				m_fLuckyImgPos += 30.0f;
				
				if(m_fLuckyImgPos > m_fLuckyImgWantPos)
				{
					m_fLuckyImgPos = m_fLuckyImgWantPos;
					m_iEventIndex++;
				}
			}
		}
		else if(m_iEventIndex == 15)
		{
			if (Time.time - m_fLastTime > 0.02f)
			{
				m_fLastTime = Time.time;

				m_CharState.m_iYellowStarCount[2]++;

				if(m_CharState.m_iYellowStarCount[2] > m_selChar.iLucky)
				{
					// The last stat is done, so the panel is complete.
					m_CharState.m_iYellowStarCount[2] = m_selChar.iLucky;
					
					// 텍스쳐 Fade 초기화
					m_fFadeAlpha = 1.0f;
					
					// 다음으로 진행 버튼 표시
					m_bShowNextButton = true;
					
					// Blinking starts after 3s and then swaps color every second; 200 is an idle
					// state.
					InvokeRepeating("NextButtonEffect", 3.0f, 1.0f);

					// 이벤트 대기
					m_iEventIndex = 200;
				}
			}
		}

		else if(m_iEventIndex == 16)
		{
			// Fade step: the 0.001s gap passes on nearly every frame, so alpha drops 0.1 per frame
			// and the fade lasts about ten frames.
			if (Time.time - m_fLastTime > 0.001f)
			{
				m_fLastTime = Time.time;

				// The side slots and the next button's blink fade together.
				m_fFadeAlpha -= 0.1f;
				
				if(m_fFadeAlpha < 0.00f)
				{
					// 다음버튼 이펙트 꺼줌
					CancelInvoke("NextButtonEffect");
					
					m_fFadeAlpha = 0.0f;
					// From now on OnGUI skips the side slots, and OnGUI_Button shows the card
					// grid.
					m_bShowCardSelect = true;
					
					m_iEventIndex++;
					
					//카드 슬록 보이기
					for(int i = 0;i < 6;i++)
					{
						// Six slot frames become visible at alpha 0 and fade in during event 17.
						m_bShowCardSlot[i] = true;
					}
				}
			}
		}
		else if(m_iEventIndex == 17)
		{
			// All slots rise together, so they reach 1 on the same frame.
			bool bFinish = false;
			//카드 슬록 이동
			for(int i = 0;i < 6;i++)
			{
				// 7*deltaTime per frame; at 60 frames per second about 0.117, so it reaches 1 in
				// about nine frames.
				m_fCardPos[i] += 7.0f * Time.deltaTime;
				
				if(m_fCardPos[i] > 1.0f)
				{
					// Clamped at 1, so the finish check on slot 5 can test for exactly 1.
					m_fCardPos[i] = 1.0f;
					
					// 6번 인덱스 채웟는가?
					if(m_fCardPos[5] == 1.0f)
					{
						bFinish = true;
					}
				}
			}
			
			if(bFinish == true)
			{
				// 0.5초 지연
				m_iEventIndex = 23;
			}
		}
		else if(m_iEventIndex == 23)
		{
			// Event 17 never sets m_fLastTime, so this half second counts from the last fade tick
			// of event 16.
			if(Time.time - m_fLastTime > 0.5f)
			{
				// 사전에 카드 슬록은 보여지도록함
				m_iEventIndex = 29;
			}
		}
		else if(m_iEventIndex == 29)
		{
			// One owned card is revealed every 0.1s.
			if(Time.time - m_fLastTime > 0.1f)
			{
				m_fLastTime = Time.time;
				
				// Empty slots are skipped within the same tick; with cards in slots 0 and 1, the
				// first tick shows 0, the second shows 1, and the third scans 2 to 5, which ends
				// the reveal.
				for(int i = m_iCardAniIndex;i < 6;i++)
				{
					m_iCardAniIndex++;
					
					if(m_CardLlist[i].cardType != GMain.CARD_TYPE.CARD_MAX)
					{
						m_CardLlist[i].bShow = true;
						break;
					}
				}
				
				// Reaching 6 means every slot was scanned; the index is reset so the reveal could
				// run again.
				if(m_iCardAniIndex > 5)
				{
					m_iCardAniIndex = 0;
					m_iEventIndex = 31;
				}
			}
		}
		else if(m_iEventIndex == 31)
		{
			// Idle card state: clicks are handled, and the start button shows and blinks.
			m_iEventIndex = 300;
			
			// 다음으로 진행 버튼 표시
			m_bShowNextButton = true;
			
			InvokeRepeating("NextButtonEffect", 3.0f, 1.0f);
		}
		else if(m_iEventIndex == 32)
		{
			if(Time.time - m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				
				// The card's horizontal scale drops 30*deltaTime per tick; from 1 to below -1
				// takes about five frames at 60 frames per second, and ShowHasCards mirrors the
				// card as the value goes negative.
				m_fCardRot -= 30.0f	* Time.deltaTime;

				// Stats and face only change at the end of the flip.
				if(m_fCardRot < -1.0f)
				{
					int iSpeed = 0;
					int iPower = 0;
					int iLucky = 0;
					
					GetCardState(m_CardLlist[m_iSelCard].cardType, ref iSpeed, ref iPower, ref iLucky);
					
					// Front means the card is being applied: its stats are added and the back face
					// is shown. Back means it is being taken off: its stats are removed and the
					// front is shown again.
					if( m_CardLlist[m_iSelCard].texShow == m_CardLlist[m_iSelCard].texFront )
					{
						// 능력치 증가
						m_CharState.m_iYellowStarCount[0] += iSpeed;
						m_CharState.m_iYellowStarCount[1] += iPower;
						m_CharState.m_iYellowStarCount[2] += iLucky;
						
						// 텍스쳐 교체
						m_CardLlist[m_iSelCard].texShow = m_CardLlist[m_iSelCard].texBack;
					}
					else
					{
						// 능력치 감소
						m_CharState.m_iYellowStarCount[0] -= iSpeed;
						m_CharState.m_iYellowStarCount[1] -= iPower;
						m_CharState.m_iYellowStarCount[2] -= iLucky;
						
						// 텍스쳐 교체
						m_CardLlist[m_iSelCard].texShow = m_CardLlist[m_iSelCard].texFront;
					}
					
					// 리셋
					m_fCardRot = 1.0f;
					
					// 현재 텍스쳐와 상황에 따라 분기가 틀려진다
					// 장비에 변화가 있을 때
					if(m_CardLlist[m_iSelCard].cardType > GMain.CARD_TYPE.CARD_RED)
					{
						// 이전에 선택한 장비 카드가 있는가?
						if(m_iBeforeSelEquipCard != -1)
						{
							// Swapping cards of one kind flips the old card back as well. Silver
							// (+1 speed, +1 power) then gold adds gold's 1/1/1 and removes
							// silver's 1/1, leaving gold's bonus only, and event 33 then flips
							// silver face up.
							m_iSelCard = m_iBeforeSelEquipCard;
							m_iEventIndex++;
							
							// 비율 우선
							// 상대 변경에 대해 해당 능력치 증감을 처리하도록
							GetCardState(m_CardLlist[m_iBeforeSelEquipCard].cardType, ref iSpeed, ref iPower, ref iLucky);
							// Only the old card's stats are removed here; event 33 just flips it.
							m_CharState.m_iYellowStarCount[0] -= iSpeed;
							m_CharState.m_iYellowStarCount[1] -= iPower;
							m_CharState.m_iYellowStarCount[2] -= iLucky;
						}
						else
						{
							// No previous card, so it goes straight back to idle.
							m_iEventIndex = 300;
						}
					}
					else
					{
						// 이전에 선택한 배틀 카드가 있는가?
						if(m_iBeforeSelBattCard != -1)
						{
							m_iSelCard = m_iBeforeSelBattCard;
							m_iEventIndex++;
							
							// 비율 우선
							// 상대 변경에 대해 해당 능력치 증감을 처리하도록
							GetCardState(m_CardLlist[m_iBeforeSelBattCard].cardType, ref iSpeed, ref iPower, ref iLucky);
							m_CharState.m_iYellowStarCount[0] -= iSpeed;
							m_CharState.m_iYellowStarCount[1] -= iPower;
							m_CharState.m_iYellowStarCount[2] -= iLucky;
						}
						else
						{
							m_iEventIndex = 300;
						}
					}

				}
			}
		}
		else if(m_iEventIndex == 33)
		{
			if(Time.time - m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				
				m_fCardRot -= 30.0f	* Time.deltaTime;

				if(m_fCardRot < -1.0f)
				{
					// Only the face changes here; event 32 already removed the stats.
					m_CardLlist[m_iSelCard].texShow = m_CardLlist[m_iSelCard].texFront;
					m_fCardRot = 1.0f;
					
					// Back to idle after the flip.
					m_iEventIndex = 300;
				}
			}
		}
		else if(m_iEventIndex == 34)
		{
			// 애니메이션 진행중
		}

		// Every index up to 34 counts as busy, including ones that have no branch.
		return true;
	}
	
	/// <summary>
	/// Replaces the shown 3D model with the one for m_iChracterID.
	/// </summary>
	void ShowSelectCharacter()
	{
		// 캐릭터 객체 있으면 삭제 해준다.
		if(m_selectCharacterOBJ != null)
		{
			// DestroyImmediate removes the old model right away, so only one model stays in the
			// scene after a re-pick.
			DestroyImmediate(m_selectCharacterOBJ);
		}
		
		// 에셋 제거( 정리 또는 리로드 유발 문제점 체크 )
		Resources.UnloadUnusedAssets();
		
		// After spawning, the model is moved and scaled, its clips are split, its bats and body
		// are found by InitBatOBJ, and the base skin is applied; SetEquip needs m_Body, so
		// InitBatOBJ has to run before it.
		if(m_iChracterID == 1)
		{
			// Spawned facing (-0.4, 0, 1), then moved to x = -2.6 and scaled to 3.2 below; every
			// character uses the same pose.
			m_selectCharacterOBJ = (GameObject)Instantiate(Resources.Load("Prefabs/Chracter/Fresh"), 
							new Vector3(-2.8f, -0.5f, 0.4f), Quaternion.LookRotation(
							new Vector3(-0.4f, 0.0f, 1.0f)));
		}
		else if(m_iChracterID == 2)
		{
			m_selectCharacterOBJ = (GameObject)Instantiate(Resources.Load("Prefabs/Chracter/Light"), 
							new Vector3(-2.8f, -0.5f, 0.4f), Quaternion.LookRotation(
							new Vector3(-0.4f, 0.0f, 1.0f)));
		}
		else if(m_iChracterID == 3)
		{
			m_selectCharacterOBJ = (GameObject)Instantiate(Resources.Load("Prefabs/Chracter/Red"), 
							new Vector3(-2.8f, -0.5f, 0.4f), Quaternion.LookRotation(
							new Vector3(-0.4f, 0.0f, 1.0f)));
		}
		else if(m_iChracterID == 4)
		{
			m_selectCharacterOBJ = (GameObject)Instantiate(Resources.Load("Prefabs/Chracter/Lemon"), 
							new Vector3(-2.8f, -0.5f, 0.4f), Quaternion.LookRotation(
							new Vector3(-0.4f, 0.0f, 1.0f)));
		}
		
		// 선택 화면에서 캐릭터 위치 재조정
		((GameObject)m_selectCharacterOBJ).transform.position = new Vector3(-2.6f, -0.5f, 0.4f);
		
		// 선택 화면에서 캐릭터 스케일
		((GameObject)m_selectCharacterOBJ).transform.localScale = new Vector3(3.2f, 3.2f, 3.2f);
		
		//-------------- 애니메이션 지정
		InitAnimation();
		
		// 배트 지정
		InitBatOBJ();
		
		// 스킨 지정(최초 일반 텍스쳐)
		SetEquip(0);
	}
	
	/// <summary>
	/// Splits the model's single "Take 001" clip into named frame ranges on its Animation component
	/// and starts the looping "ready" range.
	/// </summary>
	void InitAnimation()
	{
		GameObject anim = m_selectCharacterOBJ as GameObject;
		
		Animation ani = anim.animation;
		// AddClip takes first and last frames; "ready" covers frames 122 to 150 and "targetPos" 0
		// to 122.
		ani.AddClip(ani["Take 001"].clip,	"swing_ready", 150, 158);
		ani.AddClip(ani["Take 001"].clip,	"targetPos", 0, 122);
		ani.AddClip(ani["Take 001"].clip,	"ready", 122, 150);
		ani.AddClip(ani["Take 001"].clip,	"swing_up", 159, 199);
		ani.AddClip(ani["Take 001"].clip,	"swing_mid", 209, 249);
		ani.AddClip(ani["Take 001"].clip,	"swing_down", 259, 299);
		
		ani["swing_ready"].wrapMode = WrapMode.Once;
		ani["targetPos"].wrapMode = WrapMode.Once;
		// Only "ready" loops; the other ranges play once.
		ani["ready"].wrapMode = WrapMode.Loop;
		ani["swing_up"].wrapMode = WrapMode.Once;
		ani["swing_mid"].wrapMode = WrapMode.Once;
		ani["swing_down"].wrapMode = WrapMode.Once;
		
		// Blends into "ready" over 0.2s.
		ani.CrossFade("ready", 0.2f);
	}
	
	/// <summary>
	/// Run on a repeating Invoke; each call swaps the button tint between white and gray.
	/// </summary>
	void NextButtonEffect()
	{
		if(m_bNextBTColor == true)
		{
			m_NextBTColor = Color.gray;
		}
		else
		{
			m_NextBTColor = Color.white;
		}
		
		// The flag flips on every call, so the colors alternate.
		m_bNextBTColor = !m_bNextBTColor;
	}
	
	// 보유하고 있는 카드 보여주기
	void ShowHasCards()
	{
		// Empty slot frames fade in with m_fCardPos as alpha; they are 200x260 at x = 350, 550,
		// 750 and y = 80 and 350, and each card sits 4 in and 2 down inside its frame.
		Color color = GUI.color;

		//-------------------------- 빈 카드 출력
		// 1번 카드
		if(m_bShowCardSlot[0])
		{
			color.a = m_fCardPos[0];
			GUI.color = color;
			
			// Slot 1; slots 2 to 6 repeat this with their own alpha and position.
			GUI.DrawTexture(new Rect(350.0f, 80.0f, 200.0f, 260.0f), m_texEmptyCard, ScaleMode.StretchToFill);
		}
		
		// 2번 카드
		if(m_bShowCardSlot[1])
		{
			color.a = m_fCardPos[1];
			GUI.color = color;
			
			GUI.DrawTexture(new Rect(550.0f, 80.0f, 200.0f, 260.0f), m_texEmptyCard, ScaleMode.StretchToFill);
		}
		
		// 3번 카드
		if(m_bShowCardSlot[2])
		{
			color.a = m_fCardPos[2];
			GUI.color = color;
			
			GUI.DrawTexture(new Rect(750.0f, 80.0f, 200.0f, 260.0f), m_texEmptyCard, ScaleMode.StretchToFill);
		}
		
		// 4번 카드
		if(m_bShowCardSlot[3])
		{
			color.a = m_fCardPos[3];
			GUI.color = color;
			
			GUI.DrawTexture(new Rect(350.0f, 350.0f, 200.0f, 260.0f), m_texEmptyCard, ScaleMode.StretchToFill);
		}
		
		// 5번 카드
		if(m_bShowCardSlot[4])
		{
			color.a = m_fCardPos[4];
			GUI.color = color;
			
			GUI.DrawTexture(new Rect(550.0f, 350.0f, 200.0f, 260.0f), m_texEmptyCard, ScaleMode.StretchToFill);
		}
		
		// 6번 카드
		if(m_bShowCardSlot[5])
		{
			color.a = m_fCardPos[5];
			GUI.color = color;
			
			GUI.DrawTexture(new Rect(750.0f, 350.0f, 200.0f, 260.0f), m_texEmptyCard, ScaleMode.StretchToFill);
		}
		
		// 원상 복구
		color.a = 1.0f;
		// Full alpha for the cards.
		GUI.color = color;
		
		//-------------------------- 획득한 카드 출력
		
		// 1 ~ 3번 카드
		for(int i = 0;i < 3;i++)
		{
			// Top-row cards, drawn only after event 29 reveals them.
			if(m_CardLlist[i].bShow == true)
			{
				// 선택한 카드는 외곽선을 표시한다
				if(m_CardLlist[i].texShow == m_CardLlist[i].texBack)
				{
					{	
						// The highlight frame is 210x272, starting 9 left of and 10 above the
						// card.
						GUI.DrawTexture(new Rect(345 + (200 * i), 72.0f, 210.0f, 272.0f), 
										m_texSelectCard, ScaleMode.StretchToFill);
					}
					
				}
				
				// 선택한 카드 흔들림 일어난다(비율을 가운에로 한다)
				if(m_iSelCard == i)
				{
					// 시작점 + ( 카드사이즈 / 2 )
					Vector2 vMPos;
					
					// The pivot is the card's center x; for i = 0 it is 354 + 95 = 449, and y does
					// not matter because only x is scaled.
					vMPos.x = (354 + (200 * i)) + ( 190 / 2 );
					vMPos.y = 0.0f;
					
					// Scales the GUI matrix horizontally by m_fCardRot around the pivot, so the
					// card narrows, flips and mirrors while the value goes from 1 to -1.
					GUIUtility.ScaleAroundPivot(new Vector2(m_fCardRot, 1.0f), vMPos);
					
					// Only m_iSelCard takes the flip scale; every other card is drawn at normal
					// size.
					GUI.DrawTexture(new Rect((354 + (200 * i)), 82.0f, 190, 255), 
						m_CardLlist[i].texShow, ScaleMode.StretchToFill);
					
					// 원래대로 처리
					GUIUtility.ScaleAroundPivot( new Vector2(1.0f / m_fCardRot, 1.0f), vMPos);
				}
				else
				{
					GUI.DrawTexture(new Rect((354 + (200 * i)), 82.0f, 190.0f, 255.0f), 
							m_CardLlist[i].texShow, ScaleMode.StretchToFill);
				}
			}
		}
		
		// 4 ~ 6번 카드
		for(int i = 0;i < 3;i++)
		{
			// Bottom-row cards use indices 3 to 5 and y = 352, and are otherwise drawn like the
			// top row.
			if(m_CardLlist[i + 3].bShow == true)
			{
				// 선택한 카드는 외곽선을 표시한다
				if(m_CardLlist[i + 3].texShow == m_CardLlist[i + 3].texBack)
				{
					{	
						GUI.DrawTexture(new Rect(345 + (200 * i), 342.0f, 210.0f, 272.0f), 
										m_texSelectCard, ScaleMode.StretchToFill);
					}
					
				}
				
				// 선택한 카드 흔들림 일어난다(비율을 가운에로 한다)
				if(m_iSelCard == (i + 3))
				{
					// 시작점 + ( 카드사이즈 / 2 )
					Vector2 vMPos;
					
					// Same pivot as the top row; for i = 2 it is 754 + 95 = 849.
					vMPos.x = (354 + (200 * i)) + ( 190 / 2 );
					vMPos.y = 0.0f;
					
					GUIUtility.ScaleAroundPivot(new Vector2(m_fCardRot, 1.0f), vMPos);
					
					GUI.DrawTexture(new Rect((354 + (200 * i)), 352.0f, 190, 255), 
						m_CardLlist[i + 3].texShow, ScaleMode.StretchToFill);
					
					// 원래대로 처리
					GUIUtility.ScaleAroundPivot( new Vector2(1.0f / m_fCardRot, 1.0f), vMPos);
				}
				else
				{
					GUI.DrawTexture(new Rect((354 + (200 * i)), 352.0f, 190.0f, 255.0f), 
							m_CardLlist[i + 3].texShow, ScaleMode.StretchToFill);
				}
			}
		}
	}
	
	// 카드 종류에 따라 능력치를 리턴한다.
	void GetCardState(GMain.CARD_TYPE type, ref int iSpeed, ref int iPower, ref int iLucky)
	{
		// Writes a card type's stat bonus into the ref outputs; callers start them at 0, and types
		// not listed, such as CARD_MAX, leave them as passed in.
		switch(type)
		{
		// Every bat card adds only +1 power.
		case GMain.CARD_TYPE.CARD_LEMON :
		case GMain.CARD_TYPE.CARD_LIGHT :
		case GMain.CARD_TYPE.CARD_FRESH :
		case GMain.CARD_TYPE.CARD_RED :
			iSpeed 	= 0;
			iPower = 1;
			iLucky = 0;
			break;
		// Equip cards go up by tier: bronze adds speed, silver speed and power, gold all three.
		case GMain.CARD_TYPE.CARD_BRONZE :
			iSpeed 	= 1;
			iPower = 0;
			iLucky = 0;
			break;
		case GMain.CARD_TYPE.CARD_SILVER :
			iSpeed 	= 1;
			iPower = 1;
			iLucky = 0;
			break;
		case GMain.CARD_TYPE.CARD_GOLD :
			iSpeed 	= 1;
			iPower = 1;
			iLucky = 1;
			break;
		}
	}
	
	// 텍스트가 움직이도록...
	void PlayTextAnimation()
	{
		// Run every 0.05s by InvokeRepeating, which clears this 0.01s gap, so each call shows one
		// frame; frames 0 to 9 take ten calls and the eleventh ends the animation and starts the
		// flip.
		if(Time.time - m_fLastTextAniTime > 0.01f)
		{
			// 9완료시
			if(m_iTextAniIndex > 9)
			{
				m_iEventIndex = 300;
				
				m_iTextAniIndex = 0;
				
				// 텍스처 표시 끔
				m_bShowTextAni[0] = false;
				m_bShowTextAni[1] = false;
				m_bShowTextAni[2] = false;
				
				// 능력치 부여 시작
				m_iEventIndex = 32;
				
				// 해당 인보크 종료
				CancelInvoke("PlayTextAnimation");
			}
			else
			{
				// Only the stats this card raises advance their frames, and the flags were set
				// from GetCardState before the Invoke began.
				if(m_bShowTextAni[0] == true)
				{
					m_texShowSpeedAni = m_texSpeedAni[m_iTextAniIndex];
				}
				
				if(m_bShowTextAni[1] == true)
				{
					m_texShowPowerAni = m_texPowerAni[m_iTextAniIndex];
				}
				
				if(m_bShowTextAni[2] == true)
				{
					m_texShowLuckyAni = m_texLuckyAni[m_iTextAniIndex];
				}
			}
			
			m_iTextAniIndex++;
			
			// 시간 저장
			m_fLastTextAniTime = Time.time;
		}
	}
	
	// 배트 오브젝트 가져온다
	void InitBatOBJ()
	{
		// 전체 갯수(6개 이상이면 loop 종료)
		int iCount = 0;
		
		// GetComponentsInChildren includes the root and all levels below it, so the bats and body
		// are found however deeply they are nested.
		Transform[] objectChilds = ((GameObject)m_selectCharacterOBJ).GetComponentsInChildren<Transform>();
		
		// 보디는 오브젝트에서 직접 받아온다(바뀌니까)
		string strBody = string.Empty;
		
		// The body mesh name depends on the character and is compared exactly as written.
		if(m_iChracterID == 1)
		{
			strBody = "fresh";
		}
		else if(m_iChracterID == 2)
		{
			strBody = "Ligth";
		}
		else if(m_iChracterID == 3)
		{
			strBody = "Red";
		}
		else if(m_iChracterID == 4)
		{
			strBody = "Remon";
		}
		
		// One pass over the hierarchy, matching child names.
		foreach(Transform child in objectChilds)
		{
			if(child.name == "bat00")
			{
				m_Bat00 = (GameObject)child.gameObject;
				// Each bat gets its own texture and starts hidden, except bat00, the default bat.
				m_Bat00.renderer.material.mainTexture = (Texture2D)Resources.Load("Bat/Bat00");
				m_Bat00.active = true;
				
				iCount++;
			}
			else if(child.name == "bat01")
			{
				m_Bat01 = (GameObject)child.gameObject;
				m_Bat01.renderer.material.mainTexture = (Texture2D)Resources.Load("Bat/Bat01");
				m_Bat01.active = false;
				
				iCount++;
			}
			else if(child.name == "bat02")
			{
				m_Bat02 = (GameObject)child.gameObject;
				m_Bat02.renderer.material.mainTexture = (Texture2D)Resources.Load("Bat/Bat02");
				m_Bat02.active = false;
				
				iCount++;
			}
			else if(child.name == "bat03")
			{
				m_Bat03 = (GameObject)child.gameObject;
				m_Bat03.renderer.material.mainTexture = (Texture2D)Resources.Load("Bat/Bat03");
				m_Bat03.active = false;
				
				iCount++;
			}
			else if(child.name == "bat04")
			{
				m_Bat04 = (GameObject)child.gameObject;
				m_Bat04.renderer.material.mainTexture = (Texture2D)Resources.Load("Bat/Bat04");
				m_Bat04.active = false;
				
				iCount++;
			}
			else if(child.name == strBody)
			{
				// The body reference lets SetEquip change the skin.
				m_Body = (GameObject)child.gameObject;
				iCount++;
			}
			
			// Stops after six matches, the five bats plus the body.
			if(iCount > 5)
			{
				break;
			}
		}
	}
	
	// 스킨 변경
	void SetEquip(int iEquip)
	{
		// Sets the body texture from character ID and equip index: 0 base, 1 bronze, 2 silver, 3
		// gold, matching the values the card clicks pass in. Any other pair leaves the texture
		// unchanged.
		if(m_iChracterID == 1)
		{
			if(iEquip == 0)
			{
				// renderer.material gives this renderer its own material instance, so only this
				// model's body changes.
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_fresh");
			}
			else if(iEquip == 1)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_fresh_Item_gloves");
			}
			else if(iEquip == 2)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_fresh_Item_pants");
			}
			else if(iEquip == 3)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_fresh_item");
			}
		}
		else if(m_iChracterID == 2)
		{
			if(iEquip == 0)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_Light");
			}
			else if(iEquip == 1)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_light_item_gloves");
			}
			else if(iEquip == 2)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_light_item_pants");
			}
			else if(iEquip == 3)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_Light_item");
			}
		}
		else if(m_iChracterID == 3)
		{
			if(iEquip == 0)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_red");
			}
			else if(iEquip == 1)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_red_item_gloves");
			}
			else if(iEquip == 2)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_red_item_pants");
			}
			else if(iEquip == 3)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_red_item");
			}
		}
		else if(m_iChracterID == 4)
		{
			if(iEquip == 0)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_lemon");
			}
			else if(iEquip == 1)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_lemon-_Item_gloves");
			}
			else if(iEquip == 2)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_lemon-_Item_pants");
			}
			else if(iEquip == 3)
			{
				m_Body.renderer.material.mainTexture = (Texture2D)Resources.Load("CharacterTexture/selvetro_lemon_item");
			}
		}
	}
}
