using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void FirstLaunchHas400ShellsAndNoContinue() {
		string screen = Launch();
		Assert.Equal(400, game_manager.gamegod_total_houdan_stock);
		Assert.Contains("text_your_current_shells_number: 400", screen);
		Assert.Null(Find("button_CONTINUE"));
		Assert.NotNull(Find("button_NEWGAME"));
	}

	[Fact]
	public void SavedDataShowsContinue() {
		PlayerPrefs.SetString("check", "BOB_SAVEDATA_READY");
		Launch();
		Assert.NotNull(Find("button_CONTINUE"));
		Assert.Equal(1, game_manager.gamegod_savedata_ready);
	}

	[Fact]
	public void NewGameTakesNameAndShip() {
		Launch();
		Run("press game_start_control OnNewGameButtonPush",
			"type InputField_NAMEINPUT Tanaka",
			"toggle Toggle_myship_yamato off",
			"toggle Toggle_myship_iowa on",
			"wait 1.2");
		Assert.Equal("Tanaka", TextOf("text_yourname"));
		Assert.Equal("Tanaka", game_manager.gamegod_myname);
		Assert.Equal(1, Script<game_start_control>("game_start_control").myship_select);
	}

	[Fact]
	public void NewGameOverSavedDataAsksFirst() {
		PlayerPrefs.SetString("check", "BOB_SAVEDATA_READY");
		Launch();
		Run("press game_start_control OnNewGameButtonPush");
		Assert.Equal(Vector3.zero, Find("alarm_panel").transform.localPosition);
		Assert.Null(Find("InputField_NAMEINPUT"));
		Run("press game_start_control OnNewGameButtonCancelPush");
		Assert.Equal(1000f, Find("alarm_panel").transform.localPosition.y);
		Assert.Null(Find("InputField_NAMEINPUT"));
		Run("press game_start_control OnNewGameButtonPush", "press game_start_control OnNewGameButtonOKPush");
		Assert.NotNull(Find("InputField_NAMEINPUT"));
	}
}
