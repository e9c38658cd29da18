/*
 * Plays the game's sound effects and a looping background track through AudioSource objects
 * parented to the main camera. PlayToSound turns a GAME_SND value into a Resources path under
 * "Sounds/" and plays it on a pooled source: an idle one if there is one, a new one while the pool
 * is small, or else a busy one taken in turn. WaitPlaySound stores one pending sound, and Update
 * plays it once its delay has passed. Button sounds use a separate scene object named "Sound
 * Button", and StopToSound destroys the whole effect pool.
 */
using UnityEngine;
using System.Collections;

public class PlaySound : MonoBehaviour {
	public enum GAME_SND
	{
		SND_MAINMENU_BGM, 	// 시작화면 BGM
		SND_SWING,			// 스윙
		SND_NORMAL_HIT,		// 노말 타격음

		SND_LEMON_HIT,		// 레몬효과타구
		SND_LIGHT_HIT,		// 라이트효과타구
		SND_FRASH_HIT,		// 플래시효과타구
		SND_RED_HIT,		// 레드볼타구

		SND_SPECIAL1_HR,	// 홈런
		SND_SPECIAL2_HR,	// 특수홈런

		SND_BASIC_PITCH,	// 노말 던지는소리
		SND_SPECIAL1_PITCH,	// 특수볼1 던지는소리 - 떨어지는
		SND_SPECIAL2_PITCH,	// 특수볼2 던지는소리 - 휘어지는
		SND_SPECIAL3_PITCH,	// 특수볼3 던지는소리 - 직선

		SND_CROWD_STRIKE,	// 관중 Strike, Miss
		SND_CROWD_INNERHIT,	// 관중 IN_Hit
		SND_CROWD_INNERHIT_SECOND,	// 관중 IN_Hit 2
		SND_CROWD_HR,		// 관중 hr
		SND_CROWD_HR_SECOND,	// 관중 hr 2

		SND_UI_TOPMENU,	// 시작 메뉴 마우스 올렸을 때
		SND_UI_BACK_DOWN,		// 버튼 누를 때 - 돌아가기
		SND_UI_START_DOWN,		// 버튼 누를 때 - 게임시작
		SND_UI_MENU_DOWN,		// 버튼 누를 때 - 메뉴로
		SND_UI_CHAR_SELECT,		// 캐릭터 고를 때
		SND_UI_CARD_CHOOSE,		// 카드고를 때 
		SND_UI_CARD_LOOP1,		// 카드고를 때 까지
		SND_UI_CARD_LOOP2,		// 카드고를 때 까지
		SND_UI_NEXT,			// 다음스테이지로 이동

		SND_GAMEINTRO,			// 게임 시작 소리
		SND_HOMERUNPOINT,		// 점수 많이 올라갔을 때
		
		SND_HIT_POLE,			// 큰 소리, 윗/양 담장
		SND_HIT_AD_SIDE,		// 중간, 밑/양 담장
		SND_HIT_AD_FRONT,		// 중간, 앞 간판
		SND_HIT_AD_BALLON,		// 작은 소리, 풍선/중앙/표지판 
		SND_SPECIAL_READY,		// 특수볼 맞았을때 발생
		
		SND_MAX
	};

	/// <summary>
	/// When this is 0, PlayToSound returns at once and plays nothing. Nothing in this class changes
	/// it from 1.
	/// </summary>
	int				m_iSoundOn = 1;
	/// <summary>
	/// Set only by InitSound and read only through GetSoundInit; no playback here checks it.
	/// </summary>
	bool 			m_bSoundInit;
	int				m_iBGMOn;
	/// <summary>
	/// Pool of effect GameObjects, each with an AudioSource. m_iSndIndex is the next slot to take
	/// over when every source is busy.
	/// </summary>
	ArrayList 		m_sndList;
	int				m_iSndIndex;

	/// <summary>
	/// A single pending delayed sound: its start time, its delay and which sound to play.
	/// </summary>
	bool			bDelyOn;
	float			fDelayTime;
	float			fTempTime;
	GAME_SND		m_DelayPlayName;

	GameObject		m_BgmOBJ;

	void Awake()
	{
		m_bSoundInit = false;
		m_sndList = new ArrayList();
		m_iSndIndex = 0;
		bDelyOn = false;
	}

	/// <summary>
	/// Each call makes a new BGM object and overwrites m_BgmOBJ. StopToSoundBGM needs this to have
	/// run first, since it uses m_BgmOBJ directly.
	/// </summary>
	public void PlayToSoundBGM()
	{
		m_BgmOBJ = new GameObject();
		m_BgmOBJ.AddComponent<AudioSource>();
		m_BgmOBJ.audio.playOnAwake = false;
		m_BgmOBJ.name = "Sound BGM";
		m_BgmOBJ.audio.clip = (AudioClip) Resources.Load("Sounds/_BGM/playloop");
		m_BgmOBJ.audio.loop = true;
		m_BgmOBJ.audio.Play();

		// Parenting to the main camera makes the source follow the camera.
		m_BgmOBJ.transform.parent = Camera.main.transform;
	}
	public void StopToSoundBGM()
	{
		m_BgmOBJ.audio.Stop();
		Destroy(m_BgmOBJ);
	}

	public void InitSound()
	{
		m_bSoundInit = true;
	}

	public bool GetSoundInit()
	{
		return m_bSoundInit;
	}

	/// <summary>
	/// Only one sound can be pending, so a second call before the first fires replaces it. For
	/// example, a call at Time.time 10 with fSecond 1.5 plays on the first Update after 11.5.
	/// </summary>
	public void WaitPlaySound(GAME_SND gameSound, float fSecond)
	{
		fTempTime = Time.time;
		fDelayTime = fSecond;
		m_DelayPlayName = gameSound;
		bDelyOn = true;
	}

	public void PlayToSound(GAME_SND gameSound)
	{
		if(m_iSoundOn == 0)
			return;

		string		str;
		str = "Sounds/";

		switch(gameSound)
		{
			case GAME_SND.SND_SWING:
				str += "_Play/ball_swing";
				break;

			case GAME_SND.SND_NORMAL_HIT:
				str += "_Play/hit_basic";
				break;

			case GAME_SND.SND_LEMON_HIT:
				str += "_Play/hit_lemon";
				break;

			case GAME_SND.SND_LIGHT_HIT:
				str += "_Play/hit_light";
				break;

			case GAME_SND.SND_FRASH_HIT:
				str += "_Play/hit_frash";
				break;

			case GAME_SND.SND_RED_HIT:
				str += "_Play/hit_red";
				break;

			case GAME_SND.SND_SPECIAL1_HR:
				str += "_Play/hit_homerun1";
				break;

			case GAME_SND.SND_SPECIAL2_HR:
				str += "_Play/hit_homerun2";
				break;

			case GAME_SND.SND_BASIC_PITCH:
				str += "_Play/Pitch";
				break;

			case GAME_SND.SND_SPECIAL1_PITCH:
				str += "_Play/ball_Specialball01";
				break;

			case GAME_SND.SND_SPECIAL2_PITCH:
				str += "_Play/ball_Specialball02";
				break;

			case GAME_SND.SND_SPECIAL3_PITCH:
				str += "_Play/ball_Specialball03";
				break;

			case GAME_SND.SND_CROWD_STRIKE:
				str += "_Play/Crowd_Wow";
				break;

			case GAME_SND.SND_CROWD_INNERHIT:
				str += "_Play/Crowd_Hit_1";
				break;

			case GAME_SND.SND_CROWD_INNERHIT_SECOND:
				str += "_Play/Crowd_Hit_2";
				break;

			case GAME_SND.SND_CROWD_HR:
				str += "_Play/Crowd_homerun_1";
				break;

			case GAME_SND.SND_CROWD_HR_SECOND:
				str += "_Play/Crowd_homerun_2";
				break;

			case GAME_SND.SND_GAMEINTRO:
				str += "_Play/game_intro";
				break;

			case GAME_SND.SND_HOMERUNPOINT:
				str += "_Play/homerunpoint";
				break;

			case GAME_SND.SND_UI_TOPMENU:
				str += "_UI/menu_down";
				break;

			case GAME_SND.SND_UI_BACK_DOWN:
				str += "_UI/main_back";
				break;

			case GAME_SND.SND_UI_START_DOWN:
				str += "_UI/main_start";
				break;

			case GAME_SND.SND_UI_MENU_DOWN:
				str += "_UI/main_menu";
				break;

			case GAME_SND.SND_UI_CHAR_SELECT:
				str += "_UI/character_choose";
				break;

			case GAME_SND.SND_UI_CARD_CHOOSE:
				str += "_UI/card_choose";
				break;

			case GAME_SND.SND_UI_CARD_LOOP1:
				str += "_UI/card_chooseloop1";
				break;

			case GAME_SND.SND_UI_CARD_LOOP2:
				str += "_UI/card_chooseloop2";
				break;

			case GAME_SND.SND_UI_NEXT:
				str += "_UI/next";
				break;

			case GAME_SND.SND_HIT_POLE:
				str += "_Play/hit_fool";
				break;

			case GAME_SND.SND_HIT_AD_SIDE:
				str += "_Play/hit_fance";
				break;

			case GAME_SND.SND_HIT_AD_FRONT:
				str += "_Play/hit_fancefront";
				break;

			case GAME_SND.SND_HIT_AD_BALLON:
				str += "_Play/hit_fanceBalloon";
				break;

			case GAME_SND.SND_SPECIAL_READY:
				str += "_Play/Specialball_ready";
				break;

			default:
				break;
		}

		// Reuses the first source that is not playing, loading the clip and reading the effect
		// volume from GMain on every play.
		bool		bFreeSound = false;
		int iCnt = m_sndList.Count;
		foreach(GameObject temp in m_sndList)
		{
			if(temp.audio.isPlaying == false)
			{
				bFreeSound = true;
				temp.audio.clip = (AudioClip) Resources.Load(str);
				temp.audio.volume = GMain.GetInstance().m_fFXSoundVOl;
				temp.audio.Play();
				break;
			}
		}

		if(bFreeSound == false)
		{
			// iCnt counts the sources before this call, so new ones are added while it is 0 to 5,
			// and the pool tops out at six.
			if(iCnt <= 5)
			{
				GameObject obj = new GameObject();
				obj.AddComponent<AudioSource>();
				obj.audio.playOnAwake = false;
				obj.name = "Sound Effect";
				obj.audio.clip = (AudioClip) Resources.Load(str);
				obj.audio.volume = GMain.GetInstance().m_fFXSoundVOl;
				obj.audio.Play();
				obj.transform.parent = Camera.main.transform;

				m_sndList.Add(obj);
			}
			else
			{
				// All six are busy, so one is stopped and reused in turn. For example, with the
				// index at 5, slot 5 is reused, the index becomes 6, and the check below wraps it
				// back to 0.
				GameObject obj = (GameObject) m_sndList[m_iSndIndex++];
				obj.audio.Stop();
				obj.audio.clip = (AudioClip) Resources.Load(str);
				obj.audio.volume = GMain.GetInstance().m_fFXSoundVOl;
				obj.audio.Play();

				if(m_iSndIndex > 5)
					m_iSndIndex = 0;
			}
		}
	}

	/// <summary>
	/// Destroys every pooled source and empties the list, so the next PlayToSound builds the pool
	/// again from zero. m_iSndIndex is not reset.
	/// </summary>
	public void StopToSound()
	{
		foreach(GameObject temp in m_sndList)
		{
			temp.audio.Stop();
			Destroy(temp);
		}
		m_sndList.Clear();
	}

	void Update()
	{
		// The time test passes once the delay has run out, but the sound plays only if one is
		// pending, and the flag is cleared so it plays once.
		if((Time.time - fTempTime) > fDelayTime)
		{
			if(bDelyOn == true)
			{
				PlayToSound(m_DelayPlayName);
				bDelyOn = false;
			}
		}
	}

	/// <summary>
	/// Plays on a single shared source, so a new button sound cuts off the one before. It does
	/// nothing if no "Sound Button" object exists, and it does not check m_iSoundOn.
	/// </summary>
	public void PlayToButtonSound(GAME_SND gameSound, bool bLoop = false)
	{
		GameObject obj = GameObject.Find("Sound Button");

		if(obj == null)
			return;

		string		str;
		str = "Sounds/";

		switch(gameSound)
		{
			case GAME_SND.SND_UI_BACK_DOWN:
				str += "_UI/main_back";
				break;

			case GAME_SND.SND_UI_START_DOWN:
				str += "_UI/main_start";
				break;

			case GAME_SND.SND_UI_MENU_DOWN:
				str += "_UI/main_menu";
				break;

			case GAME_SND.SND_UI_CARD_LOOP1:
				str += "_UI/card_chooseloop1";
				break;

			case GAME_SND.SND_UI_CARD_LOOP2:
				str += "_UI/card_chooseloop2";
				break;

			case GAME_SND.SND_UI_NEXT:
				str += "_UI/next";
				break;

			default:
				break;
		}

		// The loop setting stays on this source until the next call sets it again, so a looping
		// card sound keeps playing until StopToButtonSound.
		obj.audio.loop = bLoop;
		obj.audio.clip = (AudioClip) Resources.Load(str);
		obj.audio.volume = GMain.GetInstance().m_fFXSoundVOl;
		obj.audio.Play();
	}

	/// <summary>
	/// Stops the shared button source without destroying it, and does nothing if the object is not
	/// found.
	/// </summary>
	public void StopToButtonSound()
	{
		GameObject obj = GameObject.Find("Sound Button");

		if(obj == null)
			return;

		obj.audio.Stop();
	}
}
