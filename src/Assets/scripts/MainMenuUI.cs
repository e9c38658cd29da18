using System;
using System.Runtime.InteropServices;
using UnityEngine;

[ExecuteInEditMode]
public class MainMenuUI : MonoBehaviour
{
    /* -- Texture -- */
    public Texture2D m_texBackground;
    public Texture2D m_texTopMenu;
    public Texture2D m_texRightMenu; 

    public Texture2D m_texSelvetroPointButtonOn;

    public Texture2D m_texStartButtonOn;
    public Texture2D m_texHelpButtonOn;
    public Texture2D m_texSettingButtonOn;
    public Texture2D m_texRankButtonOn;
    public Texture2D m_texItemsButtonOn;
    public Texture2D m_texMyPageButtonOn;  
    public Texture2D m_texEventButtonOn;
    
    
    private Texture2D m_tex3GNetworkPopup;
    private Texture2D m_tex3GNetworkConnecting;
    private Texture2D m_tex3GNetworkFailed;
    
    private Texture2D m_texCancelOn;
    private Texture2D m_texYesOn;
    private Texture2D m_texNoOn;
    private Texture2D m_texRetryOn;

    /* --- Rect --- */
    private Rect m_rcStartBT;
    private Rect m_rcHelpBT;
    private Rect m_rcSettingBT;
    private Rect m_rcSelvetroPointBT;
    private Rect m_rcRankBT;
    private Rect m_rcItemsBT;
    private Rect m_rcMyPageBT; 
    private Rect m_rcEventBT;
    
    private Rect m_rcStartClick;
    private Rect m_rcHelpClick;
    private Rect m_rcSettingClick;
    private Rect m_rcSelvetroPointClick;
    private Rect m_rcRankClick;
    private Rect m_rcItemsClick;
    private Rect m_rcEventClick; 
    private Rect m_rcMyPageClick;
    
    private Rect m_rcNetwork;    
    private Rect m_rcLeftButton;
    private Rect m_rcRightButton;
    private Rect m_rcCenterButton;

    /* --- Variables --- */
    private Vector2 m_vScreen;
    private Vector2 m_vScaleOffset;
    private Matrix4x4 m_UIMat;
    private bool m_bStartBTClicked;
    private bool m_bHelBTClicked;
    private bool m_bSettingBTClicked;
    private bool m_bRankBTClicked;
    private bool m_bItemsBTClicked;
    private bool m_bEventBTClicked;    
    private bool m_bMyPageBTClicked;
    
    private bool m_bShowNetworkPopup;
    private bool m_bShow3GNetwork;
    private bool m_bShow3GNetworkConnecting;
    private bool m_bShow3GNetworkFailed;
    private bool m_bLeftBTClicked;
    private bool m_bRightBTClicked;
    private bool m_bCenterBTClicked;
    
    private bool m_bIsShowExitPopup;
    private bool m_bExitOKClicked;
    private bool m_bExitCancleCliced;
    
    private Texture2D m_texExitPopup;
    private Texture2D m_texExitOkOn;
    private Texture2D m_texExitCancleOn;
    
    private int   m_iEventIndex;
    private float m_fTopMenuWantPos;     //화면 이동 명령시에만 사용한다.
    private float m_fRightMenuWantPos;   //화면 이동 명령시에만 사용한다.
    private float m_fTopMenuPos;         //현재 탑메뉴 y좌표
    private float m_fRightMenuPos;       //현재 라이트메뉴 x좌표
    private float m_fLastTime;
    
    private PlaySound sndPlay;
    
    private int m_iLogoIndex;
    
    /* --- StartUp --- */
    private void Start()
    {
        Resources.UnloadUnusedAssets();

        m_texBackground = Resources.Load("UI/MainMenu/Logo/intro00000") as Texture2D;
        m_texTopMenu = Resources.Load("UI/MainMenu/main_topmenu") as Texture2D;
        m_texRightMenu = Resources.Load("UI/MainMenu/main_rightmenu") as Texture2D;
        m_texSelvetroPointButtonOn = Resources.Load("UI/MainMenu/main_SelvetroPoint_BN") as Texture2D;
        m_texStartButtonOn = Resources.Load("UI/MainMenu/main_rightmenu_startOn") as Texture2D;
        m_texHelpButtonOn = Resources.Load("UI/MainMenu/main_rightmenu_helpOn") as Texture2D;
        m_texSettingButtonOn = Resources.Load("UI/MainMenu/main_rightmenu_settingOn") as Texture2D;
        m_texRankButtonOn = Resources.Load("UI/MainMenu/main_topmenu_01on") as Texture2D;
        m_texItemsButtonOn = Resources.Load("UI/MainMenu/main_topmenu_02on") as Texture2D;
        m_texMyPageButtonOn = Resources.Load("UI/MainMenu/main_topmenu_03on") as Texture2D;
        m_texEventButtonOn = Resources.Load("UI/MainMenu/main_topmenu_04on") as Texture2D;
        
        m_tex3GNetworkPopup    = Resources.Load("UI/Common/rankpop01") as Texture2D;
        m_tex3GNetworkConnecting = Resources.Load("UI/Common/rankpop02") as Texture2D;
        m_tex3GNetworkFailed    = Resources.Load("UI/Common/rankpop03") as Texture2D;
        m_texCancelOn        = Resources.Load("UI/Pause/Cancel_on") as Texture2D;
        m_texYesOn           = Resources.Load("UI/Result/yes_on") as Texture2D;
        m_texNoOn = Resources.Load("UI/Common/no_on") as Texture2D;
        m_texRetryOn        = Resources.Load("UI/Common/retry_on") as Texture2D;
        
       
        m_texExitPopup = Resources.Load("UI/MainMenu/Exit/android_ending_pop") as Texture2D;
        m_texExitOkOn  = Resources.Load("UI/MainMenu/Exit/android_ok_on") as Texture2D;
        m_texExitCancleOn = Resources.Load("UI/MainMenu/Exit/android_cancle_on") as Texture2D;
        
        m_vScreen.x = Screen.width;
        m_vScreen.y = Screen.height;
        m_vScaleOffset.x = Screen.width  / 960f;
        m_vScaleOffset.y = Screen.height / 640f;

        m_UIMat = Matrix4x4.Scale(new Vector3(m_vScaleOffset.x, m_vScaleOffset.y, 1.0f));

        m_rcStartBT = new Rect(670, 220, 291, 226); 
        m_rcHelpBT = new Rect(710, 333, 251, 166);
        m_rcSettingBT = new Rect(711, 406, 249, 160);
        m_rcSettingBT = new Rect(711, 406, 249, 174);
        m_rcSelvetroPointBT = new Rect(0, 0, 268, 135);
        m_rcRankBT = new Rect(164, 0, 249, 104);
        m_rcItemsBT = new Rect(411, 0, 172, 81);
        m_rcMyPageBT = new Rect(587, 0, 215, 99);
        m_rcEventBT = new Rect(788, 0, 172, 78);
        
        m_rcStartClick = new Rect(670, 225, 250, 142);
        m_rcHelpClick = new Rect(740, 393, 180, 64);
        m_rcSettingClick = new Rect(770, 450, 210, 74);
        m_rcSelvetroPointClick = new Rect(0, 0, 180, 130);
        m_rcRankClick = new Rect(230, 0, 180, 95);
        m_rcItemsClick = new Rect(411, 0, 172, 74);
        m_rcMyPageClick = new Rect(587, 0, 215, 93);
        m_rcEventClick = new Rect(791, 005, 168, 068);

        m_rcNetwork = new Rect(145, 90, 670, 460);
        m_rcLeftButton      = new Rect(275, 335, 200, 100);
        m_rcRightButton     = new Rect(482, 335, 200, 100);
        m_rcCenterButton    = new Rect(389, 340, 195, 85);
        
        m_bStartBTClicked = false;
        m_bHelBTClicked = false;
        m_bSettingBTClicked = false;
        m_bRankBTClicked = false;
        m_bItemsBTClicked = false;
        m_bEventBTClicked = false;        
        m_bMyPageBTClicked = false;
        
        m_bIsShowExitPopup = false;
        m_bExitOKClicked = false;
        m_bExitCancleCliced = false;
        
        m_iEventIndex = 0;
        m_fTopMenuPos = -148.0f; //탑메뉴 초기 y 좌표
        m_fRightMenuPos = 1060.0f; //라이트메뉴 초기 x 좌표    
        m_fTopMenuWantPos = -8.0f;  //탑메뉴가 이동할 y좌표
        m_fRightMenuWantPos = 407.0f; //라이트 메뉴가 이동할 x좌표
        m_fLastTime = 0.0f;
        m_iLogoIndex = 0;
        Time.timeScale = 1.0f;
        
        GMain.SetNowSceneType(GMain.SCENE_TYPE.SCENE_MAINMENU);
        if (Application.isPlaying && (GameObject.Find("Sound BGM") == null))
        {
           GameObject   SoundObject2 = new GameObject();
           SoundObject2.AddComponent<AudioSource>();
           SoundObject2.audio.playOnAwake = false;
           SoundObject2.audio.loop = true;
           SoundObject2.name = "Sound BGM";
           DontDestroyOnLoad(SoundObject2);
           SoundObject2.audio.clip = Resources.Load("Sounds/_BGM/main") as AudioClip;
           SoundObject2.audio.volume = GMain.GetInstance().m_fBGMVol;
           SoundObject2.audio.Play();
            
           GameObject InstantiateListener = (GameObject)Instantiate(Resources.Load("Facebook_Android/FacebookAndroidEventListener"));
            DontDestroyOnLoad(InstantiateListener);
           GameObject InstantiateManager  = (GameObject)Instantiate(Resources.Load("Facebook_Android/FacebookAndroidManager"));
           DontDestroyOnLoad(InstantiateManager);
        }
        else
        {
            m_iLogoIndex = 24;
        }
        
        /* --- Sound Button --- */
        if (Application.isPlaying && (GameObject.Find("Sound Button") == null))
        {
           GameObject SoundButtonObject;
           SoundButtonObject = new GameObject();
           SoundButtonObject.AddComponent<AudioSource>();
           SoundButtonObject.audio.playOnAwake = false;
           SoundButtonObject.audio.loop = false;
           SoundButtonObject.name = "Sound Button";
           DontDestroyOnLoad(SoundButtonObject);
        }
        
        if(Application.isPlaying)
        {            
            Camera.mainCamera.gameObject.AddComponent<PlaySound>();           
            sndPlay = Camera.main.GetComponent<PlaySound>();
            sndPlay.PlayToSound(PlaySound.GAME_SND.SND_UI_TOPMENU);
            
            GameObject SoundObject = GameObject.Find("Sound BGM");
            if (null != SoundObject && !SoundObject.audio.isPlaying)
            {
                SoundObject.audio.volume = GMain.GetInstance().m_fBGMVol;
                SoundObject.audio.clip = Resources.Load("Sounds/_BGM/main") as AudioClip;        		
                SoundObject.audio.loop = true;
                SoundObject.audio.Play();
            }  
        }
        
        m_bShowNetworkPopup = false;
        m_bShow3GNetwork = false;
        m_bShow3GNetworkFailed = false;
        m_bShow3GNetworkConnecting = false;
        m_bLeftBTClicked = false;
        m_bRightBTClicked = false;
        m_bCenterBTClicked = false;
        if(GMain.GetInstance().m_NetworkScene != GMain.SCENE_TYPE.SCENE_MAINMENU)
        {
            m_bShowNetworkPopup = true;
            m_bShow3GNetworkFailed = true;
        }
        
        InvokeRepeating("LogoAnimation", 0.1f, 0.03f);
        InvokeRepeating("SelvetroButtonEffect", 0.0f, 1.0f);
    }
    
    /* --- Update --- */
    private void Update()
    {
        //--- Start Event ---
        if(!UIEvent())
        {
        //--- Escape Key Input ---
            if(Input.GetKeyDown("escape"))
            {
                sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                m_bIsShowExitPopup = !m_bIsShowExitPopup;
            }
            
            Vector2 vPos = new Vector2((Input.mousePosition.x/m_vScaleOffset.x),
                                     (640f-(Input.mousePosition.y/m_vScaleOffset.y)));
                                     
            /*--- Exit ! ---*/
            if(m_bIsShowExitPopup)
            {
                if(Input.GetMouseButtonDown(0))
                {
                    Rect rcExitOkBt = new Rect(200, 372, 280, 070);
                    Rect rcExitCanBt = new Rect(495, 372, 280, 070);
                    
                    if(rcExitOkBt.Contains(vPos))
                        m_bExitOKClicked = true;
                    else if(rcExitCanBt.Contains(vPos))
                        m_bExitCancleCliced = true;
                }
                if(Input.GetMouseButtonUp(0))
                {
                    Rect rcLastOkClick = new Rect(200, 372, 280, 070);
                    Rect rcLastCancelClick = new Rect(495, 372, 280, 070);
                    
                    if(m_bExitOKClicked)
                    {
                        if(rcLastOkClick.Contains(vPos))
                        {
                            m_bIsShowExitPopup = false;
                            sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                            Invoke("GameExit", 0.2f);
                        }
                    }
                    if(m_bExitCancleCliced)
                    {
                        if(rcLastCancelClick.Contains(vPos))
                        {
                            m_bIsShowExitPopup = false; 
                            sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                        }
                    }
                    
                    m_bExitOKClicked = false;
                    m_bExitCancleCliced = false;
                }
            }
       
            /*--- normal ---*/
            else if(!m_bShowNetworkPopup)
            {
        //--- Right Menu button event check ---
                if(Input.GetMouseButtonDown(0))
                {
                    if(m_rcSettingClick.Contains(vPos))
                    {
                        m_bSettingBTClicked = true;
                    }
                    else if(m_rcHelpClick.Contains(vPos))
                    {
                        m_bHelBTClicked = true;
                    }
                    else if(m_rcStartClick.Contains(vPos))
                    {
                        m_bStartBTClicked = true;
                    }   
                    else if(m_rcRankClick.Contains(vPos))
                    {
                        m_bRankBTClicked = true;
                    }
                    else if(m_rcItemsClick.Contains(vPos))
                    {
                        m_bItemsBTClicked = true;
                    }
                    else if(m_rcMyPageClick.Contains(vPos))
                    {
                        m_bMyPageBTClicked = true;
                    }
                    else if(m_rcEventClick.Contains(vPos))
                    {
                        m_bEventBTClicked = true;
                    }
                }
                if(Input.GetMouseButtonUp(0))
                {
                    m_bStartBTClicked = false;
                    m_bHelBTClicked = false;
                    m_bSettingBTClicked = false;
                    m_bRankBTClicked = false;
                    m_bItemsBTClicked = false;    
                    m_bEventBTClicked = false;
                    m_bMyPageBTClicked= false;
                    
                    if(m_rcSettingClick.Contains(vPos))
                    {
                        m_bSettingBTClicked = true;
                        
                        sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                        Invoke("SettingButtonClick", 0.0f);
                    }
                    else if(m_rcHelpClick.Contains(vPos))
                    {
                        m_bHelBTClicked = true;
                     
                        sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                        Invoke("HelpButtonClick", 0.0f);
                    }
                    else if(m_rcStartClick.Contains(vPos))
                    {
                        m_bStartBTClicked = true;
                        
                        sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_START_DOWN, false);
                        Invoke("StartButtonClick", 0.0f);
                    }   
                    else if(m_rcSelvetroPointClick.Contains(vPos))
                    {
                    }                       
                    else if(m_rcRankClick.Contains(vPos))
                    {
                        m_bRankBTClicked = true;
                        
                        sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                        Invoke("RankButtonClick", 0.0f);
                    }
                    else if(m_rcItemsClick.Contains(vPos))
                    {
                        m_bItemsBTClicked = true;
                        
                        sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                        Invoke("ItemsButtonClick", 0.0f);
                    }
                    else if(m_rcMyPageClick.Contains(vPos))
                    {
                        m_bMyPageBTClicked = true;
                                             
                        sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                        Invoke("MyPageButtonClick", 0.0f);
                    } 
                    else if(m_rcEventClick.Contains(vPos))
                    {
                        m_bEventBTClicked = true;
                        
                        sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                        GMain.GetInstance().m_NetworkScene = GMain.SCENE_TYPE.SCENE_EVENT;
                        Invoke("EventButtonClick", 0.0f);
                    }
                }
            }
            /*--- network ---*/
            else
            {
                if(Input.GetMouseButtonDown(0))
                {
                    if(m_bShow3GNetwork)
                    {
                        if(m_rcLeftButton.Contains(vPos))
                        {
                            m_bLeftBTClicked = true;
                        }
                        else if(m_rcRightButton.Contains(vPos))
                        {
                            m_bRightBTClicked = true;
                        }
                    }
                    else if(m_bShow3GNetworkConnecting)
                    {
                        if(m_rcCenterButton.Contains(vPos))
                        {
                            m_bCenterBTClicked = true;
                        }
                    }
                    else if(m_bShow3GNetworkFailed)
                    {
                        if(m_rcLeftButton.Contains(vPos))
                        {
                            m_bLeftBTClicked = true;
                        }
                        else if(m_rcRightButton.Contains(vPos))
                        {
                            m_bRightBTClicked = true;
                        }
                    }
                }
                if(Input.GetMouseButtonUp(0))
                {
                    if(m_bShow3GNetwork)
                    {
                        if(m_bLeftBTClicked && m_rcLeftButton.Contains(vPos))
                        {
                            sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                            
                            m_bShow3GNetwork = false;
                            m_bShow3GNetworkConnecting = true;
                            
                            if(GMain.GetInstance().m_NetworkScene == GMain.SCENE_TYPE.SCENE_CASSPOINT)
                                ;
                            else     
                            if(GMain.GetInstance().m_NetworkScene == GMain.SCENE_TYPE.SCENE_RANK)
                            {
                                m_bRankBTClicked = true;
                                Invoke("RankButtonClick", 0.0f);
                            }
                            else if(GMain.GetInstance().m_NetworkScene == GMain.SCENE_TYPE.SCENE_EVENT)
                            {
                                m_bEventBTClicked = true;
                                Invoke("EventButtonClick", 0.0f);
                            }
                        }
                        else if(m_bRightBTClicked && m_rcRightButton.Contains(vPos))
                        {
                            sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                            
                            m_bShowNetworkPopup = false;
                            m_bShow3GNetwork = false;
                            m_bRankBTClicked = false;
                            m_bEventBTClicked = false;
                        }
                    }
                    else if(m_bShow3GNetworkConnecting)
                    {
                        if(m_bCenterBTClicked && m_rcCenterButton.Contains(vPos))
                        {
                            sndPlay.PlayToButtonSound(PlaySound.GAME_SND.SND_UI_MENU_DOWN, false);
                            
                            m_bShowNetworkPopup = false;
                            m_bShow3GNetworkConnecting = false;
                        }
                    }
                    else if(m_bShow3GNetworkFailed)
                    {
                    }
                    
                    m_bLeftBTClicked = false;
                    m_bRightBTClicked = false;
                    m_bCenterBTClicked = false;
                }
            }
        }
    }
    
    /* -- Paint --- */
    private void OnGUI()
    {
        LogoAnimation();
    
        float fScaleOffset = 1.0f;
        GUI.matrix = Matrix4x4.Scale(new Vector3(fScaleOffset, fScaleOffset, 1f));
        GUI.DrawTexture(new Rect(0, 0, m_vScreen.x, m_vScreen.y), m_texBackground);
        GUI.matrix = m_UIMat;
        
        //--- 기본 메뉴 ---
        GUI.DrawTexture(new Rect(0, m_fTopMenuPos, 960, 148), m_texTopMenu);        //화면 왼쪽 상단 타이틀
        GUI.DrawTexture(new Rect(m_fRightMenuPos, 200, 553, 420), m_texRightMenu);  //우측 러닝확인하기
        
        //--- 기본 메뉴 켜졌을때 ---
        if(m_bStartBTClicked)
        {
            GUI.DrawTexture(m_rcStartBT, m_texStartButtonOn);
        }
        else if(m_bHelBTClicked)
        {
            GUI.DrawTexture(m_rcHelpBT, m_texHelpButtonOn);
        }
        else if(m_bSettingBTClicked)
        {
            GUI.DrawTexture(m_rcSettingBT, m_texSettingButtonOn);
        }
        else if(m_bRankBTClicked)
        {
            GUI.DrawTexture(m_rcRankBT, m_texRankButtonOn);
        }
        else if(m_bItemsBTClicked)
        {
            GUI.DrawTexture(m_rcItemsBT, m_texItemsButtonOn);
        }
        else if(m_bMyPageBTClicked)
        {
            GUI.DrawTexture(m_rcMyPageBT, m_texMyPageButtonOn);
        }
        else if(m_bEventBTClicked)
        {
            GUI.DrawTexture(m_rcEventBT, m_texEventButtonOn);
        }
        
        if(m_bShowNetworkPopup)
        {
            if(m_bShow3GNetwork)
            {
                GUI.DrawTexture(m_rcNetwork, m_tex3GNetworkPopup);
                if(m_bLeftBTClicked)
                {
                    GUI.DrawTexture(m_rcLeftButton, m_texYesOn);
                }
                else if(m_bRightBTClicked)
                {
                    GUI.DrawTexture(m_rcRightButton, m_texNoOn);
                }
            }
            else if(m_bShow3GNetworkConnecting)
            {
                GUI.DrawTexture(m_rcNetwork, m_tex3GNetworkConnecting);
                if(m_bCenterBTClicked)
                {
                    GUI.DrawTexture(m_rcCenterButton, m_texCancelOn);
                }
            }
            else if(m_bShow3GNetworkFailed)
            {
                GUI.DrawTexture(m_rcNetwork, m_tex3GNetworkFailed);
                if(m_bLeftBTClicked)
                {
                    GUI.DrawTexture(m_rcLeftButton, m_texRetryOn);
                }
                else if(m_bRightBTClicked)
                {
                    GUI.DrawTexture(m_rcRightButton, m_texCancelOn);
                }
            }
        }
        
        if(m_bIsShowExitPopup)
        {
            GUI.DrawTexture(new Rect(145, 90, 670, 460), m_texExitPopup);
            if(m_bExitOKClicked)
            {
                GUI.DrawTexture(new Rect(282, 358, 196, 50), m_texExitOkOn);
            }
            if(m_bExitCancleCliced)
            {
                GUI.DrawTexture(new Rect(488, 358, 196, 50), m_texExitCancleOn);
            }
        }
    }
    
    private void SettingButtonClick()
    {
        GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_SETTING);
        Application.LoadLevel("Setting");
    }
    
    private void HelpButtonClick()
    {
        GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_HELP);
        Application.LoadLevel("Help");
    }
    
    private void StartButtonClick()
    {
        GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_CHAR_SELECT);
        Application.LoadLevel("Loading");
    }

    private void SelvetroPointButtonClick()
    {
        GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_CASSPOINT);
        Application.LoadLevel("SelvetroPoint");
    }
    
    private void RankButtonClick()
    {
        GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_RANK);
        Application.LoadLevel("Rank");
    }
    
    private void ItemsButtonClick()
    {
        GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_ITEMS);
        Application.LoadLevel("Items");
    }
    
    private void MyPageButtonClick()
    {
        GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_MYPAGE);
        Application.LoadLevel("MyPage");
    }

    private void EventButtonClick()
    {
        GMain.GetInstance().SetNxtSceneName(GMain.SCENE_TYPE.SCENE_EVENT);
        Application.LoadLevel("Event");
    }
    
    private bool UIEvent()
    {
        if(m_iEventIndex > 2)
            return false;

        if(m_iEventIndex == 0)
        {
            if( Time.time - m_fLastTime > 0.01f )
            {
                m_fLastTime = Time.time;
                m_fTopMenuPos += 10.0f;

                if(m_fTopMenuPos > (m_fTopMenuWantPos+5))
                {
                    m_fTopMenuPos = m_fTopMenuWantPos+5.0f;
                    m_iEventIndex++;
                }
            }
        }
        else if(m_iEventIndex == 1)
        {
            if( Time.time - m_fLastTime > 0.01f )
            {
                m_fLastTime = Time.time;
                m_fTopMenuPos -= 1.0f;

                if(m_fTopMenuPos < (m_fTopMenuWantPos))
                {
                    m_fTopMenuPos = m_fTopMenuWantPos;
                    m_iEventIndex++;
                }
            }
        }
        else if(m_iEventIndex == 2)
        {
            if( Time.time - m_fLastTime > 0.01f )
            {
                m_fLastTime = Time.time;
                m_fRightMenuPos -= 50.0f;

                if(m_fRightMenuPos < m_fRightMenuWantPos)
                {
                    m_fRightMenuPos = m_fRightMenuWantPos;
                    m_iEventIndex++;
                }
            }
        }
        return true;
    }
    
    private void ShowNetworkPopUp()
    {        
        m_bLeftBTClicked = false;
        m_bRightBTClicked = false;
        m_bCenterBTClicked = false;
    }
    
    private void LogoAnimation()
    {
        m_iLogoIndex++;
        if(m_iLogoIndex > 25)
        {
            CancelInvoke("LogoAnimation");
            return;
        }
        m_texBackground = Resources.Load("UI/MainMenu/Logo/intro000"+m_iLogoIndex.ToString("00")) as Texture2D;
    }

    private void SelvetroButtonEffect()
    {
    }
    
    private void GameExit()
    {
        if (RuntimePlatform.Android == Application.platform)
        {
            Application.Quit();
        }
    }
    
    #if UNITY_ANDROID && !UNITY_EDITOR
    [DllImport("javabridge")]
    private static extern IntPtr getCacheDir();
    #endif
    
    void OnApplicationQuit()
    {

    #if UNITY_ANDROID && !UNITY_EDITOR
        if (Application.platform == RuntimePlatform.Android)
        {
            IntPtr intPtr = getCacheDir();
            Marshal.PtrToStringAnsi(intPtr);
        }
    #endif
    }
}
