/*
 * Drives the menu screens through the GameTest host: each test seeds stored preferences or starts
 * the game, taps handlers by panel name, then checks which objects are shown, label text and
 * stored values. The free-coins tests also start local GameServer instances, read back the request
 * paths they received, and stop them at the end.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScreensTest : GameTest
{
	[Fact]
	public void StatisticsShowLifetimeTotalsAndBestRun()
	{
		// Lifetime coins start at 100 and the best run at 30. This run earns 20, so the expected
		// lines are 100 + 20 = 120 total, a best of 30 (20 is lower) and one play.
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

	[Fact]
	public void MissionsShowTextProgressAndCompletion()
	{
		Start();
		PersistValues.mission10001.Complete = 1;
		// The slider is expected at 0.5 with 4 steps, which is 2 completed steps out of 4.
		PersistValues.mission10029.CurrentProgress = 2;
		Host.Tap("buttoncontrol", "ShowMission");
		Assert.Equal("Ran 260 meters", Text("MissionPanel/mission10001/Text"));
		Assert.True(Shown("MissionPanel/mission10001/Complete"));
		Assert.False(Shown("MissionPanel/mission10001/Progress"));
		Assert.False(Shown("MissionPanel/mission10002/Complete"));
		UISlider slider = Obj("MissionPanel/mission10029/Progress").GetComponent<UISlider>();
		Assert.Equal(0.5f, slider.sliderValue);
		Assert.Equal(4, slider.numberOfSteps);
		Host.Tap("MissionPanel", "MainMenu");
		Assert.True(Shown("MainPanel/Play"));
	}

	[Fact]
	public void EachVideoWatchedCredits2000Gold()
	{
		Start();
		Host.Tap("buttoncontrol", "ShowFreePanel");
		Host.Tap("FreePanel", "MoreGame");
		Host.Tap("FreePanel", "MoreGame");
		// Two taps on the video entry are expected to leave 4000 gold, which is 2 × 2000.
		Assert.Equal(4000, PersistValues.getGold());
	}

	[Fact]
	public void FreeCoinsShowsTheAdWhileOpenAndTheOffersByTheServerFlag()
	{
		Start();
		// Waits until the store component has its offer client before the panel is opened.
		UntilAnswered(() => store.tapjoy != null);
		Host.Tap("buttoncontrol", "ShowFreePanel");
		Assert.Contains("AdMobAndroid.createBanner phone320x50 topCenter", Engine.log);
		Assert.True(Shown("FreePanel/MoreCoins"));
		Assert.True(Shown("FreePanel/Register"));
		Host.Tap("FreePanel", "MoreCoin");
		Assert.Contains("TapjoyAndroid.showOffers", Engine.log);
		Host.Tap("FreePanel", "MoreGame");
		Host.Tap("FreePanel", "Return");
		Assert.Contains("AdMobAndroid.destroyBanner", Engine.log);
		Assert.False(Shown("FreePanel"));

		// A temporary config is written for a second server. Started against it, the game is
		// expected to hide both the offer entry and the register entry. The file is deleted after
		// that server stops.
		string config = Path.GetTempFileName();
		File.WriteAllText(config, "1,0,1,1,http://127.0.0.1/");
		GameServer noOffers = new GameServer(0, config);
		Prefs("UserName", 1);
		Start(noOffers.url);
		UntilAnswered(() => store.tapjoy != null);
		Host.Tap("buttoncontrol", "ShowFreePanel");
		Assert.False(Shown("FreePanel/MoreCoins"));
		Assert.False(Shown("FreePanel/Register"));
		noOffers.Stop();
		File.Delete(config);
	}

	[Fact]
	public void RegisterAsksNameAndEmailAndSendsThemOnce()
	{
		GameServer own = new GameServer(0, Path.Combine(System.AppContext.BaseDirectory, "server-config.txt"));
		Start(own.url);
		Host.Tap("buttoncontrol", "ShowFreePanel");
		Host.Tap("FreePanel", "Register");
		Host.Type("Ann");
		Host.Type("ann@example.org");
		UntilAnswered(() => PersistValues.isUserDataSubmit());
		Assert.False(Shown("FreePanel/Register"));
		Host.Tap("FreePanel", "Return");
		Host.Tap("buttoncontrol", "ShowFreePanel");
		Assert.False(Shown("FreePanel/Register"));
		// Calling the handler directly after submission must not open the keyboard. Half a second
		// later the server has seen exactly one user_data request, and it carries the typed name
		// and email.
		Obj("FreePanel").SendMessage("Register");
		Assert.Null(TouchScreenKeyboard.current);
		Host.Wait(0.5f);
		Assert.Single(own.received, r => r.StartsWith("/user_data.php"));
		Assert.Contains(own.received, r => r.EndsWith("name=Ann&email=ann@example.org"));
		own.Stop();
	}
}
