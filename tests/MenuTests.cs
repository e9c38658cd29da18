/*
 * Plays through the main menu and the scenes it opens: scene buttons, the exit popup, help tabs
 * and scrolling, MyPage, the shop and the items list. Two small components, the sound player and
 * the mover, are also checked. Each test starts a fresh save, and some edit the prefs file and
 * restart to begin from chosen values. What was drawn is checked in GUI.drawn by texture or label
 * text.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuButtonsLoadTheirScenes()
	{
		Game.Start();
		// Pairs of a click position and the scene it should load. After each one the test loads
		// MainMenu again and waits 3 s.
		string[,] buttons = { { "800 420", "Help" }, { "480 30", "Items" }, { "650 40", "MyPage" }, { "300 40", "Rank" }, { "790 260", "CharacterSelect" } };
		for (int i = 0; i < buttons.GetLength(0); ++i)
		{
			// The captured console text is not checked here.
			Game.Output("click " + buttons[i, 0], "wait 1");
			Assert.Equal(buttons[i, 1], Game.Scene);
			Game.Run("load MainMenu", "wait 3");
		}
		// Setting is not in the build, so its button leaves the game on MainMenu with Unity's
		// message.
		Assert.Contains("Level 'Setting' couldn't be loaded", Game.Output("click 850 480", "wait 0.5"));
		Assert.Equal("MainMenu", Game.Scene);
		Game.Run("click 850 30", "wait 1");
		Assert.Equal("Event", Game.Scene);
	}

	[Fact]
	public void EscapeOpensTheExitPopupAndItsButtonsCloseIt()
	{
		Game.Start();
		Game.Run("key escape");
		Assert.True(Game.Drew("texture", "UI/MainMenu/Exit/android_ending_pop"));
		Game.Run("click 600 400");
		Assert.False(Game.Drew("texture", "UI/MainMenu/Exit/android_ending_pop"));
		// Both popup buttons are tried, 600 400 on the first opening and 300 400 on the second,
		// and neither leaves the main menu.
		Game.Run("key escape", "click 300 400", "wait 0.5");
		Assert.False(Game.Drew("texture", "UI/MainMenu/Exit/android_ending_pop"));
		Assert.Equal("MainMenu", Game.Scene);
	}

	static float ScrollThumbY()
	{
		// The scroll thumb's y, which grows as the content scrolls down.
		return GUI.drawn.Find(d => d.text == "UI/Common/scroll").rect.y;
	}

	[Fact]
	public void HelpTabsSwitchTheContentAndADragScrolls()
	{
		Game.Start();
		Game.Run("click 800 420", "wait 1");
		Assert.True(Game.Drew("texture", "UI/Help/help_control_contents"));
		Game.Run("click 480 170", "wait 0.5");
		Assert.True(Game.Drew("texture", "UI/Help/help_explain_contents01"));
		Assert.False(Game.Drew("texture", "UI/Help/help_control_contents"));
		float y = ScrollThumbY();
		Game.Run("drag 500 500 500 300");
		// Dragging up by 200 moves the thumb down.
		Assert.True(ScrollThumbY() > y);
		Game.Run("click 220 170", "wait 0.5");
		HelpUI help = GameObject.Find("Main Camera").GetComponent<HelpUI>();
		// Switching tab puts the private scroll position back to 0; it is read through reflection.
		Assert.Equal(0f, typeof(HelpUI).GetField("m_fSrollPos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(help));
		Game.Run("click 740 170", "wait 0.5");
		Assert.True(Game.Drew("texture", "UI/Help/help_about_contents"));
		Game.Run("click 100 60", "wait 0.5");
		Assert.Equal("MainMenu", Game.Scene);
	}

	[Fact]
	public void MyPageShowsTheSavedStateAndItsPopupWithoutANickname()
	{
		Game.Start();
		Game.Run("click 650 40", "wait 3");
		Assert.True(Game.Drew("texture", "m_texPopup"));
		// A drag that leaves the OK button and comes back must not press it. Only the plain click
		// at 480 380 returns to the menu.
		Game.Run("drag 480 380 100 600", "drag 100 600 480 380", "wait 0.5");
		Assert.False(Game.Drew("texture", "m_texOKbuttonOn"));
		Assert.Equal("MyPage", Game.Scene);
		Game.Run("click 480 380", "wait 0.5");
		Assert.Equal("MainMenu", Game.Scene);

		// With a nickname and 777 points saved, MyPage shows both and no popup.
		File.WriteAllText(Game.Prefs, File.ReadAllText(Game.Prefs).Replace("UserID=NoName", "UserID=Slugger").Replace("Point=0", "Point=777"));
		Game.Restart();
		Game.Run("click 650 40", "wait 3");
		Assert.True(Game.Drew("label", "Slugger"));
		Assert.True(Game.Drew("label", "777"));
		Assert.False(Game.Drew("texture", "m_texPopup"));
		Game.Run("click 100 60", "wait 0.5");
		Assert.Equal("MainMenu", Game.Scene);
	}

	[Fact]
	public void TheShopBuysACardAndRefusesAFullListOrTooFewPoints()
	{
		Game.Start();
		GMain main = GMain.GetInstance();
		// Card 1 is priced at 100 against the fresh save's 0 points. The first buy saves card 0 as
		// Card0.
		main.m_CardData[1].iBuyPoint = 100;
		Game.Run("click 850 30", "wait 1", "click 500 410", "click 590 510");
		Assert.Equal("0", Game.Saved("Card0"));

		Game.Run("click 700 410", "click 590 510");
		Assert.True(Game.Drew("texture", "m_texNoPointPopup"));
		// The refused buy leaves the list at its one card.
		Assert.Single(main.m_UserCardList);
		Game.Run("click 480 400");

		// Five more cards make six, and the next buy is refused with the full popup.
		main.m_UserCardList.AddRange(new int[] { 2, 2, 2, 2, 2 });
		Game.Run("click 500 410", "click 590 510");
		Assert.True(Game.Drew("texture", "m_texFullPopup"));
		Assert.Equal(6, main.m_UserCardList.Count);
		Game.Run("click 480 400", "click 100 60", "wait 0.5");
		Assert.Equal("MainMenu", Game.Scene);
	}

	[Fact]
	public void EachShopCategoryListsItsOwnCards()
	{
		Game.Start();
		Game.Run("click 850 30", "wait 1", "click 420 150", "click 500 410", "click 590 510");
		Game.Run("click 590 400", "click 590 400", "click 590 400", "click 500 410", "click 590 510");
		Game.Run("click 530 150", "click 590 400", "click 500 410", "click 590 510");
		// Three categories and three buys: the saved cards come out as 0, 1 and 4, in the order
		// bought.
		Assert.Equal("0", Game.Saved("Card0"));
		Assert.Equal("1", Game.Saved("Card1"));
		Assert.Equal("4", Game.Saved("Card2"));
	}

	[Fact]
	public void StoppingTheSoundsStopsAndRemovesTheEffectPlayers()
	{
		Game.Start();
		PlaySound snd = Camera.main.GetComponent<PlaySound>();
		snd.PlayToSound(PlaySound.GAME_SND.SND_SWING);
		// Playing a sound creates a Sound Effect object, and stopping removes it.
		Assert.NotNull(GameObject.Find("Sound Effect"));
		snd.StopToSound();
		Assert.Null(GameObject.Find("Sound Effect"));
	}

	[Fact]
	public void AMovingObjectTakesItsPlayTimeForEachLeg()
	{
		Game.Start();
		GameObject go = new GameObject("Mover");
		MovingObject mover = go.AddComponent<MovingObject>();
		mover.m_Object = go;
		mover.m_vEnd = new Vector3(10, 0, 0);
		mover.m_PlayTime = 2;
		Game.Run("wait 1");
		// Going from 0 to 10 with a play time of 2, the mover is about half way, x 4 to 6, after 1
		// s.
		Assert.InRange(go.transform.position.x, 4, 6);
	}

	[Fact]
	public void ItemsDeletesTwoCardsInARow()
	{
		Game.Start();
		File.WriteAllText(Game.Prefs, File.ReadAllText(Game.Prefs).Replace("Card0=-1", "Card0=2").Replace("Card1=-1", "Card1=5").Replace("Card2=-1", "Card2=6"));
		Game.Restart();
		Game.Run("click 480 30", "wait 3", "click 220 200", "wait 1", "click 285 310", "click 370 380", "wait 1");
		Game.Run("click 480 200", "wait 1", "click 545 310", "click 370 380", "wait 1");
		// Cards 2, 5 and 6 were saved. After two deletions the remaining 6 moves up to Card0, and
		// Card1 is -1.
		Assert.Equal("6", Game.Saved("Card0"));
		Assert.Equal("-1", Game.Saved("Card1"));
		Game.Run("click 100 60", "wait 0.5");
		Assert.Equal("MainMenu", Game.Scene);
	}

	[Fact]
	public void ItemsWithNoCardsShowsTheNoticeWhoseOkReturns()
	{
		Game.Start();
		Game.Run("click 480 30", "wait 3");
		Assert.True(Game.Drew("texture", "UI/Items/itembox_pop"));
		Game.Run("click 480 380", "wait 0.5");
		Assert.Equal("MainMenu", Game.Scene);
	}
}
