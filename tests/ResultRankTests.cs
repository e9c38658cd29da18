using UnityEngine;
using Xunit;

public class ResultRankTests
{
	/// <summary>
	/// Port 0 gives a free port, which Server reads back through Port.
	/// </summary>
	static WebRanking s_Web = new WebRanking(0);
	static int s_iName;

	static string Server { get { return "http://127.0.0.1:" + s_Web.Port + "/sluger/"; } }

	/// <summary>
	/// A counter plus the tick count modulo 100000 keeps each name new for the server.
	/// </summary>
	static string NewName() { return "Pl" + (++s_iName) + System.Environment.TickCount % 100000; }

	// A game just ended with this score: the result screen, as the batting scene leaves it.
	static GMain Finish(int iScore, int iCharacter)
	{
		GMain main = GMain.GetInstance();
		main.m_MyPoint = iScore;
		main.m_iAddPoint = 30;
		main.m_iSelCharacter = iCharacter;
		Game.Run("load Result", "wait 4");
		return main;
	}

	static void Register(string strName)
	{
		// Opens the form at 480 380, focuses the field at 500 250, types the name, and sends it
		// with 370 380.
		Game.Run("click 480 380", "wait 0.5", "click 500 250", "type " + strName, "click 370 380", "wait 1");
	}

	[Fact]
	public void ResultAddsThePointsCountsTheMatchAndSaves()
	{
		Game.Start(Server);
		GMain main = Finish(1200, 2);
		// A fresh save starts at 0 points, so adding 30 gives 30.
		Assert.Equal(30, main.m_iPoint);
		Assert.Equal("1", Game.Saved("MatchTime"));
		Assert.Equal("1", Game.Saved("LightCount"));
		// For character 2 the saved count, best score and date use keys that begin with Light, and
		// a Light clone is shown.
		Assert.Equal("1200", Game.Saved("LightBestScore"));
		Assert.NotEmpty(Game.Saved("LightDate"));
		Assert.True(Game.Drew("label", "1200"));
		Assert.NotNull(GameObject.Find("Light(Clone)"));
	}

	[Fact]
	public void TheNicknameFormRefusesShortOddAndTakenNames()
	{
		string strTaken = NewName();
		Game.Start(Server);
		Finish(10, 1);
		Register(strTaken);

		Game.Start(Server);
		Finish(20, 1);
		Register("ab");
		// "ab" gets the first popup. "!d" is then typed after it, making "ab!d", which gets the
		// second.
		Assert.True(Game.Drew("texture", "UI/Result/Nick_pop_01"));
		Game.Run("click 370 385", "click 500 250", "type !d", "click 370 380", "wait 1");
		Assert.True(Game.Drew("texture", "UI/Result/Nick_pop_02"));
		// Four backspaces empty the field before the taken name is typed, which gets the third
		// popup.
		Game.Run("click 370 385", "click 500 250", "key backspace", "key backspace", "key backspace", "key backspace", "type " + strTaken, "click 370 380", "wait 1");
		Assert.True(Game.Drew("texture", "UI/Result/Nick_pop_03"));
		// A refused name leaves AccountID at -1. The button at 580 380 closes the form and stays
		// on Result.
		Assert.Equal("-1", Game.Saved("AccountID"));
		Game.Run("click 370 385", "click 580 380", "wait 0.5");
		Assert.False(Game.Drew("field", strTaken));
		Assert.Equal("Result", Game.Scene);

		// A server path with nothing at it also ends in the third popup.
		Game.Start(Server.Replace("sluger", "none"));
		Finish(30, 1);
		Register(NewName());
		Assert.True(Game.Drew("texture", "UI/Result/Nick_pop_03"));
	}

	[Fact]
	public void AGoodNicknameGetsAnAccountSendsTheScoreAndOpensRank()
	{
		string strName = NewName();
		Game.Start(Server);
		Finish(4321, 3);
		Register(strName);
		Assert.Equal("Rank", Game.Scene);
		Assert.Equal(strName, Game.Saved("UserID"));
		Assert.NotEqual("-1", Game.Saved("AccountID"));
		// The ranking page holds the row as name, score and character.
		Assert.Contains("," + strName + ",4321,3", new WWW(Server + "ranking.php?account=-1").text);
	}

	[Fact]
	public void WithAnAccountRankingRetryExitAndTheAdWork()
	{
		string strName = NewName();
		Game.Start(Server);
		Finish(100, 1);
		Register(strName);

		// The save already has an account here, so this result goes to the ad and buttons with no
		// form.
		GMain main = Finish(700, 4);
		Game.Run("click 400 580", "wait 0.5");
		Assert.True(Game.Drew("texture", "m_texAdPopup"));
		Game.Run("click 550 300", "wait 0.5");
		Assert.False(Game.Drew("texture", "m_texAdPopup"));
		Game.Run("click 400 580", "wait 0.5", "click 380 290", "wait 0.5");
		Assert.False(Game.Drew("texture", "m_texAdPopup"));
		// The retry button at 600 500 asks for SelvetroScene, which is not in the build.
		Assert.Contains("Level 'SelvetroScene' couldn't be loaded", Game.Output("click 600 500", "wait 1"));
		Game.Run("click 400 500", "wait 1");
		Assert.Equal("Rank", Game.Scene);
		Assert.Contains("," + strName + ",700,4", new WWW(Server + "ranking.php?account=-1").text);

		Finish(5, 4);
		Game.Run("click 800 500", "wait 1");
		Assert.Equal("MainMenu", Game.Scene);
	}

	[Fact]
	public void RankShowsTheServersOrderAndHighlightsThePlayersRow()
	{
		string strHigh = NewName(), strLow = NewName();
		Game.Start(Server);
		Finish(999002, 2);
		Register(strHigh);
		Game.Start(Server);
		Finish(999001, 1);
		Register(strLow);
		int iHigh = GUI.drawn.FindIndex(d => d.text == strHigh);
		int iLow = GUI.drawn.FindIndex(d => d.text == strLow);
		// strHigh, registered at 999002, is drawn before strLow at 999001.
		Assert.InRange(iHigh, 0, iLow - 1);
		Assert.True(Game.Drew("label", "999001 P"));
		// The player's own rank marker is drawn at y 256.
		Assert.Equal(256, GUI.drawn.Find(d => d.text == "UI/Rank/rank_userRank").rect.y);
		float y = GUI.drawn.Find(d => d.text == "UI/Common/scroll").rect.y;
		Game.Run("drag 600 500 600 300");
		Assert.NotEqual(y, GUI.drawn.Find(d => d.text == "UI/Common/scroll").rect.y);
		Game.Run("click 100 60", "wait 1");
		Assert.Equal("MainMenu", Game.Scene);

		for (int i = 0; i < 10; ++i)
			new WWW(Server + "insert.php?account=" + new WWW(Server + "account.php?name=" + NewName()).text + "&score=500&type=1");
		Game.Start(Server);
		Finish(1, 2);
		Register(NewName());
		// The drawing at (486, 814) is expected to be this texture.
		Assert.Equal("UI/Common/Character_circle/rank_cha_light", GUI.drawn.Find(d => d.rect.x == 486 && d.rect.y == 814).text);
	}

	[Fact]
	public void WithoutTheServerRankRaisesNoErrorAndGoesBack()
	{
		Game.Start("http://127.0.0.1:" + Game.FreePort() + "/sluger/");
		// With no server on the port, opening Rank logs no exception, and its back button still
		// works.
		Assert.DoesNotContain("Exception", Game.Output("click 300 40", "wait 1"));
		Game.Run("click 100 60", "wait 1");
		Assert.Equal("MainMenu", Game.Scene);
	}
}
