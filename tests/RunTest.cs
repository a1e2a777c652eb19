/*
 * Tests of a run started from Play. They check the road, camera, chaser and music at the start,
 * and what swipes and tilt do once the runner has control. They also cover coin pickups, the
 * power-ups, and the skills the HUD offers.
 */
using UnityEngine;
using Xunit;

public class RunTest : GameTest
{
	static int Junctions()
	{
		return Engine.objects.FindAll(go => go.active && go.name.EndsWith("_turn")).Count;
	}

	[Fact]
	public void PlayStartsARunOnTheRoadLaidAhead()
	{
		Prefs("teach_complete", 1);
		Start();
		Transform cam = Camera.mainCamera.transform;
		Host.Tap("buttoncontrol", "TapBegin");
		Host.Wait(0.5f);
		Assert.True(player.self.backgroundAudio.isPlaying);
		// At the start the camera stands to the side with x above 4; by z 40 it is centred and
		// behind the runner.
		Assert.True(cam.position.x > 4);
		Assert.True(Shown("Monster"));
		Assert.True(Vector3.Distance(Obj("Chaser").transform.position, player.self.transform.position) < 3);
		Assert.Equal(1, Junctions());

		Until(() => Z > 40);
		Assert.InRange(cam.position.x, -0.5f, 0.5f);
		Assert.True(cam.position.z < Z);
		Assert.True(int.Parse(Text("RunPanel/Head/Score")) > 0);

		// The distance is set to 250 so that 260 comes within this run; the speed at 260 must be
		// 7.
		Control.CurDistance = 250;
		Until(() => Z > 70);
		Host.Swipe("left");
		Until(() => Control.CurDistance == 260);
		Assert.Equal(7f, player.self.GetSpeed());
		Until(() => Junctions() == 2);
	}

	[Fact]
	public void SwipesAndTiltControlTheRunnerOnlyAfterBeginControl()
	{
		Prefs("teach_complete", 1);
		Start();
		Host.Tap("buttoncontrol", "TapBegin");
		Host.Swipe("up");
		Host.Wait(0.2f);
		// Before z 11 the swipe up is ignored, and the runner stays at y 0.
		Assert.Equal(0f, player.self.transform.position.y);

		Until(() => Z > 11);
		Host.Swipe("up");
		Until(() => player.self.transform.position.y > 1, 0.5f);
		Until(() => player.self.transform.position.y == 0);
		Host.Swipe("down");
		Assert.True(player.self.animationPlayer.ani.IsPlaying("slide"));

		Host.Swipe("right");
		Host.Wait(1);
		// A right swipe puts the runner near x 2. A tilt of -0.2 held for Host.Wait(1) brings it
		// back near 0.
		Assert.InRange(player.self.transform.position.x, 1.5f, 2.5f);
		Host.Tilt(-0.2f);
		Host.Wait(1);
		Host.Tilt(0);
		Assert.InRange(player.self.transform.position.x, -0.5f, 0.5f);

		Until(() => Z > 70);
		Host.Swipe("left");
		Host.Wait(0.5f);
		// A left swipe at the junction past z 70 turns the runner to 270 degrees.
		Assert.Equal(270f, player.self.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void CoinsAreCollectedAndDoubledByADoubleCoinsCharge()
	{
		Prefs("20002count", 1);
		Run();
		Lay("scene1_road", Z + 2).GetComponent<RoadUtil>().ShowCoin(true);
		Host.Wait(1.5f);
		// With one double-coins charge, which gets spent down to 0, the piece's coins count as 8.
		Assert.Equal(8, Control.CurCoin);
		Assert.Equal("8", Text("RunPanel/Head/Coins"));
		Assert.Equal(0, PersistValues.item20002.Count);
	}

	[Fact]
	public void MagnetBringsCoinsFromTheSide()
	{
		Run();
		GameObject road = Lay("scene1_road", Z + 2);
		ObjectUtil util = road.GetComponent<ObjectUtil>();
		util.magnetSkill.SetActiveRecursively(true);
		util.ShowCoins(true);
		foreach (GameObject coin in util.coins)
			coin.transform.position += new Vector3(3, 0, 6);
		Host.Wait(1.5f);
		Assert.True(Control.Getskill2());
		Assert.Equal(4, Control.CurCoin);
	}

	[Fact]
	public void CoinsPowerUpAddsTwoHundred()
	{
		Run();
		Lay("scene1_road", Z + 2).GetComponent<ObjectUtil>().coinSkill.SetActiveRecursively(true);
		Host.Wait(1);
		Assert.Equal(200, Control.CurCoin);
	}

	[Fact]
	public void SpeedBoostRunsFastAndTurnsByItself()
	{
		Run();
		Lay("scene1_road", Z + 2).GetComponent<ObjectUtil>().accelerationSkill.SetActiveRecursively(true);
		Host.Wait(1);
		Assert.Equal(20f, player.self.GetSpeed());
		Assert.True(Control.getskill4());
		GameObject second = Lay("scene1_road", Z + 2).GetComponent<ObjectUtil>().accelerationSkill;
		second.SetActiveRecursively(true);
		Host.Wait(0.5f);
		// A second boost piece is hidden within 0.5 s. The boost then turns the runner on its own
		// and ends at speed 5.5 within 12 s.
		Assert.False(second.active);
		Until(() => player.self.transform.eulerAngles.y > 260, 3);
		Until(() => player.self.GetSpeed() == 5.5f, 12);
		Assert.False(Control.getskill4());
	}

	[Fact]
	public void TheHudOffersOwnedSkillsForTenSeconds()
	{
		Prefs("20004count", 1);
		Prefs("20001count", 3);
		Run();
		Assert.True(Shown("RunPanel/Skills/Invincible"));
		Assert.False(Shown("RunPanel/Skills/Boost"));
		// The invincibility offer still shows after 9.5 s and is gone 0.6 s later.
		Host.Wait(9.5f);
		Assert.True(Shown("RunPanel/Skills/Invincible"));
		Host.Wait(0.6f);
		Assert.False(Shown("RunPanel/Skills/Invincible"));
	}

	[Fact]
	public void UsingAnOfferedSkillSpendsItAndHidesTheOffer()
	{
		Prefs("20004count", 1);
		Run();
		Host.Tap("RunPanel", "ActiveInvincible");
		Assert.True(Control.getskill3());
		// Using the skill takes the 20004 count from 1 to 0 and completes mission10034.
		Assert.Equal(0, PersistValues.item20004.Count);
		Assert.Equal(1, PersistValues.mission10034.Complete);
		Assert.False(Shown("RunPanel/Skills/Invincible"));
	}
}
