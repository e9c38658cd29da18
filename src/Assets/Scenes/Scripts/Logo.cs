using UnityEngine;

//회사 로고화면
public class Logo : MonoBehaviour {


	public Texture2D m_texBackground;

	private float m_fLastTime;

	// Use this for initialization
	void Start () 
	{
		m_texBackground	= (Texture2D)Resources.Load("Company_Logo");
		m_fLastTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Switches to the Loading scene once one second has passed since Start.
		if(Time.time - m_fLastTime >= 1)
		{
			Application.LoadLevel("Loading");
		}
	}


	
	
	void OnGUI()
	{		
		float xScale=1.0f;
		float yScale=1.0f;

		GUI.matrix = Matrix4x4.Scale(new Vector3(xScale, yScale, 1));
		// ScaleToFit keeps the logo's aspect ratio within the full screen.
		GUI.DrawTexture(new Rect(0, 0, Screen.width,Screen.height), m_texBackground, ScaleMode.ScaleToFit);
	}
}
