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

		//캐릭터 선택 씬의 큐브2 : 다음 버튼이 보여줄 빈 오브젝트
		Engine.scenes["CharacterSelect"] += delegate()
		{
			new GameObject("Cube2").AddComponent<Renderer>().enabled = false;
		};

		GameObject goMain = new GameObject("GMain");
		GMain main = goMain.AddComponent<GMain>();
		goMain.AddComponent<Setup>();
		main.m_Ad = goMain.AddComponent<UnityAdsHelper>();
		main.m_Fire = goMain.AddComponent<fireeffect>();
		for(int i=0; i<main.m_CardData.Length; ++i)
		{
			main.m_CardData[i].cardType = (GMain.CARD_TYPE)i;
			main.m_CardData[i].bBatCard = i <= (int)GMain.CARD_TYPE.CARD_RED;
		}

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
