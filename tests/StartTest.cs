/*
 * Checks what a start leaves behind. The first start stores default item, mission and achievement
 * values and shows the menu while the object pool loads. A start against a local server fetches
 * its config and submits run and user data, and a repeated start does not resend them. Purchases
 * and gold survive a restart without the defaults overwriting prices.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTest : GameTest
{
	[Fact]
	public void FirstStartStoresDefaultsAndShowsTheMenu()
	{
		Start();
		Assert.Equal(1500f, PersistValues.item20001.Price);
		Assert.Equal("Double Coins", PersistValues.item20002.Description);
		Assert.Equal(MoneyTypeEnum.fragment_20031, PersistValues.item20016.MoneyType);
		Assert.Equal(1, PersistValues.item20014.Unlocked);
		Assert.Equal("Ran 260 meters", PersistValues.mission10001.Description);
		Assert.Equal(4, PersistValues.mission10029.Progress);
		Assert.True(PlayerPrefs.HasKey("achivement_novicerunner"));
		Assert.Equal(1, PersistValues.ScoreMultiplier);
		Assert.True(Shown("MainPanel/Play"));
		Assert.True(player.self.menuAudio.isPlaying);
		Assert.True(Shown("MainPanel/Loading"));
		// The loading indicator is expected to go away only once the pool is ready and a further
		// 0.1 seconds have passed.
		Until(() => ObjectPool.self.IsReady);
		Host.Wait(0.1f);
		Assert.False(Shown("MainPanel/Loading"));
	}

	[Fact]
	public void ConfigIsFetchedAndDataSubmittedOnce()
	{
		Prefs("sesstionTime", 1);
		PlayerPrefs.SetString("UserName", "ann");
		PlayerPrefs.SetString("Email", "ann@example.com");
		GameServer own = new GameServer(0, Path.Combine(AppContext.BaseDirectory, "server-config.txt"));
		Start(own.url);
		UntilAnswered(() => store.tapjoy != null && PersistValues.isRunDataSubmitToday() && PersistValues.isUserDataSubmit());
		Assert.Equal("1", WebManager.self.Tapjoy);
		Assert.Contains(own.received, r => r.StartsWith("/run_data.php") && r.Contains("TotalSession=0"));
		Assert.Contains(own.received, r => r.StartsWith("/user_data.php") && r.Contains("name=ann"));

		// The same server is used again, and its count stays at the two requests from the first
		// start. So neither the run data nor the user data is submitted a second time.
		Start(own.url);
		UntilAnswered(() => store.tapjoy != null);
		Host.Wait(0.5f);
		Assert.Equal(2, own.received.Count);
		own.Stop();
	}

	[Fact]
	public void SecondStartKeepsProgressAndDefaults()
	{
		Prefs("item_gold", 2000);
		Start();
		Host.Tap("MainPanel", "ShowStore");
		Host.Tap("Powerups", "buy20002");
		Start();
		Assert.Equal(1, PersistValues.item20002.Count);
		// One item bought at 1500 from 2000 leaves 500 gold, and both values are read after the
		// second start.
		Assert.Equal(500, PersistValues.getGold());
		Assert.Equal(1500f, PersistValues.item20002.Price);
		Host.Tap("MainPanel", "ShowStore");
		Assert.Equal("1", Text("Powerups/Item20002/Count"));
	}
}
