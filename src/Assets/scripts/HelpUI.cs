/*
 * Drives a help screen drawn with immediate-mode GUI in a fixed 960x640 layout that is scaled to
 * the real screen. Start loads textures, sets hit rectangles in layout units and builds the scale
 * matrix. Update first lets UIEvent run an intro in which the top banner slides in and the tab
 * area appears, and only then reads the mouse. A press and release on the same rectangle switches
 * tabs or, after a short delay, returns to the main menu, while dragging moves the scroll thumb
 * and derives m_fSrollPos. OnGUI reads that shared state to draw the banner, the selected tab, its
 * content window and the scrollbar.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HelpUI : MonoBehaviour
{
	//..... Texture2D ......
	Texture2D	m_texBackground;
	Texture2D	m_texTopMenu;
	Texture2D	m_texBackButtonOn;
	Texture2D	m_texGameExplainOn;
	Texture2D	m_texControlOn;
	Texture2D	m_texAboutOn;
	Texture2D	m_texHelpButtonBG;
	Texture2D	m_texScrollBG;
	Texture2D	m_texScroll;
	Texture2D	m_texGameExplain1;
	Texture2D	m_texGameExplain2;
	Texture2D	m_texGameExplain3;
	Texture2D	m_texControl;
	Texture2D	m_texAbout;

	/// <summary>
	/// Screen size captured once in Start; the background is stretched to it in OnGUI.
	/// </summary>
	Vector2		m_vScreen;
	Vector2		m_vScaleOffset;		//IP4Screen와 현재 Screen의 Aspect비율
	Matrix4x4	m_UIMat;

	//..... Int ......
	int			m_iEventIndex;
	/// <summary>
	/// Selected tab: 0 control, 1 game explanation, 2 about; it starts at 0, and Update ignores
	/// presses on the tab already selected.
	/// </summary>
	int			m_iButtonIndex;

	//..... Float .....
	float		m_fTopMenuWantPos;	//Top Menu 최종 위치
	float		m_fTopMenuPos;		//Top Menu 현재 위치
	float		m_fLastTime;
	/// <summary>
	/// Content scroll offset in texture UV units, from 0 at the top up to a per-tab maximum (0.7 or
	/// 3.9), derived from the thumb position.
	/// </summary>
	float		m_fSrollPos;
	/// <summary>
	/// Mouse y in layout units at the previous drag frame, so each frame moves the thumb only by
	/// the change since then.
	/// </summary>
	float		m_fBeforeYPos;

	//.... Bool .....
	bool		m_bBackBTClicked;
	bool		m_bGameExplainClicked;
	bool		m_bControlClicked;
	bool		m_bAboutClicked;
	bool		m_bScollDrag;
	bool		m_bShowScroll;
	/// <summary>
	/// Set together with m_bScollDrag when the press lands on the thumb; it flips the drag
	/// direction so the thumb follows the pointer, while dragging the content area moves the thumb
	/// opposite to the pointer.
	/// </summary>
	bool		m_bIsScollBarDrag;

	//.... Rect .....
	Rect	m_rcBackBT;
	Rect	m_rcControlBT;
	Rect	m_rcGameExplainBT;
	Rect	m_rcAboutBT;
	Rect	m_rcScroll;
	Rect	m_rcRankDrag;

	//.... Sound ....
	PlaySound	sndPlay;

	//******************************************************
	//..... Help UI Scene 초기화 .....
	//******************************************************
	void Start()
	{
		//..... 메모리에 텍스쳐를 올림 .....
		m_texBackground = (Texture2D)Resources.Load("UI/Common/Sub_BG");
		m_texTopMenu = (Texture2D)Resources.Load("UI/Help/help_top");			
		m_texBackButtonOn = (Texture2D)Resources.Load("UI/Common/Character_backOn");		
		m_texGameExplainOn = (Texture2D)Resources.Load("UI/Help/help_explain_on");		
		m_texControlOn = (Texture2D)Resources.Load("UI/Help/help_control_on");
		m_texAboutOn = (Texture2D)Resources.Load("UI/Help/help_about_on");	
		m_texHelpButtonBG = (Texture2D)Resources.Load("UI/Help/help_bns");
		m_texScrollBG = (Texture2D)Resources.Load("UI/Common/scroll_bg");	
		m_texScroll = (Texture2D)Resources.Load("UI/Common/scroll");	
		m_texControl = (Texture2D)Resources.Load("UI/Help/help_control_contents");
		// These tab pages start null and are loaded on first selection in Update; OnGUI skips
		// drawing content whose texture is still null.
		m_texGameExplain1 = null; 
		m_texGameExplain2 = null;	
		m_texGameExplain3 = null;	
		m_texAbout = null;	

		//..... 버튼 이벤트 초기화 .....
		m_bBackBTClicked = false;
		m_bGameExplainClicked = false;
		m_bControlClicked = false;
		m_bAboutClicked = false;
		m_bScollDrag = false;
		m_bShowScroll = false;
		m_bIsScollBarDrag = false;

		//..... Rect .....
		m_rcBackBT = new Rect(0, 0, 260, 130);
		m_rcControlBT = new Rect(97, 135, 255, 82);
		m_rcGameExplainBT = new Rect(357, 135, 255, 82);
		m_rcAboutBT = new Rect(617, 135, 255, 82);
		// Scroll thumb; its y runs from 210 to 455, a 245-unit travel that Update maps to
		// m_fSrollPos.
		m_rcScroll = new Rect(860, 210, 42, 150);
		m_rcRankDrag = new Rect(120, 220, 740, 400);

		//..... 스크린에 맞도록 비율 계산하여 곱함 .....
		m_vScreen.x = Screen.width;
		m_vScreen.y = Screen.height;
		// Example: a 1920x1280 screen gives a scale of 2 on both axes, so layout point (960, 640)
		// lands at the screen's far corner.
		m_vScaleOffset.x = (float)Screen.width / 960;
		m_vScaleOffset.y = (float)Screen.height / 640;
		m_UIMat = Matrix4x4.Scale(new Vector3(m_vScaleOffset.x, m_vScaleOffset.y, 1));

		//..... int .....
		m_iEventIndex = 0;
		m_iButtonIndex = 0;

		//...... Float .....
		m_fTopMenuWantPos = -8;
		m_fTopMenuPos = -148;
		m_fLastTime = 0.0f;
		m_fSrollPos = 0.0f;
		m_fBeforeYPos = 0.0f;

		//..... 현재 Scene을 알려줌 .....
		GMain.SetNowSceneType(GMain.SCENE_TYPE.SCENE_ITEMS);

		//..... 사운드 플레이 .....
		if(Application.isPlaying){
			// The sound component is only attached and played in play mode, since this component
			// also runs in edit mode.
			Camera.mainCamera.gameObject.AddComponent<PlaySound>();
			sndPlay = Camera.main.GetComponent<PlaySound>();
			sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_TOPMENU);
		}
	}

	//******************************************************
	//..... 사용자 입력 체크 .....
	//******************************************************
	void Update()
	{
		// Input is ignored while the intro animation runs, because UIEvent returns true until it
		// ends.
		if(!UIEvent()){
			// Converts the mouse to layout units and flips y, since Input.mousePosition has its
			// origin at the bottom left and GUI rectangles at the top left. Example: on a
			// 1920x1280 screen, a mouse at (480, 1000) maps to (240, 640 - 500) = (240, 140).
			Vector2 vMousePos = new Vector2(Input.mousePosition.x / m_vScaleOffset.x, 640 - Input.mousePosition.y / m_vScaleOffset.y);

			if(Input.GetMouseButtonDown(0)){
				// The else-if chain gives the back button priority, and a press on the selected
				// tab falls through to the drag checks.
				if(m_rcBackBT.Contains(vMousePos))
					m_bBackBTClicked = true;
				else if(m_iButtonIndex != 0 && m_rcControlBT.Contains(vMousePos))
					m_bControlClicked = true;
				else if(m_iButtonIndex != 1 && m_rcGameExplainBT.Contains(vMousePos))
					m_bGameExplainClicked = true;
				else if(m_iButtonIndex != 2 && m_rcAboutBT.Contains(vMousePos))
					m_bAboutClicked = true;
				else if(m_rcRankDrag.Contains(vMousePos)){
					m_bScollDrag = true;
					m_fBeforeYPos = vMousePos.y;
				}
				else if(m_rcScroll.Contains(vMousePos)){
					m_bIsScollBarDrag = true;
					m_bScollDrag = true;
					m_fBeforeYPos = vMousePos.y;
				}
			}

			// A release acts only if the same button was pressed and the pointer is still inside
			// it; all press and drag flags are cleared afterwards whatever was hit.
			if(Input.GetMouseButtonUp(0)){
				if(m_bBackBTClicked && m_rcBackBT.Contains(vMousePos)){
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_BACK_DOWN);
					// Invoke calls BackButtonClick by name 0.2 seconds later, after the back sound
					// has started.
					Invoke("BackButtonClick", 0.2f);
				}
				else if(m_bControlClicked && m_rcControlBT.Contains(vMousePos)){
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
					if(m_texControl == null)
						m_texControl = (Texture2D)Resources.Load("UI/Help/help_control_contents");
					// Switching tabs resets the thumb to the top and the content offset to 0.
					m_iButtonIndex = 0;
					m_rcScroll.y = 210;
					m_fSrollPos = 0;
				}
				else if(m_bGameExplainClicked && m_rcGameExplainBT.Contains(vMousePos)){
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
					if(m_texGameExplain1 == null){
						m_texGameExplain1 = (Texture2D)Resources.Load("UI/Help/help_explain_contents01");
						m_texGameExplain2 = (Texture2D)Resources.Load("UI/Help/help_explain_contents02");
						m_texGameExplain3 = (Texture2D)Resources.Load("UI/Help/help_explain_contents03");
					}
					m_iButtonIndex = 1;
					m_rcScroll.y = 210;
					m_fSrollPos = 0;
				}
				else if(m_bAboutClicked && m_rcAboutBT.Contains(vMousePos)){
					sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN);
					if(m_texAbout == null)
						m_texAbout = (Texture2D)Resources.Load("UI/Help/help_about_contents");
					m_iButtonIndex = 2;
					m_rcScroll.y = 210;
					m_fSrollPos = 0;
				}

				m_bBackBTClicked = false;
				m_bGameExplainClicked = false;
				m_bControlClicked = false;
				m_bAboutClicked = false;
				m_bScollDrag = false;	
				m_bIsScollBarDrag = false;		
			}
			// Runs every frame while the button is held, including the press frame, where the
			// change is 0.
			if(m_bScollDrag && Input.GetMouseButton(0)){
				if(!m_bIsScollBarDrag)
					m_rcScroll.y -= vMousePos.y - m_fBeforeYPos;
				else
					m_rcScroll.y += vMousePos.y - m_fBeforeYPos;
				m_fBeforeYPos = vMousePos.y;	//...... 현재 입력값을 넣음 .......

				if(m_iButtonIndex == 0){
					// Example: a thumb at 332.5 is halfway along the 245 units, giving 0.5 * 0.7 =
					// 0.35. The value is computed before clamping and then overwritten with the
					// end value when the thumb passes 210 or 455.
					m_fSrollPos = (m_rcScroll.y - 210) / 245 * 0.7f;

					if(m_rcScroll.y < 210){
						m_rcScroll.y = 210;
						m_fSrollPos = 0;
					}
					else if(m_rcScroll.y > 455){
						m_rcScroll.y = 455;
						m_fSrollPos = 0.7f;
					}
				}
				else if(m_iButtonIndex == 1){
					// The game explanation tab uses the larger range 0 to 3.9, which OnGUI spreads
					// over three textures.
					m_fSrollPos = (m_rcScroll.y - 210) / 245 * 3.9f;

					if(m_rcScroll.y < 210){
						m_rcScroll.y = 210;
						m_fSrollPos = 0;
					}
					else if(m_rcScroll.y > 455){
						m_rcScroll.y = 455;
						m_fSrollPos = 3.9f;
					}
				}
				else if(m_iButtonIndex == 2){
					m_fSrollPos = (m_rcScroll.y - 210) / 245 * 0.7f;
					
					if(m_rcScroll.y < 210){
						m_rcScroll.y = 210;
						m_fSrollPos = 0;
					}
					else if(m_rcScroll.y > 455){
						m_rcScroll.y = 455;
						m_fSrollPos = 0.7f;
					}
				}
			}
		}
	}

	//******************************************************
	//..... UI 드로우 .....
	//******************************************************
	void OnGUI()
	{
		//..... Screen에 UI배경을 맞추기 위해 필요 .....
		float textureScale = 1.0f;
		// The background is drawn under an identity scale so it fills the real screen; every later
		// call uses m_UIMat and layout units.
		GUI.matrix = Matrix4x4.Scale(new Vector3(textureScale, textureScale, 1)); 
		GUI.DrawTexture(new Rect(0, 0, m_vScreen.x, m_vScreen.y), m_texBackground, ScaleMode.StretchToFill);	
		GUI.matrix = m_UIMat;//..... 텍스쳐 스케일 다시 초기화.... ''

		//..... Top Menu .....
		GUI.DrawTexture(new Rect(0, m_fTopMenuPos, 960, 148), m_texTopMenu, ScaleMode.StretchToFill);
		if(m_bBackBTClicked)//.....Back Button
			GUI.DrawTexture(m_rcBackBT, m_texBackButtonOn, ScaleMode.StretchToFill);

		if(m_bShowScroll){
			GUI.DrawTexture(new Rect(97, 135, 782, 80), m_texHelpButtonBG, ScaleMode.StretchToFill);//..... 버튼 백그라운드
			//...... 설명 버튼들 ......
			if(m_iButtonIndex == 0)
				GUI.DrawTexture(m_rcControlBT, m_texControlOn, ScaleMode.StretchToFill);
			else if(m_iButtonIndex == 1)	
				GUI.DrawTexture(m_rcGameExplainBT, m_texGameExplainOn, ScaleMode.StretchToFill);
			else if(m_iButtonIndex == 2)	
				GUI.DrawTexture(m_rcAboutBT, m_texAboutOn, ScaleMode.StretchToFill);//..... About Button

			// Graphics.DrawTexture is issued only during Repaint, since OnGUI runs once per GUI
			// event. The source rectangle is a UV window: for the control tab it is 0.3 high and
			// starts at 0.7 - m_fSrollPos, so an offset of 0 shows UV y 0.7 to 1.0 (the top) and
			// 0.7 shows 0 to 0.3.
			if(Event.current.type == EventType.Repaint){
				if(m_iButtonIndex == 0 && m_texControl != null)
					Graphics.DrawTexture(new Rect(100, 210, 780, 410), m_texControl, new Rect(0, 0.7f - m_fSrollPos, 1, 0.3f), 0, 0, 0, 0);	
				else if(m_iButtonIndex == 1 && m_texGameExplain1 != null){
					// The three pages share one screen rectangle with different UV windows, and
					// the second and third move at 0.6 of the scroll rate.
					Graphics.DrawTexture(new Rect(100, 210, 780, 410), m_texGameExplain1, new Rect(0, 0.6f - m_fSrollPos, 1, 0.4f), 0, 0, 0, 0);	
					Graphics.DrawTexture(new Rect(100, 210, 780, 410), m_texGameExplain2, new Rect(0, 1.35f - m_fSrollPos * 0.6f, 1, 0.25f), 0, 0, 0, 0);	
					Graphics.DrawTexture(new Rect(100, 210, 780, 410), m_texGameExplain3, new Rect(0, 2.35f - m_fSrollPos * 0.6f, 1, 0.25f), 0, 0, 0, 0);	
				}
				else if(m_iButtonIndex == 2 && m_texAbout != null)
					Graphics.DrawTexture(new Rect(100, 210, 820, 410), m_texAbout, new Rect(0, 0.7f - m_fSrollPos, 1, 0.3f), 0, 0, 0, 0);	
			}

			// The track is drawn before the thumb so the thumb appears on top of it.
			GUI.DrawTexture(new Rect(860, 210, 42, 390), m_texScrollBG, ScaleMode.StretchToFill);
			GUI.DrawTexture(m_rcScroll, m_texScroll, ScaleMode.StretchToFill);
		}
	}

	void BackButtonClick(){
		// Records the main menu as the target scene on the shared GMain instance before loading
		// the MainMenu scene.
		GMain.GetInstance().m_NetworkScene = GMain.SCENE_TYPE.SCENE_MAINMENU;
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Intro state machine stepped once per Update; it returns true while m_iEventIndex is 0 to 2
	/// and false afterwards. Stage 0 moves the banner down 10 units per step to 5 past its rest
	/// position. Stage 1 moves it back up 1 unit per step to rest. Stage 2 waits 0.3 s after the
	/// last step, then shows the tab area.
	/// </summary>
	bool UIEvent()
	{
		if(m_iEventIndex <= 2){
			if(m_iEventIndex == 0){
				// Steps are gated on more than 0.01 s elapsing. Example: from -148, fifteen steps
				// reach 2, which is clamped to -3; stage 1 then takes six steps to -9, which is
				// clamped to -8.
				if(Time.time - m_fLastTime > 0.010f){
					m_fLastTime = Time.time;
					m_fTopMenuPos = m_fTopMenuPos + 10;
					if(m_fTopMenuPos > m_fTopMenuWantPos + 5){
						m_fTopMenuPos = m_fTopMenuWantPos + 5;
						++m_iEventIndex;
					}
				}
			}
			else if(m_iEventIndex == 1){
				if(Time.time - m_fLastTime > 0.010f){
					m_fLastTime = Time.time;
					m_fTopMenuPos = m_fTopMenuPos - 1;
					if(m_fTopMenuPos < m_fTopMenuWantPos){
						m_fTopMenuPos = m_fTopMenuWantPos;
						++m_iEventIndex;
					}
				}		
			}
			else if(m_iEventIndex == 2){
				// m_fLastTime still holds the time of the last stage-1 step.
				if(Time.time - m_fLastTime > 0.3f){
					m_bShowScroll = true;
					++m_iEventIndex;
				}
			}
			return true;
		}
		return false;
	}
}
