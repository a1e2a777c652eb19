using UnityEngine;
using Xunit;

public class MissionTest : GameTest
{
	void RunEndingAt(int distance)
	{
		Control.CurDistance = distance;
		Until(() => Shown("RevivePanel"));
		Host.Tap("RevivePanel", "ClickSkip");
		Until(() => Shown("FailPanel"));
		Host.Wait(0.5f);
	}

	[Fact]
	public void EachCompletedMissionRaisesTheMultiplierOnceAndTheScoreIsMultiplied()
	{
		Run();
		RunEndingAt(300);
		Assert.Equal(1, PersistValues.mission10001.Complete);
		Assert.Equal(2, PersistValues.ScoreMultiplier);

		Host.Tap("FailPanel", "RunAgain");
		Until(() => Z > 11);
		RunEndingAt(300);
		Assert.Equal(2, PersistValues.ScoreMultiplier);
		Assert.Equal(2 * int.Parse(Text("FailPanel/Score")), Control.CurScore);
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
		Assert.Equal(3000, PersistValues.getGold());
		Assert.Equal(1, PersistValues.mission10031.Complete);
		Assert.Equal(0, PersistValues.mission10032.Complete);
	}
}
