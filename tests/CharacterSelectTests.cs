/*
 * Walks through the character select scene with clicks and frame waits, covering the intro and
 * selection stages, labels sliding in, cards, buying, and a start that saves and asks for the
 * batting scene. Enter arrives from the main menu, and Stage reads the private stage index.
 * SlowFrameIn forces one long frame at a chosen stage by jumping the clock. Saved cards are
 * planted by editing the prefs file and restarting before entering.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CharacterSelectTests
{
	static GMain Enter()
	{
		Game.Run("click 790 260", "wait 3");
		Assert.Equal("CharacterSelect", Game.Scene);
		return GMain.GetInstance();
	}

	static int Stage()
	{
		CharacterSelectUI ui = GameObject.Find("Main Camera").GetComponent<CharacterSelectUI>();
		// m_iEventIndex is private, so it is read through reflection on the camera's
		// CharacterSelectUI.
		return (int)typeof(CharacterSelectUI).GetField("m_iEventIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ui);
	}

	// Runs frames until the timed stage comes, then one frame takes this long.
	static void SlowFrameIn(int iStage, float fSeconds)
	{
		// At most 600 waits of 0.01 s, about 6 s of game time. The scene is checked first, so
		// Stage is called only once the CharacterSelect camera is there.
		for (int i = 0; i < 600 && (Game.Scene != "CharacterSelect" || Stage() != iStage); ++i) Game.Run("wait 0.01");
		// Adding straight to Time.time makes the next frame see the whole jump at once.
		Time.time += fSeconds;
	}

	[Fact]
	public void ASlowFrameEndsTheIntroAndTheSelectionAndTheLabelsSlideIn()
	{
		Game.Start();
		Game.Run("click 790 260");
		SlowFrameIn(2, 1.2f);
		Game.Run("wait 3", "click 100 300");
		SlowFrameIn(5, 0.6f);
		HashSet<float> xs = new HashSet<float>();
		for (int i = 0; i < 60; ++i)
		{
			Game.Run("wait 0.01");
			GUI.Drawn d = GUI.drawn.Find(t => t.text == "UI/Common/Character_Text_speed");
			if (d.text != null) xs.Add(d.rect.x);
		}
		// A label that slides in is drawn at 8 to 12 different x positions over the 60 frames, not
		// at one.
		Assert.InRange(xs.Count, 8, 12);
		Game.Run("wait 3");
		Assert.True(Stage() > 34);
	}

	[Fact]
	public void ACardOnAStatAtItsMaximumLeavesItThereWhenTakenBack()
	{
		Game.Start();
		// Rewrites the saved Card0 entry so the restarted game starts with card 4 in the list.
		File.WriteAllText(Game.Prefs, File.ReadAllText(Game.Prefs).Replace("Card0=-1", "Card0=4"));
		Game.Restart();
		GMain main = Enter();
		main.GetCharInfo(0).iSpeed = 6;
		// The two clicks at 450 200 apply the card and then take it back. Speed must still read 6
		// after the start at 160 590.
		Game.Run("click 100 300", "wait 5", "click 160 590", "wait 3", "click 450 200", "wait 1", "click 450 200", "wait 1", "click 160 590", "wait 1");
		Assert.Equal(6, main.m_CharInfoInstance.iSpeed);
	}

	[Fact]
	public void ChoosingACharacterSelectsItAndShowsItsButton()
	{
		Game.Start();
		GMain main = Enter();
		Game.Run("click 600 300", "wait 3");
		Assert.Equal(3, main.m_iSelCharacter);
		Assert.True(Game.Drew("texture", "m_texBuyButton"));
		Game.Run("click 100 60", "wait 1");
		Assert.Equal("MainMenu", Game.Scene);
	}

	[Fact]
	public void BuyingOwnsTheCharacterForItsPriceAndIsRefusedWithoutThePoints()
	{
		Game.Start();
		GMain main = Enter();
		main.GetCharInfo(1).BuyPoint = 100;
		main.m_iPoint = 150;
		// Character 1 costs 100 and the player has 150. The click at 600 330 turns the offer down;
		// the one at 430 330 takes it and leaves 150 - 100 = 50.
		Game.Run("click 360 400", "wait 3", "click 160 590", "click 600 330");
		Assert.False(main.GetCharInfo(1).bHas);
		Game.Run("click 160 590", "click 430 330", "wait 1");
		Assert.True(main.GetCharInfo(1).bHas);
		Assert.Equal(50, main.m_iPoint);
		Assert.True(Game.Drew("texture", "m_texStartButton"));

		main.GetCharInfo(2).BuyPoint = 100;
		// With 50 points left, character 2 at 100 gets the no-points popup, and the total stays at
		// 50.
		Game.Run("click 600 300", "wait 3", "click 160 590", "click 430 330");
		Assert.True(Game.Drew("texture", "m_texNoPointPopup"));
		Assert.False(main.GetCharInfo(2).bHas);
		Assert.Equal(50, main.m_iPoint);
	}

	[Fact]
	public void StartingWithNoCardsSavesAndAsksForTheBattingScene()
	{
		Game.Start();
		GMain main = Enter();
		main.GetCharInfo(0).iSpeed = 3;
		Game.Run("click 100 300", "wait 3");
		string output = Game.Output("click 160 590", "wait 1");
		// SelvetroScene is not in the build, so the start shows only as Unity's load message and
		// the next-scene value.
		Assert.Contains("Level 'SelvetroScene' couldn't be loaded", output);
		Assert.Equal(GMain.SCENE_TYPE.SCENE_PLAYGAME, main.GetNxtSceneName());
		Assert.Equal(3, main.m_CharInfoInstance.iSpeed);

		HashSet<string> frames = new HashSet<string>();
		for (int i = 0; i < 30; ++i)
		{
			Game.Run("wait 0.01");
			// Records the texture drawn at y 198 each frame. The loading animation is expected to
			// show 12 different frames over 30 waits.
			frames.Add(GUI.drawn.Find(d => d.rect.y == 198).text);
		}
		Assert.Contains("UI/Loading/loading070012", frames);
		Assert.Equal(12, frames.Count);
	}

	[Fact]
	public void StartingWithAppliedCardsRemovesThemFromTheSavedList()
	{
		Game.Start();
		// Plants cards 4 and 0 as the first two saved cards before entering.
		File.WriteAllText(Game.Prefs, File.ReadAllText(Game.Prefs).Replace("Card0=-1", "Card0=4").Replace("Card1=-1", "Card1=0"));
		Game.Restart();
		GMain main = Enter();
		Game.Run("click 100 300", "wait 3");
		Assert.DoesNotContain("Exception", Game.Output("click 160 590", "wait 3"));
		Assert.True(Game.Drew("texture", "UI/SpecialCardSelect/ItemChoice_top"));
		Game.Run("click 450 200", "wait 1");
		Assert.Equal(1, main.m_iSelEquip);
		Game.Run("click 650 200", "wait 1");
		Assert.Equal(4, main.m_iSelBat);
		string output = Game.Output("click 160 590", "wait 1");
		Assert.Contains("Level 'SelvetroScene' couldn't be loaded", output);
		// Both used cards are cleared to -1 in the save once the game starts.
		Assert.Equal("-1", Game.Saved("Card0"));
		Assert.Equal("-1", Game.Saved("Card1"));
	}
}
