/*
 * Plays the first run through the tutorial road and its lessons, then checks that the next start
 * uses the normal road.
 */
using UnityEngine;
using Xunit;

public class TutorialTest : GameTest
{
	[Fact]
	public void TheFirstRunGoesThroughTheLessonsAndDeathsThereReviveDirectly()
	{
		Start();
		Host.Tap("buttoncontrol", "TapBegin");
		Assert.True(Shown("TeachPanel"));
		Assert.False(Shown("NormalRoad"));
		Until(() => Z > 11);
		// A bird obstacle is laid two units ahead of the player. Getting past its position plus
		// 13, plus a further 2, without the revive panel appearing shows that dying there revives
		// directly.
		float bird = Lay("scene1_bird", Z + 2).transform.position.z + 13;
		Until(() => Shown("TeachPanel/Lesson00"));
		Until(() => Z > bird + 2, 8);
		Assert.False(Shown("RevivePanel"));
		Until(() => Shown("TeachPanel/Lesson03"));
		Until(() => Shown("TeachPanel/Lesson07"));
		Assert.Equal(1, PersistValues.TeachComplete);
		Assert.Equal(5.5f, player.self.GetSpeed());

		Start();
		Host.Tap("buttoncontrol", "TapBegin");
		Assert.False(Shown("TeachRoad"));
		Assert.True(Shown("NormalRoad"));
	}
}
