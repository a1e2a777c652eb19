/*
 * Exercises the store pages. Each test opens the store through OpenStore and then taps the page
 * handlers. The checks cover gold and gem deductions, rising prices, the shortfall dialog, upgrade
 * levels, mission completion, character purchase and exchange, and the bank page's waiting state
 * around the billing result.
 */
using UnityEngine;
using Xunit;

public class StoreTest : GameTest
{
	/// <summary>
	/// Seeds gold and gems as stored preferences before starting, so the store opens with exactly
	/// these balances.
	/// </summary>
	void OpenStore(int gold, int gems)
	{
		Prefs("item_gold", gold);
		Prefs("item_diamond", gems);
		Start();
		Host.Tap("MainPanel", "ShowStore");
	}

	[Fact]
	public void PowerUpsAreBoughtWithGoldAndLivesCostMoreEachTime()
	{
		OpenStore(5000, 0);
		Host.Tap("Powerups", "buy20001");
		// The first life costs 1500, so 5000 − 1500 = 3500. The next one is priced at 3000, which
		// leaves 500 after the second buy.
		Assert.Equal(3500, PersistValues.getGold());
		Assert.Equal("1", Text("Powerups/Item20001/Count"));
		Assert.Equal("3,000", Text("Powerups/Item20001/Price"));
		Assert.Equal("3500", Text("StorePanel/Common/Gold"));
		Host.Tap("Powerups", "buy20001");
		Assert.Equal(2, PersistValues.LifeNum);
		Assert.Equal(500, PersistValues.getGold());

		Host.Tap("Powerups", "buy20001");
		// With 500 gold, a shortfall of 4000 means the third life is expected to cost 4500. Item
		// 20005's shortfall of 4500 implies a price of 5000. Neither purchase changes the counts.
		Assert.Equal("4000", Text("Dialogs/NoMoney/Shortfall"));
		Assert.True(Shown("Dialogs/NoMoney/Need0"));
		Assert.False(Shown("Dialogs/NoMoney/Need1"));
		Host.Tap("Powerups", "buy20005");
		Assert.Equal("4500", Text("Dialogs/NoMoney/Shortfall"));
		Assert.Equal(2, PersistValues.LifeNum);
		Assert.Equal(0, PersistValues.item20005.Count);
		Host.Tap("Dialogs", "OpenShop");
		Assert.True(Shown("StorePanel/BankPage"));
	}

	[Fact]
	public void AMysteryBoxGivesOneReward()
	{
		OpenStore(1000, 0);
		Host.Tap("Powerups", "OpenBox");
		Assert.True(Shown("BoxPanel"));
		// Opening the box takes all 1000 gold at once. After the box panel closes, exactly one of
		// the following holds: a fragment was gained, a character was unlocked, or gold was
		// awarded.
		Assert.Equal(0, PersistValues.getGold());
		Until(() => !Shown("BoxPanel"), 6);
		int fragments = PersistValues.item20031.Count + PersistValues.item20032.Count;
		int unlocked = PersistValues.item20016.Unlocked + PersistValues.item20017.Unlocked;
		Assert.Contains(PersistValues.getGold(), new[] { 0, 100, 500, 1000, 1500, 2000, 2500 });
		Assert.Equal(1, fragments + unlocked + (PersistValues.getGold() > 0 ? 1 : 0));
	}

	[Fact]
	public void UpgradesCostGoldThenGemsUpToLevelFive()
	{
		OpenStore(30000, 30);
		Host.Tap("Upgrades", "upgrade20010");
		Assert.Equal(1, PersistValues.item20010.Level);
		Assert.Equal(29200, PersistValues.getGold());
		Assert.Equal(1, PersistValues.mission10027.Complete);
		Assert.Equal("1,600", Text("Upgrades/Upgrade20010/Price"));
		for (int i = 0; i < 4; i++)
			Host.Tap("Upgrades", "upgrade20010");
		Assert.Equal(5, PersistValues.item20010.Level);
		// Gold levels cost 800, 1600, 4800 and 14400, which leaves 30000 − 21600 = 8400. The fifth
		// level is paid in gems, taking 30 down to 5.
		Assert.Equal(30000 - 800 - 1600 - 4800 - 14400, PersistValues.getGold());
		Assert.Equal(5, PersistValues.getDiamond());
		Assert.Equal(1, PersistValues.mission10028.Complete);
		Assert.Equal(1, PersistValues.mission10029.CurrentProgress);
		Assert.Equal("complete", Obj("Upgrades/Upgrade20010/Buy").GetComponent<UISprite>().spriteName);
		// At level five the handler no longer exists, so the host's tap throws.
		Assert.Throws<System.ArgumentException>(() => Host.Tap("Upgrades", "upgrade20010"));

		Host.Tap("Upgrades", "upgrade20033");
		// Upgrade 20033 costs 250 from the 8400 left, and it sets the magnet duration to 10.
		Assert.Equal(8400 - 250, PersistValues.getGold());
		Assert.Equal(10f, Control.MagnetLastTime);
	}

	[Fact]
	public void CharactersAreBoughtExchangedAndTheActiveOneRunsWithItsChaser()
	{
		OpenStore(20000, 0);
		PersistValues.item20031.Count = 30;
		Host.Tap("StorePanel", "CharacterPage");
		Host.Tap("StorePanel", "rightCharacter");
		// One step right shows a character priced at 20000, which spends all the seeded gold. The
		// next character instead shows 30 of 30 fragments and is exchanged for them.
		Assert.Equal("20,000", Text("StorePanel/CharacterPage/Buy/Price"));
		Host.Tap("CharacterPage", "BuyRole");
		Assert.Equal(0, PersistValues.getGold());
		Assert.True(Shown("StorePanel/CharacterPage/Activate"));
		Host.Tap("StorePanel", "rightCharacter");
		Assert.Equal("30 / 30", Text("StorePanel/CharacterPage/Exchange/Fragments"));
		Host.Tap("CharacterPage", "BuyRole");
		Host.Tap("CharacterPage", "ActiveRole");
		Assert.Equal("Currently Actived", Text("StorePanel/CharacterPage/Activate/ActiveText"));
		Assert.Equal(2, PersistValues.CurrentCharacter);
		Assert.Equal(1, PersistValues.mission10030.Complete);

		Host.Tap("StorePanel", "mainMenu");
		Host.Tap("buttoncontrol", "TapBegin");
		// Starting a run with character 2 active parents its model to the player, hides the
		// default model and shows the human chaser instead of the monster.
		Assert.Equal(player.self.transform, Obj("corpse_man").transform.parent);
		Assert.True(Obj("corpse_man").active);
		Assert.False(Obj("man").active);
		Assert.True(Shown("Humans"));
		Assert.False(Shown("Monster"));
	}

	[Fact]
	public void BankPacksGoThroughTheUnpaidBillingBridge()
	{
		OpenStore(0, 0);
		Host.Tap("StorePanel", "BankPage");
		Host.Tap("BankPage", "ExitBankPanel");
		Host.Tap("StorePanel", "StorePage");
		Host.Tap("StorePanel", "BankPage");
		Assert.False(Shown("StorePanel/BankPage/Waiting"));
		Assert.Equal("4,000", Text("StorePanel/BankPage/Pack20019/Amount"));
		Assert.Equal("$0.99", Text("StorePanel/BankPage/Pack20019/Price"));
		Host.Tap("BankPage", "Buy20019");
		Assert.True(Shown("StorePanel/BankPage/Waiting"));
		Host.Wait(0.1f);
		// Without a billing result, the waiting overlay clears after 0.1 seconds and no gold is
		// added.
		Assert.False(Shown("StorePanel/BankPage/Waiting"));
		Assert.Equal(0, PersistValues.getGold());

		Host.Tap("BankPage", "Buy20019");
		// Reporting result 1 from the purchase manager credits the pack's 4000 gold and updates
		// the bank page label.
		Obj("PurchaseManager").GetComponent<store>().setResult(1);
		Host.Wait(0.1f);
		Assert.Equal(4000, PersistValues.getGold());
		Assert.Equal("4000", Text("StorePanel/BankPage/Gold"));
		Assert.False(Shown("StorePanel/BankPage/Waiting"));
	}
}
