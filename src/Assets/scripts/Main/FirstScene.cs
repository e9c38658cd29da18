using UnityEngine;

//첫 씬 : 계속 남는 GMain 오브젝트를 만들고 로고를 띄운다. 빌드 세팅의 씬 목록도 여기에 있다.
public class FirstScene
{
	public static void Load()
	{
		AddScene("Logo",			typeof(Logo));
		AddScene("Loading",			typeof(LoadingUI));
		AddScene("MainMenu",		typeof(MainMenuUI));
		AddScene("Help",			typeof(HelpUI));
		AddScene("MyPage",			typeof(MyPageUI));
		AddScene("Items",			typeof(ItemsUI));
		AddScene("Event",			typeof(EventUI));
		AddScene("CharacterSelect",	typeof(CharacterSelectUI));
		AddScene("Result",			typeof(ResultUI));
		AddScene("Rank",			typeof(RankUI));

		GameObject goMain = new GameObject("GMain");
		GMain main = goMain.AddComponent<GMain>();
		goMain.AddComponent<Setup>();
		main.m_Ad = goMain.AddComponent<UnityAdsHelper>();
		main.m_Fire = goMain.AddComponent<fireeffect>();

		Application.LoadLevel("Logo");
	}

	//씬 하나 : 메인 카메라와 화면 스크립트
	static void AddScene(string strName, System.Type screenScript)
	{
		Engine.scenes[strName] = delegate()
		{
			GameObject goCamera = new GameObject("Main Camera");
			goCamera.tag = "MainCamera";
			goCamera.AddComponent<Camera>();
			goCamera.AddComponent(screenScript);
		};
	}
}
