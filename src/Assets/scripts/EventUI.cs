/*
 * Runs a Unity immediate-mode shop screen where the player spends points on cards, laid out in a
 * fixed 960x640 design space that is scaled to the real screen. Start builds the rectangles and
 * font styles, then selects the category whose bBatCard flag is true and reads the point total.
 * OnUpdatePage maps the current category and page onto three slot indices into GMain's card data.
 * Update first plays the top-menu slide-in and ignores input until it ends, then handles the modal
 * popups and press/release button pairs. OnGUI draws from the same flags, and a confirmed purchase
 * runs Buy, which changes GMain and saves it.
 */
using UnityEngine;
using System;

using BrateBex.Ranking.Prilevik.CommGame2Prilevik; 


[ExecuteInEditMode]
public class EventUI : MonoBehaviour {
	EventListInfo[] m_eventListInfos;
	string m_NowEventContents;
	/// <summary>
	/// Public textures set on the component; in OnGUI each On/Off pair is chosen by whether the
	/// button is pressed or its category is selected.
	/// </summary>
	public Texture2D m_texBatCardOn;
	public Texture2D m_texBatCardOff;
	public Texture2D m_texCardOn;
	public Texture2D m_texCardOff;
	public Texture2D m_texPrevOn;
	public Texture2D m_texPrevOff;
	public Texture2D m_texNextOn;
	public Texture2D m_texNextOff;
	public Texture2D m_texCard;
	public Texture2D m_texBackground;
	public Texture2D m_texTopMenu;
	public Texture2D m_texBackButtonOn;
	public Texture2D m_texPopup;
	public Texture2D m_texYesOn;
	public Texture2D m_texNoOn;
	
	Vector2 m_vScreen;
	/// <summary>
	/// Ratio of the real screen to the 960x640 design size, e.g. 1920x1280 gives (2,2); it builds
	/// m_UIMat for drawing and maps the mouse back into design coordinates.
	/// </summary>
	Vector2 m_vScaleOffset;
	Matrix4x4 m_UIMat;
	GUIStyle m_FontStyle;
	GUIStyle m_Font2Style;
	GUIStyle m_FontPoint;
	
	/// <summary>
	/// Press flags are set on mouse down when the press lands in a rect, and an action fires only
	/// if the release is also inside that rect; they also select the highlighted textures.
	/// </summary>
	bool m_bBackBTClicked = false;
	bool m_bShowPopup = false;
	bool m_bPrevButton = false;
	bool m_bNextButton  = false;
	bool m_bBatCardButton  = false;
	bool m_bCardButton  = false;
	bool m_bBuyYes = false;
	bool m_bBuyNo = false;
	
	/// <summary>
	/// All rectangles are in 960x640 design units with a top-left origin.
	/// </summary>
	Rect m_rcBackBT;
	Rect m_rcPrev;
	Rect m_rcNext;
	Rect m_rcBatCard;
	Rect m_rcSpCard;
	Rect m_rcPopup;
	Rect m_rcPopupYes;
	Rect m_rcPopupNo;
	
	bool m_bShowNoPointPopup = false;
	public Texture2D m_texNoPointPopup;
	public Texture2D m_texNoPointOK;
	
	bool m_bShowFullPopup = false;
	public Texture2D m_texFullPopup;
	public Texture2D m_texFullOK;
	
	/// <summary>
	/// Index of the first visible card among the selected category's cards, so Prev and Next scroll
	/// by one card, not by three.
	/// </summary>
	int m_iPage = 0;
	int m_iEventIndex = 0;
	
	int m_iListCount;
	int m_iUpCount = 0;
	int m_iGotoClickIndex = -1;
	int m_iMoreClickIndex = -1;
	int m_iButtonEnable = 0;
	int m_Content_Idx = -1;

	/// <summary>
	/// The menu starts at -148, which hides its 148-unit height above the screen, and UIEvent
	/// slides it down to -8.
	/// </summary>
	float m_fTopMenuWantPos = -8.0f;
	float m_fTopMenuPos = -148;
	float m_fLastTime = 0.0f;

	float m_fSrollPos = 0.0f;
	float m_fBeforeYPos = 0.0f;
	string[] m_strDate;
	
	PlaySound sndPlay;
	
	bool m_ConnectFail = false;

	public GUIStyle buttonStyle;

	int m_iPoint;

	uint m_GetInfoOK = 100;
	
	/// <summary>
	/// Per slot, whether to draw the card's back image instead of the front; all false after Start.
	/// </summary>
	bool[] m_abCardBox = new bool[3];
	Rect[] m_rcItemCard = new Rect[3];
	/// <summary>
	/// Indices into GMain's m_CardData for the three visible slots, or -1 for an empty slot.
	/// </summary>
	int[] m_aBuyCard = new int[3];
	bool m_bSelectCategoryBat = true;
	Vector3 scrollPosition = Vector3.zero;
	/// <summary>
	/// Slot (0 to 2) picked for the purchase popup, or -1 when none is picked.
	/// </summary>
	int m_iSelectCard = -1;
	
	void Start () 
	{
		m_ConnectFail = false;
		m_bBackBTClicked = false;
		m_bBuyYes = false;
		m_bBuyNo = false;
		m_rcBackBT = new Rect(0.0f, 0.0f, 260, 130);
		
		// Layout uses the design size and not the real screen; m_UIMat scales it later.
		float w = 960.0f;
		float h = 640.0f;
		// Despite its name, y is an x coordinate. The category tabs sit 20 units either side of
		// centre, e.g. a 200-wide tab gives x = 480 - 220 = 260 and y = 500.
		float x = w/2.0f - (m_texBatCardOff.width + 20);
		float y = w/2.0f + 20;
		
		m_rcBatCard = new Rect(x, 120.0f, m_texBatCardOff.width, m_texBatCardOff.height);
		m_rcSpCard = new Rect(y, 120.0f, m_texBatCardOff.width, m_texBatCardOff.height);
		
		// Prev sits directly left of the first tab and Next directly right of the second.
		x -= m_texPrevOff.width;
		y += m_texBatCardOff.width;
		float top = h / 2.0f - m_texPrevOff.height/2 + 80;
		m_rcPrev = new Rect(x, top , m_texPrevOff.width, m_texPrevOff.height);
		m_rcNext = new Rect(y, top , m_texNextOff.width, m_texNextOff.height);
		
		m_rcItemCard = new Rect[3];
		
		top = h / 2.0f - m_texCard.height/2 + 90;
		// Net shift of +136 from the Prev arrow's left edge, then slots are spaced 200 units
		// apart.
		x -= 4;
		x += 140;
		for( int i=0; i<3; ++i ) {
			m_rcItemCard[i] = new Rect(x, top, m_texCard.width, m_texCard.height);
			m_abCardBox[i] = false;
			
			x += 200;
		}
		
		float px = w / 2 - (m_texPopup.width) * 0.5f;
		float py = h / 2 - (m_texPopup.height) * 0.5f;
		m_rcPopup = new Rect(px, py, m_texPopup.width, m_texPopup.height);
		m_rcPopupYes = new Rect(px + 114, py + 195, m_texYesOn.width, m_texYesOn.height);
		m_rcPopupNo = new Rect(px + 287, py + 181, m_texNoOn.width, m_texNoOn.height);
		
		m_iEventIndex = 0;
		m_iUpCount = m_iListCount - 3;
		if(m_iUpCount < 0)
		{
			m_iUpCount = 0;
		}
		
		m_iGotoClickIndex = -1;
		m_iMoreClickIndex = -1;
		m_fTopMenuWantPos = -8;
		m_fTopMenuPos = -148;
		m_fLastTime = 0;
		m_fSrollPos = 0;
		m_fBeforeYPos = 0;
		
		m_strDate = new string[m_iListCount];
		
		for(int i = 0; i < m_iListCount; i++)
		{
			m_strDate[i] = string.Empty;
		}
		
		m_vScreen.x = Screen.width;
		m_vScreen.y = Screen.height;
		
		m_vScaleOffset.x	= Screen.width/960.0f;
		m_vScaleOffset.y	= Screen.height/640.0f;
		
		// Example: on a 1920x1280 screen the matrix scales GUI drawing by 2 on both axes.
		m_UIMat = Matrix4x4.Scale(new Vector3(m_vScaleOffset.x, m_vScaleOffset.y, 1));
		m_FontStyle = new GUIStyle();
		m_FontStyle.font = (Font)Resources.Load("Fonts/MALGUN",typeof(Font));
		m_FontStyle.fontStyle = FontStyle.Bold;
		m_FontStyle.alignment =TextAnchor.UpperLeft;
		m_FontStyle.normal.textColor = Color.white;
		
		m_Font2Style = new GUIStyle();
		m_Font2Style.font = (Font)Resources.Load("Fonts/MALGUN",typeof(Font));
		m_Font2Style.alignment =TextAnchor.UpperLeft;
		m_Font2Style.normal.textColor = Color.black;
		m_Font2Style.fontStyle = FontStyle.Bold;
		m_Font2Style.fixedWidth = 460;
		
		m_FontPoint = new GUIStyle();
		m_FontPoint.font = (Font)Resources.Load("Fonts/MALGUN",typeof(Font));
		m_FontPoint.alignment =TextAnchor.MiddleCenter;
		m_FontPoint.normal.textColor = Color.white;
		m_FontPoint.fontStyle = FontStyle.Bold;
		
		GMain.SetNowSceneType(GMain.SCENE_TYPE.SCENE_ITEMS);
		
		// ExecuteInEditMode also runs Start in the editor, so the sound component is added only in
		// play mode.
		if(Application.isPlaying)
		{
			Camera.mainCamera.gameObject.AddComponent<PlaySound>();
			sndPlay = Camera.main.GetComponent<PlaySound>();
			sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_TOPMENU);
		}
		
		// Fills the three slots first, then caches the points shown in the top menu.
		OnSelectBatCard();
		OnUpdatePoint();
	}
	
	/// <summary>
	/// Copies GMain's point total into the displayed value; it must run again after any spend, as
	/// Buy does.
	/// </summary>
	void OnUpdatePoint()
	{
		if( GMain.GetInstance() != null )
		{
			m_iPoint = GMain.GetInstance().m_iPoint;
		}
	}
	
	void OnSelectBatCard()
	{
		m_bSelectCategoryBat = true;
		
		m_iPage = 0;
		OnUpdatePage();
	}
	
	void OnSelectSpCard()
	{
		m_bSelectCategoryBat = false;
		
		m_iPage = 0;
		OnUpdatePage();
	}
	
	/// <summary>
	/// Counts the cards in the selected category, clamps the page so that three cards fit, then
	/// fills slots by skipping m_iPage matching cards. Example: with 5 cards the page stays in
	/// 0..2, and page 2 shows the 3rd, 4th and 5th. With fewer than three cards the page ends
	/// negative, nothing is skipped, and unfilled slots stay -1.
	/// </summary>
	void OnUpdatePage()
	{
		if( GMain.GetInstance() == null )
			return;
		
		int count = GMain.GetInstance().m_CardData.Length;
		int curpage = 0;
		int num = 0;
		int catcount = 0;
		
		for(int i=0; i<count; ++i ) {
			if( GMain.GetInstance().m_CardData[i].bBatCard == m_bSelectCategoryBat )
				catcount ++;
		}
		
		if( m_iPage < 0 ) {
			m_iPage = 0;
		}
		else if( m_iPage >= (catcount-3) ){
			m_iPage = catcount-3;
		}
		
		// Clears every slot so that indices left from the other category or page do not remain.
		m_aBuyCard[0] = m_aBuyCard[1] = m_aBuyCard[2] = -1;
		
		for(int i=0; i<count; ++i ) {
			if( GMain.GetInstance().m_CardData[i].bBatCard != m_bSelectCategoryBat )
				continue;
			
			if( curpage < m_iPage ) {
				curpage ++;
				continue;
			}
			
			m_aBuyCard[num] = i;
			num ++;
			if( num >= 3 )
				break;
		}
	}
	
	void Update () 
	{
		// UIEvent returns true while the intro animation runs, so no input is read until it
		// finishes.
		if(UIEvent())
		{
			return;
		}
		
		// The result popups are modal: while one is shown, the only input handled is the release
		// that closes it.
		if( m_bShowFullPopup ){
			OnGUI_FullPopup( true );
			return;
		}
		if( m_bShowNoPointPopup ){
			OnGUI_NoPointPopup( true );
			return;
		}
		
		// Converts to design units and flips y, because Input.mousePosition has a bottom-left
		// origin. Example: at scale 2, mouse (960,1280) maps to (480,0).
		Vector2 vMouse = new Vector2( Input.mousePosition.x/m_vScaleOffset.x,  640 - Input.mousePosition.y/m_vScaleOffset.y );
		
		if( !m_bShowPopup ) {
			if(Input.GetMouseButtonDown(0))
			{
				m_bBackBTClicked = m_rcBackBT.Contains(vMouse);
				
				m_bPrevButton = m_rcPrev.Contains(vMouse);
				m_bNextButton = m_rcNext.Contains(vMouse);
				m_bBatCardButton = m_rcBatCard.Contains(vMouse);
				m_bCardButton = m_rcSpCard.Contains(vMouse);
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				if(m_bBackBTClicked && m_rcBackBT.Contains(vMouse))
				{
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);
					// The 0.2 s delay lets the sound start before the scene changes.
					Invoke( "BackButtonClick", 0.2f );
				}
				
				if(m_bBatCardButton && m_rcBatCard.Contains(vMouse) ) {
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);
					
					OnSelectBatCard();
				}
				if(m_bCardButton && m_rcSpCard.Contains(vMouse) ) {
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);
					
					OnSelectSpCard();
				}
				
				if(m_bPrevButton && m_rcPrev.Contains(vMouse) ) {
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);
					m_iPage --;
					OnUpdatePage();
				}
				if(m_bNextButton && m_rcNext.Contains(vMouse) ) {
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);
					m_iPage ++;
					OnUpdatePage();
				}
				
				// Card slots react on release only, without a matching press check; the first slot
				// hit opens the purchase popup.
				for( int i=0; i<3; ++i ) {
					if( !m_rcItemCard[i].Contains(vMouse) ) 
						continue;
					
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);

					m_bShowPopup = true;
					m_iSelectCard = i;
					break;
				}
				
				// Clears every press flag after each release so that highlights end.
				m_bBackBTClicked = false;
				m_bPrevButton = false;
				m_bNextButton = false;
				m_bBatCardButton = false;
				m_bCardButton = false;
				
				m_iGotoClickIndex = -1;
			}
			
		}
		else {
			// While the purchase popup is open, only its Yes and No rects respond.
			if(Input.GetMouseButtonDown(0))
			{
				m_bBuyYes = m_rcPopupYes.Contains(vMouse);
				m_bBuyNo = m_rcPopupNo.Contains(vMouse);
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				if(m_bBuyNo && m_rcPopupNo.Contains(vMouse)) {
					m_bShowPopup = false;
				}
				
				if(m_bBuyYes && m_rcPopupYes.Contains(vMouse)) {
					// The popup closes before Buy, so Buy can open the full or no-point popup in
					// its place.
					m_bShowPopup = false;
					Buy();
				}
				
				m_bBuyYes = false;
				m_bBuyNo = false;
			}
		}
	}
	
	/// <summary>
	/// Checks, in order: a slot is selected; the user already holds 6 or more cards (full popup);
	/// the cost is above the points (no-point popup). Otherwise it adds the card, subtracts the
	/// cost, saves and refreshes. Example: 50 points and a cost of 30 leaves 20; a cost equal to
	/// the points is allowed.
	/// </summary>
	void Buy()
	{
		if( m_iSelectCard < 0 )
			return;
		
		if( GMain.GetInstance().GetUserCardInfo().Count >= 6 ) {
			m_bShowFullPopup = true;
			return;
		}
		
		int cardid = m_aBuyCard[m_iSelectCard];
		int point = GMain.GetInstance().GetCardData( cardid ).iBuyPoint;
		
		if( point > GMain.GetInstance().m_iPoint ) {
			m_bShowNoPointPopup = true;
			return;
		}
		
		GMain.GetInstance().m_UserCardList.Add( cardid );
		GMain.GetInstance().m_iPoint -= point;
		GMain.GetInstance().WriteFile();
		
		OnUpdatePoint();
		
		m_bShowNoPointPopup = false;
	}
	
	/// <summary>
	/// The background is drawn with an identity matrix at real pixel size, then everything else
	/// uses m_UIMat. Draw order puts tabs and cards under the top menu, the points, the back
	/// highlight and the popups.
	/// </summary>
	void OnGUI()
	{
		float ratio = 1.0f;
		GUI.matrix = Matrix4x4.Scale(new Vector3(ratio,ratio,1));
		GUI.DrawTexture( new Rect(0.0f, 0.0f, m_vScreen.x, m_vScreen.y), m_texBackground , ScaleMode.StretchToFill);
		
		GUI.matrix = m_UIMat;
		
		if( m_bPrevButton )
			GUI.DrawTexture(m_rcPrev, m_texPrevOn);
		else
			GUI.DrawTexture(m_rcPrev, m_texPrevOff);
		
		if( m_bNextButton )
			GUI.DrawTexture(m_rcNext, m_texNextOn);
		else
			GUI.DrawTexture(m_rcNext, m_texNextOff);
		
		// A tab stays lit while it is pressed or while its category is active.
		if( m_bCardButton || !m_bSelectCategoryBat ) 
			GUI.DrawTexture( m_rcSpCard, m_texCardOn );
		else
			GUI.DrawTexture( m_rcSpCard, m_texCardOff );		
		if( m_bBatCardButton || m_bSelectCategoryBat ) 
			GUI.DrawTexture( m_rcBatCard, m_texBatCardOn );
		else
			GUI.DrawTexture( m_rcBatCard, m_texBatCardOff );
		
		DrawCardBox();
		
		GUI.DrawTexture(new Rect(0, m_fTopMenuPos, 960, 148), m_texTopMenu, ScaleMode.StretchToFill);
		
		// The point label is drawn at 2x, so its rect is in half units: dividing m_fTopMenuPos by
		// r keeps it moving with the sliding menu, and x 389 lands at 778 design units.
		float r = 2.0f;
		GUI.matrix = m_UIMat * Matrix4x4.Scale(new Vector3(r,r, 1));
		
		GUI.Label(new Rect(389, m_fTopMenuPos/r-12, 120, 50), m_iPoint.ToString(), m_FontPoint);
		GUI.Label(new Rect(389, m_fTopMenuPos/r-12, 120, 50), m_iPoint.ToString(), m_FontPoint);
		
		GUI.matrix = m_UIMat;
		
		if(m_bBackBTClicked)
		{
			GUI.DrawTexture(m_rcBackBT, m_texBackButtonOn, ScaleMode.StretchToFill);
		}
		
		if(m_bShowPopup)
		{
			ShowPopup();
		}
		if(m_bShowNoPointPopup)
			OnGUI_NoPointPopup(false);
		if(m_bShowFullPopup)
			OnGUI_FullPopup(false);
	} 
	/// <summary>
	/// Always draws the slot frame; card art, inset by (3,1), and the price at offset (74,191)
	/// appear only when the slot holds a card index.
	/// </summary>
	void DrawCardBox() {
		if( GMain.GetInstance() == null )
			return;
		
		for( int i=0; i<3; ++i ) {
			GUI.DrawTexture( m_rcItemCard[i], m_texCard );
			
			if( m_aBuyCard[i] < 0 )
				continue;
			
			Texture2D texCard = GMain.GetInstance().m_CardData[m_aBuyCard[i]].FrontImage;
			Texture2D texBackCard = GMain.GetInstance().m_CardData[m_aBuyCard[i]].BackImage;
			
			float x = m_rcItemCard[i].x + 3;
			float y = m_rcItemCard[i].y + 1;
			Rect rcDst = new Rect( x, y, texCard.width, texCard.height );
			if( m_abCardBox[i] ) {
				GUI.DrawTexture( rcDst, texBackCard );
			}
			else{
				GUI.DrawTexture( rcDst, texCard );
			}
			
			Rect rcNum = new Rect( x + 74, y+191, 80, 30 );
			int point = GMain.GetInstance().m_CardData[m_aBuyCard[i]].iBuyPoint;
			GUI.Label(rcNum, point.ToString(), m_FontPoint);
			GUI.Label(rcNum, point.ToString(), m_FontPoint);
			
			
			GUI.matrix = m_UIMat;
		}
	}
	
	/// <summary>
	/// Runs through Invoke by its name string, so renaming it breaks the delayed back action.
	/// </summary>
	void BackButtonClick()
	{
		GMain.GetInstance().m_NetworkScene = GMain.SCENE_TYPE.SCENE_MAINMENU;
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Three stages, each step gated by more than 0.01 s. Stage 0 moves down 10 and overshoots to
	/// target+5: from -148 it clamps to -3 on the 15th step. Stage 1 moves up 1 until it clamps to
	/// -8 after 6 steps. Stage 2 waits 0.3 s after the last step. It returns false only once the
	/// index passes 2.
	/// </summary>
	bool UIEvent()
	{
		if(m_iEventIndex > 2)
			return false;
		
		if(m_iEventIndex == 0)
		{
			if(Time.time - m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				m_fTopMenuPos += 10;
				if(m_fTopMenuPos > m_fTopMenuWantPos + 5)
				{
					m_fTopMenuPos = m_fTopMenuWantPos + 5;
					m_iEventIndex += 1;
				}
			}
		}
		else if(m_iEventIndex == 1)
		{
			if(Time.time - m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				m_fTopMenuPos -= 1;
				if(m_fTopMenuPos < m_fTopMenuWantPos)
				{
					m_fTopMenuPos = m_fTopMenuWantPos;
					m_iEventIndex += 1;
				}
			}
		}
		else if(m_iEventIndex == 2)
		{
			if(Time.time - m_fLastTime > 0.3f)
			{
				m_iEventIndex += 1;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Draws the purchase dialog; the Yes and No overlays appear only while that button is pressed.
	/// </summary>
	void ShowPopup()
	{
		GUI.DrawTexture(m_rcPopup, m_texPopup, ScaleMode.StretchToFill);
		
		if(m_bBuyYes)
			GUI.DrawTexture(m_rcPopupYes, m_texYesOn, ScaleMode.StretchToFill);
		if(m_bBuyNo)
			GUI.DrawTexture(m_rcPopupNo, m_texNoOn, ScaleMode.StretchToFill);
		
		GUI.matrix = m_UIMat;
	}
	
	/// <summary>
	/// Shared by Update (bEvent true: input) and OnGUI (false: drawing); any mouse release closes
	/// it, and the OK rect only controls the hover highlight.
	/// </summary>
	void OnGUI_NoPointPopup( bool bEvent )
	{
		Vector2 vMouse = new Vector2( Input.mousePosition.x/m_vScaleOffset.x,  640 - Input.mousePosition.y/m_vScaleOffset.y );
		Rect rcPopup = new Rect( 240, 120, 561, 331 );
		Rect rcButton = new Rect( rcPopup.x + 200, rcPopup.y + 196, 164, 37 );
		
		bool hoverbutton = rcButton.Contains(vMouse);
		if( !bEvent ) {
			GUI.DrawTexture(rcPopup, m_texNoPointPopup, ScaleMode.StretchToFill);
			if( hoverbutton )
				GUI.DrawTexture(rcButton, m_texNoPointOK, ScaleMode.StretchToFill);
			return;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			m_bShowNoPointPopup = false;
		}
	}
	
	/// <summary>
	/// Same structure as the no-point popup, shown when Buy finds the card list already holds 6 or
	/// more cards.
	/// </summary>
	void OnGUI_FullPopup( bool bEvent )
	{
		Vector2 vMouse = new Vector2( Input.mousePosition.x/m_vScaleOffset.x,  640 - Input.mousePosition.y/m_vScaleOffset.y );
		Rect rcPopup = new Rect( 240, 120, 561, 331 );
		Rect rcButton = new Rect( rcPopup.x + 200, rcPopup.y + 196, 164, 37 );
		
		bool hoverbutton = rcButton.Contains(vMouse);
		if( !bEvent ) {
			GUI.DrawTexture(rcPopup, m_texFullPopup, ScaleMode.StretchToFill);
			if( hoverbutton )
				GUI.DrawTexture(rcButton, m_texFullOK, ScaleMode.StretchToFill);
			return;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			m_bShowFullPopup = false;
		}
	}
}
