/*
 * Tests that completed missions save their completion and raise the score multiplier. Runs are
 * ended at a chosen distance by going through the revive and fail panels.
 */
using UnityEngine;
using Xunit;

public class MissionTest : GameTest
{
	void RunEndingAt(int distance)
	{
		// Set just before the death, so a distance of 300 here completes mission10001.
		Control.CurDistance = distance;
		Until(() => Shown("RevivePanel"));
		Host.Tap("RevivePanel", "ClickSkip");
		Until(() => Shown("FailPanel"));
		Host.Wait(0.5f);
	}

	// The score gained in the next 3 s of running.
	static int Gained()
	{
		int score = Control.CurScore;
		Host.Wait(3);
		return Control.CurScore - score;
	}

	[Fact]
	public void EachCompletedMissionRaisesTheMultiplierOnceAndTheScoreIsMultipliedOnce()
	{
		Run();
		int gained = Gained();
		RunEndingAt(300);
		Assert.Equal(1, PersistValues.mission10001.Complete);
		Assert.Equal(2, PersistValues.ScoreMultiplier);
		int total = UserStat.TotalScore;

		Host.Tap("FailPanel", "RunAgain");
		Until(() => Z > 11);
		// With the multiplier at 2, the score gained in 3 s should be about double the first
		// run's: between 1.5 and 2.5 times.
		Assert.InRange(Gained(), 1.5 * gained, 2.5 * gained);
		RunEndingAt(300);
		Assert.Equal(2, PersistValues.ScoreMultiplier);
		Assert.Equal(total + int.Parse(Text("FailPanel/Score")), UserStat.TotalScore);
	}

	[Fact]
	public void BuyingThreeCharactersWithGoldCompletesTheUnlockMission()
	{
		Prefs("item_gold", 70000);
		Start();
		Host.Tap("MainPanel", "ShowStore");
		Host.Tap("StorePanel", "CharacterPage");
		foreach (int steps in new[] { 1, 3, 1 })
		{
			for (int i = 0; i < steps; i++)
				Host.Tap("StorePanel", "rightCharacter");
			Host.Tap("CharacterPage", "BuyRole");
		}
		// Going from 70000 to 3000 gold means the three characters cost 67000 together.
		Assert.Equal(3000, PersistValues.getGold());
		Assert.Equal(1, PersistValues.mission10031.Complete);
		Assert.Equal(0, PersistValues.mission10032.Complete);
	}
}
