using UnityEngine;
using Xunit;

public class ScreensTest : GameTest
{
	[Fact]
	public void StatisticsShowLifetimeTotalsAndBestRun()
	{
		Prefs("userMaxCoin", 100);
		Prefs("userMaxCoinPerRun", 30);
		Run();
		Control.CurCoin = 20;
		Until(() => Shown("RevivePanel"));
		Host.Tap("RevivePanel", "ClickSkip");
		Until(() => Shown("FailPanel"));
		Host.Tap("FailPanel", "MainMenu");
		Host.Tap("buttoncontrol", "ShowStat");
		Assert.Equal("Total Coin : 120", Line("StatPanel", "Total Coin"));
		Assert.Equal("Max Coin : 30", Line("StatPanel", "Max Coin"));
		Assert.Equal("Play Times : 1", Line("StatPanel", "Play Times"));
	}
}
