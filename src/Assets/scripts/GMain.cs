/*
 * Holds the player's game-wide state in one long-lived Unity component: selected character and
 * gear, an inventory of card values, character ownership flags, scores, per-card statistics and
 * sound volumes. Awake keeps the first instance alive across scene loads and publishes it through
 * GetInstance, destroying any later copy. Start loads saved data: when the "SelvetroPointHelp" key
 * is absent, ResetFile writes defaults and then reads them back through ReadFile; otherwise
 * ReadFile runs directly. WriteFile mirrors the fields back to PlayerPrefs and runs after each
 * change to the card list, while scene tracking keeps a per-instance next scene and a static
 * current scene.
 */
using UnityEngine;
using System.Collections;

public class GMain : MonoBehaviour
{
    public enum SCENE_TYPE
    {
        SCENE_LOADING = 0,
        SCENE_MAINMENU,
        SCENE_CHAR_SELECT,
        SCENE_PLAYGAME,
        SCENE_RESULT,
        SCENE_PAUSE,
        SCENE_RANK,
        SCENE_ITEMS,
        SCENE_MYPAGE,
        SCENE_EVENT,
        SCENE_HELP,
        SCENE_SETTING,
        SCENE_CASSPOINT,
        SCENE_MAX
    };

    public enum PLATFORM_TYPE
    {
    };

	/// <summary>
	/// Connection and screen settings are public so they can be set in the Inspector; none of them
	/// is read elsewhere in this class.
	/// </summary>
	public string m_ServerIp = "203.0.113.10";
	public int m_ServerPort = 9000;
	public int m_SocketTimeout = 100000;
	public float m_fScreenWidth = 960.0f;
	public float m_fScreenHeight = 640.0f;

	//캐릭터 구조체
	[System.Serializable]
	public class CharInfo
	{
        public int iSpeed;
        public int iPower;
        public int iLucky;
        public int BuyPoint;
        public bool bHas;

		public CharInfo() {}

		/// <summary>
		/// Clears BuyPoint and bHas, so a character set up through Init starts unowned until a
		/// caller sets bHas.
		/// </summary>
		public void Init(int _iSpeed, int _iPower, int _iLucky)
		{
			iSpeed = _iSpeed;
			iPower = _iPower;
			iLucky = _iLucky;
		    BuyPoint = 0;
			bHas = false;
		}
	};

	//카드 구조체
	public enum CARD_TYPE
	{
		CARD_LEMON,
		CARD_LIGHT,
		CARD_FRESH,
		CARD_RED,
		CARD_BRONZE,
		CARD_SILVER,
		CARD_GOLD,
		CARD_MAX
	};

	/// <summary>
	/// Per-card stats, counters and images; one entry per CARD_TYPE value below CARD_MAX, indexed
	/// by the enum's integer value.
	/// </summary>
	[System.Serializable]
	public class CardData
	{
		public CARD_TYPE	cardType;
		public int 			iPower;
		public int			iSpeed;
		public int			iLucky;
        public int          iBuyPoint;
        public int          iRanking;
        public float        fAddDist;
		public float		fAddLuck;
		public bool			bBalancePlus;
		
		public int			iPlayCount;
		public int			iHRCount;
		public int			iHitCount;
		public float		fProbability;

		public Texture2D	FrontImage;
		public Texture2D	BackImage;
		public bool			bBatCard;
	};

	public int				m_MyAccountID = -1;
	private static GMain _GMain;
	public static GMain GetInstance()
	{
		return _GMain;
	}

    public bool m_bServerAccess;
    public UnityAdsHelper m_Ad;
    public fireeffect m_Fire;

	/// <summary>
	/// Four character slots; the persistence loops use m_CharInfo.Length, so the slot count sets
	/// how many "Char" keys are written and read.
	/// </summary>
	public CharInfo[]	m_CharInfo = new CharInfo[4];
	/// <summary>
	/// Seven entries, one for each CARD_TYPE from CARD_LEMON (0) to CARD_GOLD (6), which is why the
	/// image getters reject values above CARD_GOLD.
	/// </summary>
	public CardData[]	m_CardData = new CardData[7];

	public string		m_MyUserID;
	public int			m_iSelvetroPointPop;

    public float m_fFXSoundVOl;
    public float m_fBGMVol;

    public int m_iBestScore;

    /// <summary>
    /// Holds boxed ints; WriteFile unboxes each entry with (int), so adding any other type makes
    /// WriteFile throw an InvalidCastException.
    /// </summary>
    public ArrayList m_UserCardList;
    public int m_iIsEventOn;
    public int m_iLastScore;

    public int m_iLongest;
    public int m_iMatchTime;
    public int m_iHomeRun;
    public int m_iMultiple;

    public int m_iFreshCount;
    public int m_iLightCount;
    public int m_iRedCount;
    public int m_iLemonCount;

    public int m_iFreshBestScore;
    public int m_iLightBestScore;
    public int m_iRedBestScore;
    public int m_iLemonBestScore;

    public string m_strFreshDate;
    public string m_strLightDate;
    public string m_strRedDate;
    public string m_strLemonDate;
    
    public int m_iPoint;
    public int m_iAddPoint;
    public int m_iAdViewPoint;

    public string m_My_EMail;
    public string m_MyUniqueID;
    public string m_FaceBookName;
    public int m_MyPoint;

    public int m_iSelCharacter;
    public int m_iSelBat;
    public int m_iSelEquip;

    public int m_iAddSelvetroPointCard;
    public int m_iAddSpecialBatCard;

    public CharInfo m_CharInfoInstance;

    public int m_iMaxHomerunCombo;
    public int m_iHomerunCount;

    public SCENE_TYPE m_NetworkScene;

    /// <summary>
    /// Clears per-run values and the bat and equipment choice, but leaves m_iSelCharacter and the
    /// persisted totals unchanged.
    /// </summary>
    public void ResetCharInfo()
    {
        m_MyPoint = 0;
        m_iMaxHomerunCombo = 0;
        m_iHomerunCount = 0;
        m_iAddSelvetroPointCard = 0;
        m_iAddSpecialBatCard = 0;
        m_iSelBat = 0;
        m_iSelEquip = 0;
    }

	/// <summary>
	/// The first instance runs Start before assigning _GMain, so saved data is already loaded when
	/// other scripts can reach it. A later instance has only this component destroyed, not its
	/// GameObject.
	/// </summary>
	void Awake()
	{
		if(_GMain != null)
		{
			DestroyImmediate(this);
		}
		else
		{
			DontDestroyOnLoad(this);
			Start ();
			_GMain = this;
		}
	}

	public static string SERVER_ADDR = "http://slugger.example/sluger/";

    private GMain.SCENE_TYPE m_nxtScene;
    /// <summary>
    /// Static, so the current scene survives independently of any instance; it holds SCENE_MAX
    /// until SetNowSceneType is called.
    /// </summary>
    private static SCENE_TYPE m_nowScene = SCENE_TYPE.SCENE_MAX;
    void Start()
    {
        m_bServerAccess = false;

        m_iSelCharacter = 1; 
        m_iSelBat = 0; 
        m_iSelEquip = 0;

        m_iAddSelvetroPointCard = 0;
        m_iAddSpecialBatCard = 0;

        m_nxtScene = SCENE_TYPE.SCENE_MAINMENU;
        m_fFXSoundVOl = 1;
        m_fBGMVol = 1;

        m_FaceBookName = string.Empty;

        m_NetworkScene = SCENE_TYPE.SCENE_MAINMENU;

        // Must be created before ReadFile runs below, because ReadFile calls Clear on this list.
        m_UserCardList = new ArrayList();

		// Character 0 is owned by default; ReadFile's ownership loop starts at index 1, so this
		// flag is never overwritten from saved data.
		m_CharInfo[0].bHas = true;

        // The "SelvetroPointHelp" key serves as the first-run marker: ResetFile writes it, so
        // every later launch goes through ReadFile.
        if (PlayerPrefs.HasKey("SelvetroPointHelp") == false)
        {
            ResetFile();
        }
        else
        {
            ReadFile();
        }

		// Start runs both from Awake and through Unity's own Start call, so _GMain is assigned
		// again here.
		_GMain = this;
    }

    //처음 게임시작 하는 유저
    void InitUserCardInfo()
    {
        // Clearing and saving makes WriteFile mark all six card slots as -1.
        m_UserCardList.Clear();

        WriteFile();
    }

    //카드 정보를 외부에서 호출
    public ArrayList GetUserCardInfo()
    {
        return m_UserCardList;
    }

    /// <summary>
    /// Removes the higher index first so the lower index still refers to the same card. For
    /// [a,b,c,d] with indices 1 and 3: removing 3 gives [a,b,c], then removing 1 gives [a,c]. A
    /// negative index skips its removal, and the result is saved at once.
    /// </summary>
    public void UsedCardDelete(int iIndex1, int iIndex2)
    {
        if (iIndex1 < iIndex2)
        {
            if (iIndex2 > -1)
                m_UserCardList.RemoveAt(iIndex2);
            if (iIndex1 > -1)
                m_UserCardList.RemoveAt(iIndex1);
        }
        else
        {
            if (iIndex1 > -1)
                m_UserCardList.RemoveAt(iIndex1);
            if (iIndex2 > -1)
                m_UserCardList.RemoveAt(iIndex2);
        }
        
        WriteFile();
    }

    public CardData GetCardData(int iIndex)
    {
        // Indexes the array directly, so any value outside 0 to 6 throws IndexOutOfRangeException.
        return m_CardData[iIndex];
    }

    public Texture2D GetCardImageFront(CARD_TYPE eType)
    {
        // Values above CARD_GOLD, such as CARD_MAX (7), have no array entry and return null
        // instead of throwing.
        if (CARD_TYPE.CARD_GOLD < eType)
            return null;

        return m_CardData[(int)eType].FrontImage;
    }

    public Texture2D GetCardImageBack(CARD_TYPE eType)
    {
        if (CARD_TYPE.CARD_GOLD < eType)
            return null;

        return m_CardData[(int)eType].BackImage;
    }

    /// <summary>
    /// Stores only the target; this class performs no scene load itself.
    /// </summary>
    public void SetNxtSceneName(SCENE_TYPE scnType)
    {
        m_nxtScene = scnType;
    }

    public SCENE_TYPE GetNxtSceneName()
    {
        return m_nxtScene;
    }

    public static SCENE_TYPE GetNowSceneType()
    {
        return m_nowScene;
    }

    public static void SetNowSceneType(SCENE_TYPE type)
    {
        m_nowScene = type;
    }

    public void WriteFile()
    {
        PlayerPrefs.SetString("UserID", m_MyUserID);
        PlayerPrefs.SetInt("AccountID", m_MyAccountID);
        PlayerPrefs.SetInt("SelvetroPointHelp", m_iSelvetroPointPop);
        PlayerPrefs.SetFloat("FxSoundVol", m_fFXSoundVOl);
        PlayerPrefs.SetFloat("BGMVol", m_fBGMVol);
        PlayerPrefs.SetInt("BestScore", m_iBestScore);
         
        // The card list fills slots Card0 onward, and the remaining slots up to Card5 get -1 as
        // the empty marker. With two cards, Card0 and Card1 hold values and Card2 to Card5 hold
        // -1. ReadFile reads back only Card0 to Card5.
        int iIndex = m_UserCardList.Count;
        for (int i = 0; i < iIndex; ++i)
        {
            PlayerPrefs.SetInt("Card" + i.ToString(), (int)m_UserCardList[i]);
        }
        for (int i = iIndex; i < 6; ++i)
        {
            PlayerPrefs.SetInt("Card" + i.ToString(), -1);
        }

        // Ownership is stored as 1 or 0 because PlayerPrefs has no boolean type.
        for (int i = 0; i < m_CharInfo.Length; ++i)
        {
            if (m_CharInfo[i].bHas == true)
                PlayerPrefs.SetInt("Char" + i.ToString(), 1);
            else
                PlayerPrefs.SetInt("Char" + i.ToString(), 0);
        }

        PlayerPrefs.SetInt("EventOn", m_iIsEventOn);
        PlayerPrefs.SetInt("LastScore", m_iLastScore);
        PlayerPrefs.SetInt("Longest", m_iLongest);
        PlayerPrefs.SetInt("MatchTime", m_iMatchTime);
        PlayerPrefs.SetInt("HomeRun", m_iHomeRun);
        PlayerPrefs.SetInt("Multiple", m_iMultiple);
        PlayerPrefs.SetInt("FreshCount", m_iFreshCount);
        PlayerPrefs.SetInt("LightCount", m_iLightCount);
        PlayerPrefs.SetInt("RedCount", m_iRedCount);
        PlayerPrefs.SetInt("LemonCount", m_iLemonCount);

        PlayerPrefs.SetInt("FreshBestScore", m_iFreshBestScore);
        PlayerPrefs.SetInt("LightBestScore", m_iLightBestScore);
        PlayerPrefs.SetInt("RedBestScore", m_iRedBestScore);
        PlayerPrefs.SetInt("LemonBestScore", m_iLemonBestScore);

        PlayerPrefs.SetString("FreshDate", m_strFreshDate);
        PlayerPrefs.SetString("LightDate", m_strLightDate);
        PlayerPrefs.SetString("RedDate", m_strRedDate);
        PlayerPrefs.SetString("LemonDate", m_strLemonDate);

        PlayerPrefs.SetInt("Point", m_iPoint);
    }

    public void ReadFile()
    {
        // The defaults here match the values ResetFile writes, so a missing key reads the same as
        // a freshly reset one.
        m_MyUserID = PlayerPrefs.GetString("UserID", "NoName");
        m_MyAccountID = PlayerPrefs.GetInt("AccountID", -1);
        m_iSelvetroPointPop = PlayerPrefs.GetInt("SelvetroPointHelp", 0);
        m_fFXSoundVOl = PlayerPrefs.GetFloat("FxSoundVol", 1);
        m_fBGMVol = PlayerPrefs.GetFloat("BGMVol", 1);
        m_iBestScore = PlayerPrefs.GetInt("BestScore", 0);

		m_UserCardList.Clear();
        
        int iCardData;
        // Slots holding -1 are skipped, so gaps collapse. Card0=5, Card1=-1, Card2=3 loads as
        // [5,3], and the next WriteFile stores them as Card0=5, Card1=3.
        for (int i = 0; i < 6; ++i)
        {
            iCardData = PlayerPrefs.GetInt("Card" + i.ToString(), -1);
            if (iCardData != -1)
            {
                m_UserCardList.Add(iCardData);
            }
        }
        
        int i2;
        int iCharInfoLen = m_CharInfo.Length;
        int iHordNum;
        // Starts at 1, leaving slot 0's ownership as Start set it.
        for (i2 = 1; i2 < iCharInfoLen; ++i2)
        {
            iHordNum = PlayerPrefs.GetInt("Char"+i2.ToString(), 0);
            if (iHordNum == 0)
            {
                m_CharInfo[i2].bHas = false;
            }
            else
            {
                m_CharInfo[i2].bHas = true;
            }
        }

		// The event flag defaults to 1, not 0, when the key is missing.
		m_iIsEventOn = PlayerPrefs.GetInt("EventOn", 1);
		// The fallback is the field's current value, so a missing key leaves m_iLastScore
		// unchanged.
		m_iLastScore = PlayerPrefs.GetInt("LastScore", m_iLastScore);
		
		m_iLongest = PlayerPrefs.GetInt("Longest", 0);
		m_iMatchTime = PlayerPrefs.GetInt("MatchTime", 0);
		m_iHomeRun = PlayerPrefs.GetInt("HomeRun", 0);
		m_iMultiple = PlayerPrefs.GetInt("Multiple", 0);
		
		m_iFreshCount = PlayerPrefs.GetInt("FreshCount", 0);
		m_iLightCount = PlayerPrefs.GetInt("LightCount", 0);
		m_iRedCount = PlayerPrefs.GetInt("RedCount", 0);
		m_iLemonCount = PlayerPrefs.GetInt("LemonCount", 0);
		
		m_iFreshBestScore = PlayerPrefs.GetInt("FreshBestScore", 0);
		m_iLightBestScore = PlayerPrefs.GetInt("LightBestScore", 0);
		m_iRedBestScore = PlayerPrefs.GetInt("RedBestScore", 0);
		m_iLemonBestScore = PlayerPrefs.GetInt("LemonBestScore", 0);
		
		m_iPoint = PlayerPrefs.GetInt("Point", 0);
		
		m_strFreshDate = PlayerPrefs.GetString("FreshDate", string.Empty);
		m_strLightDate = PlayerPrefs.GetString("LightDate", string.Empty);
		m_strRedDate = PlayerPrefs.GetString("RedDate", string.Empty);
		m_strLemonDate = PlayerPrefs.GetString("LemonDate", string.Empty);
    }

    //파일 초기화
    public void ResetFile()
    {
        // Writes every key ReadFile reads, then loads them through ReadFile so the fields and the
        // stored values agree.
        PlayerPrefs.SetInt("AccountID", -1);
        PlayerPrefs.SetString("UserID", "NoName");
        PlayerPrefs.SetInt("SelvetroPointHelp", 0);

        PlayerPrefs.SetFloat("FxSoundVol", 1);
        PlayerPrefs.SetFloat("BGMVol", 1);

        PlayerPrefs.SetInt("BestScore", 0);

        for (int i = 0; i < 6; ++i)
        {
            PlayerPrefs.SetInt("Card" + i.ToString(), -1);
        }

        for (int i = 0; i < m_CharInfo.Length; ++i)
        {
            // Only character 0 starts owned; every other slot is stored as 0.
            if (i == 0)
                PlayerPrefs.SetInt("Char" + i.ToString(), 1);
            else
                PlayerPrefs.SetInt("Char" + i.ToString(), 0);
        }

        PlayerPrefs.SetInt("EventOn", 1);
        PlayerPrefs.SetInt("LastScore", 0);

        PlayerPrefs.SetInt("Longest", 0);
        PlayerPrefs.SetInt("MatchTime", 0);
        PlayerPrefs.SetInt("HomeRun", 0);
        PlayerPrefs.SetInt("Multiple", 0);

        PlayerPrefs.SetInt("FreshCount", 0);
        PlayerPrefs.SetInt("LightCount", 0);
        PlayerPrefs.SetInt("RedCount", 0);
        PlayerPrefs.SetInt("LemonCount", 0);

        PlayerPrefs.SetInt("FreshBestScore", 0);
        PlayerPrefs.SetInt("LightBestScore", 0);
        PlayerPrefs.SetInt("RedBestScore", 0);
        PlayerPrefs.SetInt("LemonBestScore", 0);

        PlayerPrefs.SetString("FreshDate", string.Empty);
        PlayerPrefs.SetString("LightDate", string.Empty);
        PlayerPrefs.SetString("RedDate", string.Empty);
        PlayerPrefs.SetString("LemonDate", string.Empty);

        PlayerPrefs.SetInt("Point", 0);

        ReadFile();
    }

    public CharInfo GetCharInfo(int iIndex)
    {
        // Indexes the array directly, so any value outside 0 to 3 throws IndexOutOfRangeException.
        return m_CharInfo[iIndex];
    }
}
