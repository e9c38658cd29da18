/*
 * Shows a loading screen with an animated lightning strip while the scene GMain names as next
 * loads asynchronously. Start loads the textures, sets the 960x640 scale matrix and calls Loading
 * once. Update then steps through twelve lightning frames, and OnGUI draws the background in
 * screen pixels and the rest in layout units.
 */
using UnityEngine;

using PLATFORM_TYPE = GMain.PLATFORM_TYPE; 
using SCENE_TYPE    = GMain.SCENE_TYPE;


public class LoadingUI : MonoBehaviour
{
	private Texture2D m_texBackground;
	private Texture2D m_texLoadingText;
	private Texture2D m_texLightningText;
	private int		  m_iLightingIndex;
	private Vector2   m_vScreen;
	private Vector2   m_vScaleOffset;
	private Matrix4x4 m_UIMat;

	private float	 m_fLastTime;

	void Start()
	{
		GMain.GetInstance();
		m_texBackground		 = (Texture2D)Resources.Load ("UI/Common/Sub_BG");
		m_texLoadingText	 = (Texture2D)Resources.Load ("UI/Loading/loading_text");
		m_texLightningText	 = (Texture2D)Resources.Load ("UI/Loading/loading070001");
		m_iLightingIndex	 = 1;

		m_vScreen.x		= Screen.width;
		m_vScreen.y		= Screen.height;
		
		m_vScaleOffset.x	= Screen.width / 960f;
		m_vScaleOffset.y	= Screen.height / 640f;
		
		m_UIMat				= Matrix4x4.Scale (new Vector3(m_vScaleOffset.x, m_vScaleOffset.y, 1f));

		m_fLastTime			 = Time.time;

		Loading();
	}


	void Update()
	{
		if(Time.time-m_fLastTime > 0.02f)
		{
			m_fLastTime = Time.time;

			m_iLightingIndex ++;
			// Frames cycle from 1 to 12, advancing once per tick longer than 0.02 seconds; the
			// number is formatted with two digits, so frame 7 loads the resource ending in 07.
			if(m_iLightingIndex > 12) m_iLightingIndex = 1;

			m_texLightningText = (Texture2D)Resources.Load ("UI/Loading/loading0700"+m_iLightingIndex.ToString("00"));
		}
	}
	
	
	void OnGUI()
	{		
		float xScale=1;
		float yScale=1;
		
		
		
		GUI.matrix = Matrix4x4.Scale(new Vector3(xScale, yScale, 1));
		GUI.DrawTexture(new Rect(0, 0, m_vScreen.x,m_vScreen.y), m_texBackground, ScaleMode.ScaleToFit);
		
		GUI.matrix = m_UIMat;
		GUI.DrawTexture(new Rect(80, 198, 800, 244), m_texLightningText, ScaleMode.ScaleToFit);
		GUI.DrawTexture(new Rect(384, 289, 192, 62), m_texLoadingText, ScaleMode.ScaleToFit);
	}


	/// <summary>
	/// Loads the next scene synchronously, using the same scene-type-to-level mapping as Loading.
	/// </summary>
	void LoadingTest()
	{
		if( GMain.GetInstance().GetNxtSceneName() == GMain.SCENE_TYPE.SCENE_MAINMENU)
		{
			Application.LoadLevel ("MainMenu");
		}
		else if(GMain.GetInstance().GetNxtSceneName() == GMain.SCENE_TYPE.SCENE_CHAR_SELECT)
		{
			Application.LoadLevel ("CharacterSelect");
		}
		else if(GMain.GetInstance().GetNxtSceneName() == GMain.SCENE_TYPE.SCENE_PLAYGAME)
		{
			Application.LoadLevel ("SelvetroScene");
		}
		else if( GMain.GetInstance().GetNxtSceneName() == GMain.SCENE_TYPE.SCENE_RANK)
		{
			Application.LoadLevel ("Rank");
		}
	}


	/*비동기 로딩을 하는/ 이 함수를 사용해주시면 됩니다.*/
	void Loading()
	{
		// Starts loading the level that matches GMain's next scene type without blocking, so this
		// screen keeps drawing; any other scene type starts no load here.
		if(GMain.GetInstance().GetNxtSceneName() == GMain.SCENE_TYPE.SCENE_MAINMENU)
		{
			Application.LoadLevelAsync ("MainMenu");
		}
		else if(GMain.GetInstance().GetNxtSceneName() == GMain.SCENE_TYPE.SCENE_CHAR_SELECT)
		{
			Application.LoadLevelAsync ("CharacterSelect");
		}
		else if(GMain.GetInstance().GetNxtSceneName() == GMain.SCENE_TYPE.SCENE_PLAYGAME)
		{
			Application.LoadLevelAsync ("SelvetroScene");
		}
		else if( GMain.GetInstance().GetNxtSceneName() == GMain.SCENE_TYPE.SCENE_RANK)
		{
			Application.LoadLevelAsync ("Rank");
		}
	}
	
}
