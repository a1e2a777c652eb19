/*
 * Tests what each hazard does to the runner. LayHazard lays a hazard piece just ahead, and then
 * either the revive panel must appear within a few seconds, or Passed must hold. Passed means the
 * runner covered more than 20 units during Host.Wait(2.5f) with no revive panel.
 */
using UnityEngine;
using Xunit;

public class HazardTest : GameTest
{
	// Returns where the hazard stands: 13 after the piece's start.
	static float LayHazard(string kind)
	{
		// Lay puts the piece at Z + 2, so with the runner at z 20 the hazard stands at 35.
		return Lay("scene1_" + kind, Z + 2).transform.position.z + 13;
	}

	static bool Passed()
	{
		float z = Z;
		Host.Wait(2.5f);
		return !Shown("RevivePanel") && Z > z + 20;
	}

	[Theory]
	[InlineData("bird")]
	[InlineData("fire")]
	[InlineData("pig")]
	[InlineData("fall")]
	public void HazardsKill(string kind)
	{
		Run();
		LayHazard(kind);
		Until(() => Shown("RevivePanel"), 3);
		Assert.False(Shown("RunPanel"));
	}

	[Fact]
	public void SlidingPassesThePig()
	{
		Run();
		float pig = LayHazard("pig");
		// Swipes down once the runner is within 4 units of the pig.
		Until(() => Z > pig - 4);
		Host.Swipe("down");
		Assert.True(Passed());
	}

	[Fact]
	public void AStoneTripsTheRunnerAndASecondWithinTwentySecondsGetsHimCaught()
	{
		Run();
		// Pausing for 21 s first puts this stone more than twenty seconds after the start. The
		// next test lays its stone right away instead.
		Host.Tap("buttoncontrol", "TapPause");
		Host.Wait(21);
		Host.Tap("PausePanel", "ResumeGame");
		LayHazard("stone");
		Until(() => player.self.animationPlayer.IsPlayingFall(), 2);
		Assert.True(Shown("Monster"));
		Assert.True(Passed());
		Assert.True(Vector3.Distance(Obj("Chaser").transform.position, player.self.transform.position) < 3);

		LayHazard("stone");
		Until(() => Shown("RevivePanel"), 4);
	}

	[Fact]
	public void AStoneRightAfterTheStartGetsTheRunnerCaught()
	{
		Run();
		LayHazard("stone");
		Until(() => Shown("RevivePanel"), 4);
	}

	[Theory]
	[InlineData("bird")]
	[InlineData("stone")]
	[InlineData("pig")]
	[InlineData("fall")]
	public void InvincibilityProtects(string kind)
	{
		Run();
		player.self.ActiveInvincible();
		LayHazard(kind);
		Assert.True(Passed());
	}

	[Fact]
	public void InvincibilityDoesNotProtectFromFire()
	{
		Run();
		player.self.ActiveInvincible();
		LayHazard("fire");
		Until(() => Shown("RevivePanel"), 3);
	}

	[Theory]
	[InlineData("bird")]
	[InlineData("pig")]
	[InlineData("fall")]
	public void SpeedBoostProtects(string kind)
	{
		Run();
		player.self.ActiveAcceleration();
		LayHazard(kind);
		Assert.True(Passed());
	}
}
