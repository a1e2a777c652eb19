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
}
