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
	}
}
