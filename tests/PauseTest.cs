/*
 * Tests pausing a run. A pause before the runner has control is ignored, and the runner stays
 * frozen while paused. From the pause panel the run can be resumed, restarted or left for the main
 * menu, and the last two go through a confirm dialog.
 */
using UnityEngine;
using Xunit;

public class PauseTest : GameTest
{
	[Fact]
	public void PauseOnlyOnceControlBeganThenResumeNewGameOrMenuBehindTheConfirm()
	{
		Prefs("teach_complete", 1);
		Start();
		Host.Tap("buttoncontrol", "TapBegin");
		// No frames have run since TapBegin, so the runner has no control yet and this pause is
		// ignored.
		Host.Tap("buttoncontrol", "TapPause");
		Assert.False(Shown("PausePanel"));

		Until(() => Z > 11);
		Host.Tap("buttoncontrol", "TapPause");
		Assert.Equal(Control.CurScore + "", Text("PausePanel/Score"));
		float z = Z;
		Host.Wait(1);
		Assert.Equal(z, Z);
		Host.Tap("PausePanel", "ResumeGame");
		Host.Wait(0.5f);
		Assert.True(Z > z + 4);

		Host.Tap("buttoncontrol", "TapPause");
		Host.Tap("PausePanel", "ConfirmNewGame");
		Assert.True(Shown("Dialogs/Confirm"));
		Host.Tap("Dialogs", "ConfirmNo");
		Assert.True(Shown("PausePanel"));
		Host.Tap("PausePanel", "ConfirmNewGame");
		Host.Tap("Dialogs", "ConfirmYes");
		Assert.False(Shown("PausePanel"));
		Assert.True(Z < 2);
		Assert.True(Shown("RunPanel"));

		Until(() => Z > 11);
		Host.Tap("buttoncontrol", "TapPause");
		Host.Tap("PausePanel", "ConfirmMainMenu");
		Host.Tap("Dialogs", "ConfirmYes");
		Assert.True(Shown("MainPanel/Play"));
		Assert.False(Shown("PausePanel"));
	}
}
