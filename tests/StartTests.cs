/*
 * Starts the game on a fresh save and checks the main menu, the default saved values, a reload of
 * edited prefs, and a load of a scene not in the build.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartGoesFromLogoThroughLoadingToTheMainMenu()
	{
		Game.Start();
		Assert.Equal("MainMenu", Game.Scene);
		Assert.True(Game.Drew("texture", "UI/MainMenu/main_topmenu"));
		Assert.NotNull(GameObject.Find("GMain"));
	}

	[Fact]
	public void FirstStartResetsTheSaveAndALaterStartReadsItBack()
	{
		Game.Start();
		// A first start saves NoName, owns character 0 and does not own character 1.
		Assert.Equal("NoName", Game.Saved("UserID"));
		Assert.Equal("1", Game.Saved("Char0"));
		Assert.Equal("0", Game.Saved("Char1"));
		// Editing the file and restarting shows the game reads its points back from the save.
		File.WriteAllText(Game.Prefs, File.ReadAllText(Game.Prefs).Replace("Point=0", "Point=1234"));
		Game.Restart();
		Assert.Equal(1234, GMain.GetInstance().m_iPoint);
		Assert.True(GMain.GetInstance().GetCharInfo(0).bHas);
		Assert.False(GMain.GetInstance().GetCharInfo(1).bHas);
	}

	[Fact]
	public void ASceneNotInTheBuildPrintsUnitysMessageAndTheGameStays()
	{
		Game.Start();
		string output = Game.Output("load SelvetroScene", "wait 0.1");
		Assert.Contains("Level 'SelvetroScene' couldn't be loaded because it has not been added to the build settings.", output);
		Assert.Equal("MainMenu", Game.Scene);
	}
}
