/*
 * Covers the menu, saved careers and menu panels, each starting from Launch. Launch restores the
 * statics and boots with that test's own preferences file, so a second Launch in one test acts
 * like reopening the game with the same save. A save is faked by writing the check string before
 * launching. Buttons are pressed by object and handler name, and results are read from
 * game_manager statics, UI text and panel positions.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void FirstLaunchHas400ShellsAndNoContinue() {
		// Launch returns the boot output, which includes the shell count text.
		string screen = Launch();
		Assert.Equal(400, game_manager.gamegod_total_houdan_stock);
		Assert.Contains("text_your_current_shells_number: 400", screen);
		// Find gives null here, so with no save the continue button is not active.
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
		// Over a save, new game first opens the alarm panel and no name field. Cancel moves the
		// panel to 1000, and only OK brings the name field.
		Assert.Equal(Vector3.zero, Find("alarm_panel").transform.localPosition);
		Assert.Null(Find("InputField_NAMEINPUT"));
		Run("press game_start_control OnNewGameButtonCancelPush");
		Assert.Equal(1000f, Find("alarm_panel").transform.localPosition.y);
		Assert.Null(Find("InputField_NAMEINPUT"));
		Run("press game_start_control OnNewGameButtonPush", "press game_start_control OnNewGameButtonOKPush");
		Assert.NotNull(Find("InputField_NAMEINPUT"));
	}
}

public class CareerTests : GameTest {
	[Fact]
	public void ContinueLoadsTheSavedCareerAndShowsRecords() {
		Launch();
		// Starting a battle writes the career. The next Launch and continue read it back, with
		// stock 310 = 400 - 90.
		Run("press game_start_control OnNewGameButtonPush", "type InputField_NAMEINPUT Tanaka",
			"toggle Toggle_myship_yamato off", "toggle Toggle_myship_iowa on", "wait 1.2",
			"press game_start_control OnStartGame");
		Assert.Equal(0, game_manager.gamegod_enemyship_select);
		Launch();
		Run("press game_start_control OnContinueGameStart", "wait 1");
		Assert.Equal("Tanaka", game_manager.gamegod_myname);
		Assert.Equal(310, game_manager.gamegod_total_houdan_stock);
		Assert.StartsWith("PLAYER : Tanaka", TextOf("Text_current_mydata"));
		Assert.Contains("Wins", TextOf("Text_current_mydata2"));
		Assert.Contains("Fires", TextOf("Text_current_mydata3"));
		Assert.Equal("No L1 Battle", TextOf("Text_level1_mydata"));
		Assert.NotNull(Find("Text_historical_data"));
		Run("press game_start_control OnDataDisplay");
		Assert.Equal(3f, Find("Panel_data_display").transform.localPosition.y);
		Run("press game_start_control OnReturnDataDisplay");
		Assert.Equal(10000f, Find("Panel_data_display").transform.localPosition.y);
		Run("press game_start_control OnStartGame");
		Assert.Equal(0, Script<ship_navigate>("myyamato").gamegod_enemyship_select_copy);
	}

	[Fact]
	public void StockPairMustAddUpOrContinueGivesNone() {
		PlayerPrefs.SetString("check", "BOB_SAVEDATA_READY");
		// The two keys must sum to 6298. 120 + 6178 does, so 120 loads. 120 + 6000 = 6120 does
		// not, so the menu shows 400 and continue loads 0.
		PlayerPrefs.SetInt("40", 120);
		PlayerPrefs.SetInt("43", 6178);
		Launch();
		Assert.Equal(120, game_manager.gamegod_total_houdan_stock);
		PlayerPrefs.SetInt("43", 6000);
		Launch();
		Assert.Equal(400, game_manager.gamegod_total_houdan_stock);
		Run("press game_start_control OnContinueGameStart");
		Assert.Equal(0, game_manager.gamegod_total_houdan_stock);
	}

	[Fact]
	public void SaveThenLoadGivesBackTheCareer() {
		Launch();
		game_manager.gamegod_myname = "Sato";
		game_manager.gamegod_myship_select = 1;
		game_manager.gamegod_my_level = 2;
		game_manager.gamegod_game_num = 7;
		game_manager.gamegod_win_point = 345;
		game_manager.gamegod_kowin_num = 3;
		game_manager.gamegod_hit_num = 41;
		game_manager.gamegod_pre1_win_point = 52;
		game_manager.gamegod_s1_lose_num = 2;
		// The fields are set directly, and then the save handler writes them.
		Run("press game_start_control OnParameterSave");
		Launch();
		// After a relaunch the name is "you" until the load handler runs.
		Assert.Equal("you", game_manager.gamegod_myname);
		Run("press game_start_control OnParameterLoad");
		Assert.Equal("Sato", game_manager.gamegod_myname);
		Assert.Equal(1, game_manager.gamegod_myship_select);
		Assert.Equal(2, game_manager.gamegod_my_level);
		Assert.Equal(7, game_manager.gamegod_game_num);
		Assert.Equal(345, game_manager.gamegod_win_point);
		Assert.Equal(3, game_manager.gamegod_kowin_num);
		Assert.Equal(41, game_manager.gamegod_hit_num);
		Assert.Equal(52, game_manager.gamegod_pre1_win_point);
		Assert.Equal(2, game_manager.gamegod_s1_lose_num);
	}
}

public class PanelTests : GameTest {
	[Fact]
	public void ManualAndExplanationPanelsOpenAndClose() {
		Launch();
		Run("press game_start_control OnManualButton");
		// The manual opens a transfer image and a return button, and returning removes the image.
		Assert.NotNull(Find("Image_wait_transfer"));
		Assert.NotNull(Find("button_manual_return"));
		Run("press game_start_control OnManulaReturnButton");
		Assert.Null(Find("Image_wait_transfer"));
		Run("press game_start_control OnExplanationPanelON");
		// The explanation panel slides between x 0 and x -2000.
		Assert.Equal(0f, Find("explanation_panel").transform.localPosition.x);
		Run("press game_start_control OnExplanationPanelOFF");
		Assert.Equal(-2000f, Find("explanation_panel").transform.localPosition.x);
	}

	[Fact]
	public void MagicWordsSetTheirSwitches() {
		Launch();
		Run("press game_start_control OnNewGameButtonPush", "type InputField_NAMEINPUT 72sdo89xqsspioy8", "wait 1.2");
		Assert.NotNull(Find("InputField_magicword"));
		// Typing that string as the name leaves the name empty and opens the magic word field.
		Assert.Equal("", game_manager.gamegod_myname);
		Run("type InputField_magicword houdan100", "wait 1.2");
		Assert.Equal(100, game_manager.gamegod_total_houdan_stock);
		Run("type InputField_magicword debug", "wait 1.2");
		Assert.Equal(1, game_manager.gamegod_debug_debugmode);
		Run("type InputField_magicword strong", "wait 1.2");
		Assert.Equal(1, game_manager.gamegod_debug_mynodamage);
		// clear turns off both the debug and no-damage switches.
		Run("type InputField_magicword clear", "wait 1.2");
		Assert.Equal(0, game_manager.gamegod_debug_debugmode);
		Assert.Equal(0, game_manager.gamegod_debug_mynodamage);
	}

	[Fact]
	public void ExitEndsTheGame() {
		Launch();
		Assert.Contains("the game quits", Run("press game_start_control OnExitGame"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void EndPageGoesBackToStartOrQuits() {
		Launch();
		// The end scene is loaded directly, so its two buttons are tested without playing a
		// battle.
		Engine.LoadScene("end v0 r0");
		Assert.Contains("scene: start v0 r0", Run("press EndPageControl OnBackToStartPage"));
		Assert.NotNull(Find("button_NEWGAME"));
		Engine.LoadScene("end v0 r0");
		Run("press EndPageControl OnQuitGame");
		Assert.True(Engine.QuitRequested);
	}
}
