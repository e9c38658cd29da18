/*
 * Shows the player's owned cards in a 960x640 reference layout of two rows of three slots,
 * animates the screen's entry, and lets a card be flipped and then deleted through a confirm
 * popup. Start loads the textures, sets the hit rectangles and the GUI scale matrix, and copies
 * owned card data from GMain into a six-entry array. Each frame Update first runs UIEvent, a step
 * machine keyed by m_iEventIndex, and reads the mouse only when UIEvent returns false. Update
 * records presses and acts on releases that land on the same target, while OnGUI and ShowHasCards
 * draw from the same fields that Update and UIEvent change.
 */
using UnityEngine;
using System.Collections;
using System;

using PLATFORM_TYPE = GMain.PLATFORM_TYPE; 

using CARD_TYPE = GMain.CARD_TYPE;

using SCENE_TYPE = GMain.SCENE_TYPE;


/// <summary>
/// With this attribute Start also runs in the editor, which is why the sound setup below is guarded
/// by Application.isPlaying.
/// </summary>
[ExecuteInEditMode]
public class ItemsUI : MonoBehaviour
{
	private Texture2D m_texBackground;
	private Texture2D m_texTopMenu;
	private Texture2D m_texBackButtonOn;
	private Texture2D m_texEmptyCard;
	private Texture2D m_texTrash;
	private Texture2D m_texTrashOn;
	private Texture2D m_texPopupDelete;
	private Texture2D m_texPopupNotice;

	private Texture2D m_texOKbuttonOn;
	private Texture2D m_texCancelButtonOn;

	/// <summary>
	/// Current animation step for UIEvent: 0 and 1 slide the top menu, 2 fades the slots in, 8
	/// waits, 14 reveals cards and 16 flips the selected card; any value above 19 (set to 100)
	/// means idle and lets Update read input.
	/// </summary>
	private int		 m_iEventIndex;
	private Vector2  m_vScreen;
	/// <summary>
	/// Screen size divided by the 960x640 layout size; for a 1920x1280 screen both parts are 2, and
	/// mouse positions are divided by them to get layout coordinates.
	/// </summary>
	private Vector2  m_vScaleOffset;
	private Matrix4x4 m_UIMat;

	private bool	 m_bBackBTClicked;
	private bool	 m_bOKBTClicked;
	private bool	 m_bCancelBTClicked;
	private bool	 m_bOKBTClicked2;


	private Rect	 m_rcBackBT;
	private Rect	 m_rcTrashBT;
	private Rect	 m_rcOK1;
	private Rect	 m_rcOk2;
	private Rect	 m_rcCancel;
	private Rect	 m_rcNetwork;
	private Rect	 m_rcLeftButton;
	private Rect	 m_rcRightButton;
	private Rect	 m_rcCenterButton;

	private bool[]	 m_bShowCardSlot;
	/// <summary>
	/// Per slot, true once the card has been clicked an odd number of times; it shows that card's
	/// trash button and makes the button clickable.
	/// </summary>
	private bool[]	 m_bTrashShowBack;
	private bool	 m_bShowDeletePopup;
	private bool	 m_bShowNoticePopup;


	private int		 m_iCardAniIndex;
	private int		 m_iCardCount;
	/// <summary>
	/// Slot drawn through the flip scaling in ShowHasCards and flipped by step 16.
	/// </summary>
	private int		 m_iSelCard;
	/// <summary>
	/// Slot that received the current mouse press, or -1 when none.
	/// </summary>
	private int		 m_iTouchCard;

	private float    m_fTopMenuWantPos;
	private float    m_fTopMenuPos;
	private float	 m_fLastTime;
	/// <summary>
	/// Horizontal scale of the selected card during the flip, running from 1 down past -1; negative
	/// values mirror the card.
	/// </summary>
	private float	 m_fCardRot;
	/// <summary>
	/// Slot whose trash button was pressed, drawn with the highlighted texture and used by the
	/// delete popup; -1 when none.
	/// </summary>
	private int      m_iDeleteOn;
	private int      m_iDeleteIndex;

	/// <summary>
	/// Per-slot alpha of the empty slot frame, raised from 0 to 1 during step 2.
	/// </summary>
	private float[]  m_fCardPos;

	
	
	
	/// <summary>
	/// cardType CARD_MAX marks an empty slot; texShow is whichever of texFront or texBack is drawn,
	/// and bShow turns on during the reveal step and off when the card is deleted.
	/// </summary>
	struct  CardInfo			//카드 한장의 정보를 담고있는 구조체.
	{
		public  CARD_TYPE cardType;
		public  Texture2D texShow;
		public  Texture2D texFront;
		public  Texture2D texBack;

		public bool bShow;
	}

	CardInfo[] m_CardLlist;

	PlaySound sndPlay;


	
	
	
	
	
	//게임 시작과 함께 모든 초기화 작업을 실행시키는 함수.
	void Start()
	{
		m_texBackground			= (Texture2D)Resources.Load ("UI/Common/Sub_BG");
		m_texTopMenu			= (Texture2D)Resources.Load ("UI/Items/itembox_top");
		m_texBackButtonOn		= (Texture2D)Resources.Load ("UI/Common/Character_backOn");
		m_texEmptyCard			= (Texture2D)Resources.Load ("UI/Common/Itembox");
		m_texTrash				= (Texture2D)Resources.Load ("UI/Items/itembox_delete");
		m_texTrashOn			= (Texture2D)Resources.Load ("UI/Items/itembox_delete_on");
		m_texPopupDelete		= (Texture2D)Resources.Load ("UI/Items/itembox_pop02");
		m_texPopupNotice		= (Texture2D)Resources.Load ("UI/Items/itembox_pop");
		m_texOKbuttonOn			= (Texture2D)Resources.Load ("UI/Result/ok_on");
		m_texCancelButtonOn		= (Texture2D)Resources.Load ("UI/Result/cancel_on");
		
		m_bBackBTClicked		= false;
		m_bOKBTClicked			= false;
		m_bCancelBTClicked		= false;
		m_bOKBTClicked2			= false;

		m_bShowDeletePopup		= false;
		m_bShowNoticePopup		= false;

		// Every per-slot array has six entries: 0 to 2 are the top row and 3 to 5 the bottom row.
		m_fCardPos				= new float[6];
		m_bShowCardSlot			= new bool[6];
		m_bTrashShowBack		= new bool[6];

		m_CardLlist				= new CardInfo[6];

		for(int loop=0; loop<6; loop++)
		{
			m_fCardPos[loop]				= 0;
			m_bShowCardSlot[loop]			= false;
			m_CardLlist[loop].cardType		= CARD_TYPE.CARD_MAX;
			m_CardLlist[loop].bShow			= false;
			m_bTrashShowBack[loop]			= false;
		}

		m_rcBackBT				= new Rect (0, 0, 260, 130);
		m_rcTrashBT				= new Rect (265, 290, 48, 48);
		m_rcOK1					= new Rect (279, 358, 195, 53);
		m_rcOk2					= new Rect (390, 358, 195, 53);
		m_rcCancel				= new Rect (485, 340, 195, 85);

		m_rcNetwork				= new Rect (145, 90, 670, 460);
		m_rcLeftButton			= new Rect (275, 335, 200, 100);	
		m_rcRightButton			= new Rect (482, 335, 200, 100);	
		m_rcCenterButton		= new Rect (400, 332, 170, 70);	

		m_vScreen.x				= Screen.width;
		m_vScreen.y				= Screen.height;

		// For example, on a 1280x960 screen this gives x 1.333 and y 1.5, so layout units stretch
		// unevenly when the aspect ratio differs from 3:2.
		m_vScaleOffset.x		= Screen.width / 960f;
		m_vScaleOffset.y		= Screen.height / 640f;
	
		m_UIMat					= Matrix4x4.Scale (new Vector3(m_vScaleOffset.x, m_vScaleOffset.y, 1f));

		m_iEventIndex			= 0;
		m_iCardAniIndex			= 0;
	
		// The 148-unit-high top menu starts fully above the screen at -148 and settles at -8.
		m_fTopMenuWantPos		= -8;
		m_fTopMenuPos			= -148;
		m_fLastTime				= 0;
		m_fCardRot				= 1;

		m_iSelCard				= 0;
		m_iTouchCard			= -1;
		m_iDeleteOn				= -1;

		GMain.SetNowSceneType  (GMain.SCENE_TYPE.SCENE_ITEMS);

		if(Application.isPlaying)
		{
			// Adds a PlaySound component to the main camera, then fetches it for the button and
			// card sounds.
			Camera.mainCamera.gameObject.AddComponent<PlaySound>();
			sndPlay = Camera.main.GetComponent<PlaySound>();
			sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_TOPMENU);
		}

		
		System.Collections.ArrayList array = GMain.GetInstance().GetUserCardInfo();
		m_iCardCount = array.Count;
		
		// With no owned cards the notice popup opens at once, and its OK button returns to the
		// main menu.
		if(m_iCardCount < 1)
		{
			m_bShowNoticePopup = true;
		}
		else
		{
			string strCardID = string.Empty;
			string strCardName = string.Empty;

			// Owned cards fill slots in order from index 0 as GMain lists them; slots past the
			// count keep CARD_MAX and are never revealed.
			for(int loop=0; loop<m_iCardCount; loop++)		//보유한 카드의 정보와 이미지를 읽어온다.
			{
				GMain.CardData temp = GMain.GetInstance().GetCardData ((int)array[loop]);
				m_CardLlist[loop].cardType = temp.cardType;
				m_CardLlist[loop].texFront = GMain.GetInstance().GetCardImageFront(temp.cardType);
				m_CardLlist[loop].texBack  = GMain.GetInstance().GetCardImageBack (temp.cardType);
				m_CardLlist[loop].texShow  = m_CardLlist[loop].texFront;
			}
		}
	}



	void Update()
	{
		if(UIEvent())	return;			//카드가 움직이는 이벤트가 끝나지 않았으면 버튼 클릭 이벤트를 처리하지 않음.
	
		// Converts to top-left-origin layout coordinates, since Input.mousePosition starts at the
		// bottom-left: on a 1920x1280 screen a mouse at (400, 1000) becomes (200, 140).
		Vector2 v2Mouse = new Vector2(Input.mousePosition.x / m_vScaleOffset.x, (640 - Input.mousePosition.y / m_vScaleOffset.y));
	
		if (Input.GetMouseButtonDown (0))
		{
			// A press only marks a target as held, and the release below acts only if it is still
			// inside the same rectangle; an open popup takes all clicks and blocks the buttons
			// behind it.
			if (true == m_bShowDeletePopup)
			{
				if(true == m_rcOK1.Contains(v2Mouse))
					m_bOKBTClicked = true;
				else if(true == m_rcCancel.Contains(v2Mouse))
					m_bCancelBTClicked = true;
			}
			else if(true == m_bShowNoticePopup)
			{
				if(true == m_rcOk2.Contains(v2Mouse))
					m_bOKBTClicked2 = true;
			}
			else if(true == m_rcBackBT.Contains(v2Mouse))
				m_bBackBTClicked = true;
			else
			{
				// Top row: card i spans 198 units from x 127+260*i at y 95, and its trash button
				// sits at x 265+260*i, y 290, so for slot 1 the card covers x 387 to 585 and the
				// trash 525 to 573. The trash is tested first because it overlaps the card's
				// corner.
				Rect rc;
				for(int loop=0; loop<3; loop++)
				{
					if(true == m_CardLlist[loop].bShow)
					{
						if(true == m_bTrashShowBack[loop])			//한번 선택이 되었다면 쓰레기통 버튼을 클릭했는지도 본다.
						{
							rc = new Rect(265+ 260 * loop, 290, 48, 48);
							if(true == rc.Contains(v2Mouse))
							{
								m_iDeleteOn = loop;
								break;
							}
						}

						rc = new Rect(127 + 260 * loop, 95, 198, 258);
						if(true == rc.Contains(v2Mouse))
						{
							m_iTouchCard = loop;
							break;
						}
					}
				}
				// The bottom row is searched only if no top card was pressed; its rectangles are
				// the top ones moved down by 260.
				if(m_iTouchCard == -1)
				{
					for(int loop=0; loop<3; loop++)
					{
						if(true == m_CardLlist[loop+3].bShow)
						{
							if(true == m_bTrashShowBack[loop+3])			//한번 선택이 되었다면 쓰레기통 버튼을 클릭했는지도 본다.
							{
								rc = new Rect(265+ 260 * loop, 550, 48, 48);
								if(true == rc.Contains(v2Mouse))
								{
									m_iDeleteOn = loop+3;
									break;
								}
							}

							rc = new Rect(127 + 260 * loop, 355, 198, 258);
							if(true == rc.Contains(v2Mouse))
							{
								m_iTouchCard = loop + 3;
								break;
							}
						}
					}
				}
			}
		}

		if (Input.GetMouseButtonUp (0))
		{
			if (true == m_bShowDeletePopup)
			{
				// Confirming hides the card, then counts the still-visible slots before it to get
				// its position among the remaining cards for GMain; for example, if slot 0 is
				// visible and slot 1 was deleted earlier, deleting slot 2 passes index 1.
				if (m_bOKBTClicked == true && m_rcOK1.Contains(v2Mouse))
				{
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
					m_CardLlist[m_iDeleteOn].bShow = false;
					m_bShowDeletePopup = false;
					int iListIndex = 0;
					for(int loop=0; loop<m_iDeleteOn; loop++) if(m_CardLlist[loop].bShow) iListIndex++;
					GMain.GetInstance().UsedCardDelete (iListIndex, -1);
					m_iDeleteOn				   = -1;
				}
				else if (m_bCancelBTClicked == true && m_rcCancel.Contains(v2Mouse))
				{
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
					m_bShowDeletePopup = false;
					m_iDeleteOn =  -1;
				}

				// Held flags are cleared on every release, so releasing outside a button cancels
				// it.
				m_bOKBTClicked		 = false;
				m_bCancelBTClicked	 = false;
			}
			else if(true == m_bShowNoticePopup)
			{
				if (m_bOKBTClicked2 == true && m_rcOk2.Contains(v2Mouse))
				{
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
					m_bShowNoticePopup = false;
					// The scene change runs 0.2 seconds later through Invoke, which looks up
					// BackButtonClick by name, so renaming that method breaks it.
					Invoke("BackButtonClick", 0.2f);
				}
			}
			else
			{
				if(m_bBackBTClicked == true && m_rcBackBT.Contains(v2Mouse))
				{
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);
					Invoke("BackButtonClick", 0.2f);
				}
				else
				{
					Rect rc;
					for(int loop=0; loop<3; loop++)		//카드
					{
						if(true == m_CardLlist[loop].bShow)
						{
							if(true == m_bTrashShowBack[loop])			//한번 선택이 되었다면 쓰레기통 버튼을 클릭했는지도 본다.
							{
								rc = new Rect(265+ 260 * loop, 290, 48, 48);
								if(true == rc.Contains(v2Mouse))
								{
									sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
									m_iDeleteOn 		= loop;
									m_bShowDeletePopup	= true;
									break;
								}
							}

							rc = new Rect(127 + 260 * loop, 95, 198, 258);
							// A card toggles only when the press and the release hit the same
							// slot; toggling shows or hides its trash button, makes it the
							// selected card and starts the flip at step 16.
							if(m_iTouchCard == loop && true == rc.Contains(v2Mouse))
							{
								sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_CARD_CHOOSE);
								m_bTrashShowBack[m_iTouchCard] = !m_bTrashShowBack[m_iTouchCard];
								m_iSelCard = m_iTouchCard;
								m_iEventIndex = 16;
								break;
							}
						}
					}

					for(int loop=0; loop<3; loop++)		//카드
					{
						if(true == m_CardLlist[loop+3].bShow)
						{
							if(true == m_bTrashShowBack[loop+3])			//한번 선택이 되었다면 쓰레기통 버튼을 클릭했는지도 본다.
							{
								rc = new Rect(265+ 260 * loop, 550, 48, 48);
								if(true == rc.Contains(v2Mouse))
								{
									m_iDeleteOn = loop + 3;
									m_bShowDeletePopup = true;
									break;
								}
							}

							rc = new Rect(127 + 260 * loop, 355, 198, 258);
							if(m_iTouchCard == loop + 3 && true == rc.Contains(v2Mouse))
							{
								sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_CARD_CHOOSE);
								m_bTrashShowBack[m_iTouchCard] = !m_bTrashShowBack[m_iTouchCard];
								m_iSelCard = m_iTouchCard;
								m_iEventIndex = 16;
								break;
							}
						}
					}
				}
				// Press state is reset after each release outside the popups, so the next press
				// starts fresh.
				m_bBackBTClicked = false;
				m_iTouchCard	 = -1;
			}
		}

	}



	//UI를 그리고 클릭된 버튼 이미지로 바꿔주는 역할을 하는 함수.
	void OnGUI()
	{		
		float xScale=1;
		float yScale=1;
		
		
		// The background is stretched over the real screen in pixels under an identity matrix;
		// everything after uses m_UIMat, so those rectangles are in 960x640 layout units.
		GUI.matrix = Matrix4x4.Scale(new Vector3(xScale, yScale, 1));
		GUI.DrawTexture(new Rect(0, 0, m_vScreen.x, m_vScreen.y), m_texBackground, ScaleMode.ScaleToFit);
		GUI.matrix = m_UIMat;
		GUI.DrawTexture(new Rect(0, m_fTopMenuPos, 960, 148), m_texTopMenu, ScaleMode.ScaleToFit);
		
		
		if(m_bBackBTClicked)
			GUI.DrawTexture(m_rcBackBT, m_texBackButtonOn, ScaleMode.ScaleToFit);
		
		
		ShowHasCards();						//보유한 모모카드를 보여준다.
		

		if(true == m_bShowDeletePopup)
		{
			GUI.DrawTexture (new Rect(145, 90, 670, 460), m_texPopupDelete, ScaleMode.ScaleToFit);

			if(m_bOKBTClicked == true)
				GUI.DrawTexture(m_rcOK1, m_texOKbuttonOn, ScaleMode.ScaleToFit);
			if(m_bCancelBTClicked == true)
				GUI.DrawTexture (m_rcCancel, m_texCancelButtonOn, ScaleMode.ScaleToFit);
		}
		else if(true == m_bShowNoticePopup)
		{
			GUI.DrawTexture (new Rect(145, 90, 670, 460), m_texPopupNotice, ScaleMode.ScaleToFit);

			if(m_bOKBTClicked2 == true)
				GUI.DrawTexture(m_rcOk2, m_texOKbuttonOn, ScaleMode.ScaleToFit);
		}
	}





	/*===================================================================
		뒤로가기 버튼을 클릭했을 때 처리해주는 함수.
	===================================================================*/
	void BackButtonClick()
	{
		GMain.GetInstance().m_NetworkScene = GMain.SCENE_TYPE.SCENE_MAINMENU;		//로딩씬에서 보여질 씬을 이전 씬으로 바꿔준다.
		Application.LoadLevel ("MainMenu");
	}







	/*===================================================================
		카드 뒤집고, 쓰레기통 선택,  이동등의 이벤트를 다루는 함수.
	===================================================================*/
	bool	UIEvent()
	{
		if(19 < m_iEventIndex)			//인덱스가 19를 넘으면 이벤트 없음 리턴.
			return false;


		// The menu moves down 10 units per tick of more than 0.01 seconds: from -148 it passes -3
		// on the fifteenth tick and is clamped there, then step 1 moves it back up 1 unit per tick
		// to -8.
		if (m_iEventIndex == 0)			//TOP UI 메뉴가 나오는 0~4 프레임 이벤트.
		{
			if(Time.time-m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				m_fTopMenuPos += 10;
				
				if (m_fTopMenuPos > m_fTopMenuWantPos+5)
				{
					m_fTopMenuPos = m_fTopMenuWantPos + 5;
					m_iEventIndex++;
				}
			}
		}
		else if (m_iEventIndex == 1)
		{
			if(Time.time-m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				m_fTopMenuPos-=1;
				
				if (m_fTopMenuPos < m_fTopMenuWantPos)
				{
					m_fTopMenuPos = m_fTopMenuWantPos;
					
					for (int loop=0; loop<6; loop++)
					{
						m_bShowCardSlot[loop] = true;		//버튼이 나오기 시작하는 프레임
					}
	
					m_iEventIndex++;
				}
			}
		}
		else if(2 == m_iEventIndex)		//카드가 점점 사라지며 나타나기 시작하는 이벤트.
		{
			bool bEndSlot = false;

			for(int loop=0; loop<6; loop++)
			{
				// Alpha rises by 7 per second, so each slot frame fades in over about 0.14
				// seconds; all six rise together, and the step ends once slot 5 is clamped to 1.
				m_fCardPos[loop] += 7 * Time.deltaTime;
				if(1 < m_fCardPos[loop])
				{
					m_fCardPos[loop] = 1;

					if(1 == m_fCardPos[5])
						bEndSlot = true;
				}
			}


			if(true == bEndSlot)		//카드 슬롯의 등장 이벤트가 끝났다면 바로 다음이벤트로 넘김.
				m_iEventIndex = 8;
		}
		else if(8 == m_iEventIndex)				//0.5초 뒤에 이벤트를 시작하는 딜레이 이벤트.
		{
			// m_fLastTime still holds the time of the last top-menu tick, so the delay counts from
			// when the menu settled.
			if(Time.time - m_fLastTime > 0.5f)
			{
				m_iEventIndex = 14;
			}
		}
		else if(14 == m_iEventIndex)			//카드를 Active시키는 이벤트.
		{
			
			if(Time.time - m_fLastTime > 0.1f)
			{
				m_fLastTime = Time.time;
				// Each 0.1-second tick scans forward from m_iCardAniIndex and shows the first slot
				// that holds a card, so owned cards appear one at a time; empty slots are skipped
				// within the same tick, and once the index reaches 6 the step goes to 100.
				for(int loop=m_iCardAniIndex; loop<6; loop++)
				{
					m_iCardAniIndex++;
					if(CARD_TYPE.CARD_MAX != m_CardLlist[loop].cardType)
					{
						m_CardLlist[loop].bShow = true;
						break;
					}
				}

				if(6 <= m_iCardAniIndex)
				{
					m_iCardAniIndex = 0;
					m_iEventIndex = 100;
				}
			}
		}
		else if(16 == m_iEventIndex)		//카드를 뒤집는 이벤트.
		{
			if(Time.time - m_fLastTime > 0.01f)
			{
				m_fLastTime = Time.time;
				// The scale falls by 30 per second, so going from 1 to below -1 takes about 0.07
				// seconds; the texture swaps only at the end and the scale snaps back to 1, so the
				// card ends unmirrored showing its other face.
				m_fCardRot -= 30f * Time.deltaTime;
				
				if(-1 > m_fCardRot)
				{
					if(m_CardLlist[m_iSelCard].texShow == m_CardLlist[m_iSelCard].texFront)
						m_CardLlist[m_iSelCard].texShow = m_CardLlist[m_iSelCard].texBack;
					else
						m_CardLlist[m_iSelCard].texShow = m_CardLlist[m_iSelCard].texFront;
					
					m_fCardRot = 1;
					m_iEventIndex = 100;
				}
			}
		}

		// Any index up to 19 returns true, including values no branch handles, so Update reads no
		// input until a step sets an index above 19.
		return true;
	}





	/// <summary>
	/// Draws the six empty slot frames at their fade alpha, then each revealed card at full alpha,
	/// scaling the selected one for the flip and adding the trash button where it is toggled on.
	/// </summary>
	void ShowHasCards()
	{
		Color c = GUI.color;			//알파(투명도) 정보를 얻어옴.

		if(true == m_bShowCardSlot[0])	//보유한 카드 공간이 있다면
		{
			c.a = m_fCardPos[0];
			GUI.color = c;
			GUI.DrawTexture(new Rect(125 ,95 , 205, 260), m_texEmptyCard, ScaleMode.ScaleToFit);
		}			

		if(true == m_bShowCardSlot[1])	//보유한 카드 공간이 있다면
		{
			c.a = m_fCardPos[1];
			GUI.color = c;
			GUI.DrawTexture(new Rect(385,95, 205, 260), m_texEmptyCard, ScaleMode.ScaleToFit);
		}			
				
		if(true == m_bShowCardSlot[2])	//보유한 카드 공간이 있다면
		{
			c.a = m_fCardPos[2];
			GUI.color = c;
			GUI.DrawTexture(new Rect(645,95, 205, 260), m_texEmptyCard, ScaleMode.ScaleToFit);
		}		
		
		if(true == m_bShowCardSlot[3])	//보유한 카드 공간이 있다면
		{
			c.a = m_fCardPos[3];
			GUI.color = c;
			GUI.DrawTexture(new Rect(125 ,355 , 205, 260), m_texEmptyCard, ScaleMode.ScaleToFit);
		}			
		
		if(true == m_bShowCardSlot[4])	//보유한 카드 공간이 있다면
		{
			c.a = m_fCardPos[4];
			GUI.color = c;
			GUI.DrawTexture(new Rect(385,355, 205, 260), m_texEmptyCard, ScaleMode.ScaleToFit);
		}			
		
		if(true == m_bShowCardSlot[5])	//보유한 카드 공간이 있다면
		{
			c.a = m_fCardPos[5];
			GUI.color = c;
			GUI.DrawTexture(new Rect(645,355, 205, 260), m_texEmptyCard, ScaleMode.ScaleToFit);
		}

		// Alpha is set back to 1 so the cards and the popups drawn later in OnGUI are opaque.
		c.a = 1;
		GUI.color = c;

		for(int loop=0; loop<3; loop++)		//카드
		{
			if(true == m_CardLlist[loop].bShow)
			{
				if(m_iSelCard != loop)
				{
				GUI.DrawTexture(new Rect(127 + 260 * loop, 95, 198, 258), m_CardLlist[loop].texShow, ScaleMode.ScaleToFit);
				}
				else
				{
					// The selected card is drawn under a horizontal scale of m_fCardRot around a
					// pivot at x 220+260*i, and the scale is then undone with its inverse; outside
					// a flip m_fCardRot is 1, so the card draws unchanged.
					Vector2 vSize = new Vector2(125 + 260 *  loop + 95, 0);
					GUIUtility.ScaleAroundPivot(new Vector2(m_fCardRot, 1), vSize);
					GUI.DrawTexture(new Rect(127 + 260 * loop, 95, 198, 258), m_CardLlist[loop].texShow, ScaleMode.ScaleToFit);
					GUIUtility.ScaleAroundPivot(new Vector2(1 / m_fCardRot, 1), vSize);
				}
				
				if(true == m_bTrashShowBack[loop])			//한번 선택이 되었다면 쓰레기통 버튼을 보여준다.
				{
					// The pressed trash button keeps its highlighted texture until the delete
					// popup is confirmed or cancelled.
					if (m_iDeleteOn == loop)
						GUI.DrawTexture (new Rect(265+ 260 * loop, 290, 48, 48), m_texTrashOn, ScaleMode.ScaleToFit);
					else
						GUI.DrawTexture (new Rect(265+ 260 * loop, 290, 48, 48), m_texTrash, ScaleMode.ScaleToFit);
				}
			}
		}
		

		for(int loop=0; loop<3; loop++)		//카드
		{
			if (true == m_CardLlist[loop+3].bShow)
			{
				if(m_iSelCard != loop+ 3)
				{
				GUI.DrawTexture(new Rect(127 + 260 * loop, 355, 198, 258), m_CardLlist[loop + 3].texShow, ScaleMode.ScaleToFit);
				}
				else
				{
					Vector2 vSize = new Vector2(127 +  260 * loop + 95, 0);
					GUIUtility.ScaleAroundPivot(new Vector2(m_fCardRot, 1), vSize);
					GUI.DrawTexture(new Rect(127 + 260 * loop, 355, 198, 258), m_CardLlist[loop+ 3].texShow, ScaleMode.ScaleToFit);
					GUIUtility.ScaleAroundPivot(new Vector2(1 / m_fCardRot, 1), vSize);
				}
				
				if(true == m_bTrashShowBack[loop + 3])			//한번 선택이 되었다면 쓰레기통 버튼을 보여준다.
				{
					if (m_iDeleteOn == loop+3)
						GUI.DrawTexture (new Rect(265+ 260 * loop, 550, 48, 48), m_texTrashOn, ScaleMode.ScaleToFit);
					else
						GUI.DrawTexture (new Rect(265+ 260 * loop, 550, 48, 48), m_texTrash, ScaleMode.ScaleToFit);
				}
			}
		}
	}
}
