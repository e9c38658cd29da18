/*
 * Checks the batting math and small in-game helpers one call at a time. The math tests call the
 * static angle, timing and power functions of BaseballPhysics. The component tests build bare
 * GameObjects and drive them by direct calls, reflection or a few host frames. The angle test sets
 * the static bat size first and does not start the game; the others call Game.Start, so GMain and
 * a scene are there.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class BattingRulesTests
{
	[Fact]
	public void PitchAndYawAnglesComeFromWhereTheBallMeetsTheBat()
	{
		// The bat is 2 by 2 around (1, 1, 0). Hits at y 0.1 and 1.9 lie 0.9 below and above the
		// centre and expect -10 and 80, while the centre itself expects 50.
		BaseballPhysics.fBatHeight = 2;
		BaseballPhysics.fBatWidth = 2;
		Vector3 bat = new Vector3(1, 1, 0);
		Assert.Equal(50, BaseballPhysics.GetPitchAngleFromHitPoint(bat, new Vector3(1, 1, 0)), 3);
		Assert.Equal(-10, BaseballPhysics.GetPitchAngleFromHitPoint(bat, new Vector3(1, 0.1f, 0)), 3);
		Assert.Equal(80, BaseballPhysics.GetPitchAngleFromHitPoint(bat, new Vector3(1, 1.9f, 0)), 3);
		// y 2.5 is 1.5 above the centre, past the bat's height, and the whole number 180 is
		// expected instead of an angle. The yaw cases below do the same on x: past the left edge
		// gives -180, past the right gives 180.
		Assert.Equal(180, BaseballPhysics.GetPitchAngleFromHitPoint(bat, new Vector3(1, 2.5f, 0)));
		Assert.Equal(30, BaseballPhysics.GetYawAngleFromHitPoint(bat, new Vector3(1.5f, 1, 0)), 3);
		Assert.Equal(-180, BaseballPhysics.GetYawAngleFromHitPoint(bat, new Vector3(-0.5f, 1, 0)));
		Assert.Equal(180, BaseballPhysics.GetYawAngleFromHitPoint(bat, new Vector3(2.5f, 1, 0)));
	}

	[Fact]
	public void SwingTimingTurnsTheBallAndMissesOutsideASecond()
	{
		// For speed 90 the reach time is expected to be 17/25 = 0.68 s. A swing 0.2 s early gives
		// a yaw of -4, and one 1.5 s late gives 180.
		float fReach = BaseballPhysics.GetReachTimeFromBallSpeed(90);
		Assert.Equal(17 / 25f, fReach, 4);
		Assert.Equal(-4, BaseballPhysics.GetYawAngleFromTiming(fReach - 0.2f, 90), 3);
		Assert.Equal(180, BaseballPhysics.GetYawAngleFromTiming(fReach + 1.5f, 90));
	}

	[Fact]
	public void ThePowerFallsWithTheDistanceAndIsZeroOutsideTheWindow()
	{
		Game.Start();
		GMain.GetInstance().m_CharInfoInstance.Init(5, 0, 0);
		Vector3 hit = new Vector3(0, 0, 1);
		// With the hit point at z 1, distances 0, 3 and 5.9 expect power 1, 0.5 and 0.1, and
		// distance 6.5 gives exactly 0. These values hold for the Init arguments set just above.
		Assert.Equal(1, BaseballPhysics.GetBallPower(hit, new Vector3(0, 0, 1)), 4);
		Assert.Equal(0.5f, BaseballPhysics.GetBallPower(hit, new Vector3(0, 0, 4)), 4);
		Assert.Equal(0.1f, BaseballPhysics.GetBallPower(hit, new Vector3(0, 0, 6.9f)), 4);
		Assert.Equal(0, BaseballPhysics.GetBallPower(hit, new Vector3(0, 0, 7.5f)));
	}

	[Fact]
	public void AScoreBoardShowsThePointsTheCountAndTheIconItIsAsked()
	{
		Game.Start();
		GameObject board = new GameObject("ScoreBoard4");
		GameObject text = new GameObject("Text");
		// The board gets a child named Text with a Renderer, and the asserts read its enabled flag
		// after Display, Disappear and Appear.
		text.AddComponent<Renderer>();
		text.transform.parent = board.transform;
		DisplayHitPoint disp = board.AddComponent<DisplayHitPoint>();

		disp.Display(320, 0);
		Assert.True(disp.m_bShow && text.renderer.enabled);
		Assert.Equal(320, disp.m_iPoint);
		// A count of 0 leaves the count hidden, while the 3 below shows it.
		Assert.False(disp.m_bShowCount);

		disp.Display(50, 3);
		disp.AppearIcon(DisplayHitPoint.ICON_TYPE.HR_HIT_POLE);
		Assert.True(disp.m_bShowCount);
		Assert.Equal(3, disp.m_iCount);
		Assert.True(disp.m_bShowIcon);
		Assert.Equal(DisplayHitPoint.ICON_TYPE.HR_HIT_POLE, disp.m_Icon);

		disp.Disappear();
		Assert.False(disp.m_bShow || text.renderer.enabled || disp.m_bShowCount || disp.m_bShowIcon);
		disp.Appear();
		Assert.True(text.renderer.enabled);
	}

	[Fact]
	public void TheBatSendsTheBallOffItsFaceWhicheverWayTheBallIsTurned()
	{
		Game.Start();
		HorizontalityBatCS bat = new GameObject("Bat").AddComponent<HorizontalityBatCS>();
		GameObject ball = new GameObject("Ball");
		ball.AddComponent<Rigidbody>();
		// The ball is turned 90 degrees about y, yet the expected velocity is still along z: an
		// approach of -10 on z leaves at +100.
		ball.transform.rotation = Quaternion.Euler(0, 90, 0);
		Collision coll = new Collision() { relativeVelocity = new Vector3(0, 0, -10), contacts = new ContactPoint[1], collider = ball.AddComponent<Collider>() };
		// OnCollisionEnter is private, so it is invoked through reflection with the hand-built
		// Collision.
		typeof(HorizontalityBatCS).GetMethod("OnCollisionEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bat, new object[] { coll });
		Assert.Equal(new Vector3(0, 0, 100), ball.rigidbody.velocity);
		// An object named ContactObj must exist after the hit, because a null from Find would
		// throw here, and it must carry no collider.
		Assert.Null(GameObject.Find("ContactObj").collider);
	}

	[Fact]
	public void TheHitEffectShownTakesTheAskedSize()
	{
		Game.Start();
		HREffectMain effect = new GameObject("Effect").AddComponent<HREffectMain>();
		effect.m_HomeRunEffect = new GameObject("HomeRun");
		effect.m_HitEffect = new GameObject("Hit");
		effect.m_HitEffect.AddComponent<Animation>();
		effect.m_HitEffect.AddComponent<HitEffectScript>();
		// One frame passes so the new components have run before the calls.
		Game.Run("wait 0.1");
		effect.HitEffectSize(3);
		effect.HitEffectStart(Vector3.zero);
		// The clone takes 3 on x and y, while z stays 0.
		Assert.Equal(new Vector3(3, 3, 0), GameObject.Find("Hit(Clone)").transform.localScale);
	}

	[Fact]
	public void SettingsLeftByCancelOrByThePauseButtonLeaveTheVolumeAsItWas()
	{
		Game.Start();
		// With the main menu UI switched off, the clicks below reach only the GamePlayUI added to
		// the camera.
		Camera.main.GetComponent<MainMenuUI>().enabled = false;
		new GameObject("Ball01");
		Camera.main.gameObject.AddComponent<GamePlayUI>();
		GMain main = GMain.GetInstance();
		Game.Run("wait 0.1", "click 920 600", "click 480 320", "click 480 250");
		// These three clicks move the effects volume to 5/17. The click at 600 390 then leaves
		// settings by cancel, and the volume goes back to 1.
		Assert.Equal(5 / 17f, main.m_fFXSoundVOl);
		Game.Run("click 600 390");
		Assert.Equal(1f, main.m_fFXSoundVOl);

		// Here 920 600 is pressed a second time with the settings open, so the later click at 480
		// 250 no longer changes the volume.
		Game.Run("click 920 600", "click 480 320", "click 920 600", "click 480 250");
		Assert.Equal(1f, main.m_fFXSoundVOl);
	}

	[Fact]
	public void ALineRunsBetweenTheTwoPointsItIsGiven()
	{
		Game.Start();
		LineDrawer line = new GameObject("Line").AddComponent<LineDrawer>();
		line.DrawRenderLine(new Vector3(1, 2, 3), new Vector3(4, 5, 6));
		Game.Run("wait 0.1");
		// The LineRenderer positions are read after a frame, in the order the points were passed.
		Assert.Equal(new Vector3[] { new Vector3(1, 2, 3), new Vector3(4, 5, 6) }, line.GetComponent<LineRenderer>().positions);
	}
}
