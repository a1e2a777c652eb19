/*
 * Tests how a run ends. Each test starts through GameTest's Run, then ends the run by laying a
 * bird piece ahead or by moving the runner below the road. Host.Tap then drives the revive, box
 * and fail panels, and the asserts read which panels show, their labels, and the saved gold,
 * diamonds, lives, missions and play count. Prefs set before Run are in the file the game starts
 * from, and Until fails once its time limit passes.
 */
using UnityEngine;
using Xunit;

public class DeathTest : GameTest
{
	// Runs straight on at the first junction and drops off its edge.
	void DieAtJunction()
	{
		Until(() => Shown("RevivePanel"));
	}

	[Fact]
	public void SkippingTheReviveShowsTheRunAndCreditsItOnce()
	{
		Run();
		// Set before the death so that the fail panel and the gold total can be checked against
		// 30.
		Control.CurCoin = 30;
		DieAtJunction();
		Assert.False(Shown("RunPanel"));
		Assert.Contains(Engine.objects, go => go.name == "dead_man" && go.active);
		Host.Tap("RevivePanel", "ClickSkip");
		Until(() => Shown("FailPanel"));
		Host.Wait(0.5f);
		Assert.Equal("30", Text("FailPanel/Coins"));
		Assert.Equal("0", Text("FailPanel/Distance"));
		Assert.Equal(Control.CurScore + "", Text("FailPanel/Score"));
		// The prefs file starts empty, so 30 gold and a play count of 1 show the run was credited
		// once, not a second time when the fail panel opened.
		Assert.Equal(30, PersistValues.getGold());
		Assert.Equal(1, UserStat.GameTime);
	}

	[Fact]
	public void FallingOffCreditsTheRunOnce()
	{
		Run();
		Control.CurCoin = 25;
		player.self.transform.position = new Vector3(0, -13, Z);
		Until(() => Shown("FailPanel"));
		Host.Wait(0.5f);
		Assert.Equal(25, PersistValues.getGold());
		Assert.Equal(1, UserStat.GameTime);
	}

	[Fact]
	public void ASpareLifeRevivesAtOnceWithAGracePeriod()
	{
		Prefs("20001count", 1);
		Run();
		Lay("scene1_bird", Z + 2);
		// The single life from the 20001count pref is used up within 3 s, and the run panel stays
		// up instead of the revive panel.
		Until(() => PersistValues.LifeNum == 0, 3);
		Assert.True(Shown("RunPanel"));
		Assert.False(Shown("RunPanel/Lives"));
		Assert.Equal(1, PersistValues.mission10033.Complete);
		Host.Wait(4);
		Lay("scene1_bird", Z + 2);
		// A second bird, laid after Host.Wait(4), must not stop the runner: it covers more than 15
		// units in Host.Wait(2) and no revive panel appears.
		float z = Z;
		Host.Wait(2);
		Assert.True(Z > z + 15);
		Assert.False(Shown("RevivePanel"));
	}

	void DieWithoutLife()
	{
		Run();
		Lay("scene1_bird", Z + 2);
		Until(() => Shown("RevivePanel/TapHint"), 10);
	}

	[Fact]
	public void TheWinningCardRevives()
	{
		DieWithoutLife();
		Host.Tap("RevivePanel", "ClickCard2");
		Until(() => !Shown("RevivePanel"), 3);
		Assert.True(Shown("RunPanel"));
		Assert.False(Engine.objects.Exists(go => go.name == "dead_man" && go.active));
		float z = Z;
		Host.Wait(5);
		Assert.True(Z > z + 20);
	}

	[Fact]
	public void AWrongCardEndsTheRun()
	{
		DieWithoutLife();
		Host.Tap("RevivePanel", "ClickCard3");
		Until(() => Shown("FailPanel"), 3);
		Assert.False(Shown("RevivePanel"));
	}

	[Fact]
	public void GoldRemovesALosingCardAndGemsContinue()
	{
		Prefs("item_gold", 150);
		Prefs("item_diamond", 5);
		DieWithoutLife();
		Host.Tap("RevivePanel", "ClickRemoveCard");
		// The first removal costs 200 gold, which is 50 more than the 150 owned. After adding 300,
		// 450 - 200 leaves 250.
		Assert.Equal("50", Text("Dialogs/NoMoney/Shortfall"));
		PersistValues.addGold(300);
		Host.Tap("RevivePanel", "ClickRemoveCard");
		Assert.Equal(250, PersistValues.getGold());
		Assert.True(Shown("RevivePanel/Card2"));
		Assert.NotEqual(Shown("RevivePanel/Card1"), Shown("RevivePanel/Card3"));
		// A second removal is refused: the tap throws and no gold is spent.
		Assert.Throws<System.ArgumentException>(() => Host.Tap("RevivePanel", "ClickRemoveCard"));
		Assert.Equal(250, PersistValues.getGold());
		Host.Tap("RevivePanel", "ClickContinue");
		Assert.Equal(0, PersistValues.getDiamond());
		Assert.False(Shown("RevivePanel"));
		Assert.True(Shown("RunPanel"));
	}

	[Fact]
	public void ATreasureBoxPickedUpOpensBeforeTheResults()
	{
		Run();
		Lay("scene1_bird", Z + 2).GetComponent<RoadUtil>().ShowTreasureBox(true);
		Until(() => Shown("RevivePanel/TapHint"), 10);
		Assert.True(Control.GetTreasureBox);
		Host.Tap("RevivePanel", "ClickSkip");
		Host.Wait(0.5f);
		// The box panel comes before the fail panel, which follows within 6 s with the box hidden.
		Assert.True(Shown("BoxPanel"));
		Assert.False(Shown("FailPanel"));
		Until(() => Shown("FailPanel"), 6);
		Assert.False(Shown("BoxPanel"));
		Host.Tap("FailPanel", "ShowStore");
		Assert.True(Shown("StorePanel/Common/Gold"));
	}
}
