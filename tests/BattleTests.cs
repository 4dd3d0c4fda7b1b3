/*
 * Drives whole battles through Run command strings and checks game state once those commands
 * return. BattleTest builds the common start. NewGame launches the menu, fills the name field and
 * enters any magic words, and StartBattle then presses a start handler, so every battle test
 * begins from a fresh launch with restored statics. LandShell spawns one shell from a chosen
 * ship's gun and drops it on a chosen point, so a test can measure a single hit in isolation. Most
 * assertions read ship_navigate or GameMaster fields, game_manager statics, UI text, or positions
 * after a wait.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class BattleTest : GameTest {
	// From the menu: a new game, the magic words if any, then the battle (or the training battle).
	protected void StartBattle(string handler = "OnStartGame", params string[] magicWords) {
		NewGame(magicWords);
		// Only the handler name changes, so the regular battle and the training battle start from
		// the same menu state.
		Run("press game_start_control " + handler);
	}

	protected void NewGame(string[] magicWords) {
		// Launch restores every static and boots, so anything set before NewGame is lost except
		// saved preferences.
		Launch();
		Run("press game_start_control OnNewGameButtonPush", "type InputField_NAMEINPUT Tanaka", "wait 1.2");
		// Typing this string as the name is what makes InputField_magicword appear, as
		// MagicWordsSetTheirSwitches shows. With no magic words the typed name stays.
		if (magicWords.Length > 0) Run("type InputField_NAMEINPUT 72sdo89xqsspioy8", "wait 1.2");
		foreach (string word in magicWords) Run("type InputField_magicword " + word, "wait 1.2");
	}

	// A shell made by the given ship's gun; once it has taken its firer and target it is moved
	// above the given point, where it comes down.
	protected float LandShell(string firer, Func<Vector3> landAt, string target) {
		// The prefab is taken from the firer's forward turret, whose child has a different name on
		// myyamato, so each ship's shell comes from its own gun.
		GameObject prefab = Find(firer).transform.Find(firer == "myyamato" ? "main houtou f1" : "houtou f1").GetComponent<houtou_control>().prefab_enemy_houdan;
		// HP is read before the shell exists, so the return value is this hit plus any other
		// damage taken during the short wait below.
		float hp = Ship(target).ship_HP;
		// Spawned 10 above the firer and pointing straight down.
		GameObject shell = UnityEngine.Object.Instantiate(prefab, Find(firer).transform.position + new Vector3(0f, 10f, 0f), Quaternion.LookRotation(new Vector3(0f, -1f, 0f)));
		// One frame lets the shell's own start-up run, where it takes its firer and target, before
		// it is moved away from the firer.
		Engine.Frame();
		// The landing point is a Func so it is read after that frame, when the target may have
		// moved. The shell starts 5 above that point.
		shell.transform.position = landAt() + new Vector3(0f, 5f, 0f);
		Run("wait 0.2");
		// For example, a target at 100 that ends at 80 gives 20, and a miss gives 0.
		return hp - Ship(target).ship_HP;
	}

	protected static ship_navigate Ship(string name) { return Script<ship_navigate>(name); }
	/// <summary>
	/// Unity names prefab instances with a "(Clone)" suffix. Inactive shells are not counted.
	/// </summary>
	protected static int Shells() { return Engine.Objects.Count(go => go.name == "houdan(Clone)" && go.activeInHierarchy); }
}

public class BattleTests : BattleTest {
	[Fact]
	public void RegularBattleStartsWith90ShellsOverThreeTurrets() {
		StartBattle();
		Assert.Equal("main v0 r0", Engine.ActiveScene);
		// Three batteries of 30 make 90 shells, and the saved stock under key "40" drops from the
		// new game's 400 to 310 = 400 - 90.
		Assert.Equal("30", TextOf("Text_1st_battery"));
		Assert.Equal("30", TextOf("Text_2nd_battery"));
		Assert.Equal("30", TextOf("Text_3rd_battery"));
		Assert.Equal(310, PlayerPrefs.GetInt("40"));
		Run("wait 1");
		Vector3 me = Find("myyamato").transform.position, enemy = Find("enemyyamato").transform.position;
		// The radar maps world x and z to marker x and y by dividing by 100 and adding 334 or 174.
		// For example, z = -500 gives y 169, checked to one decimal place.
		Assert.Equal(me.x / 100f + 334f, Find("rader_my_ship").transform.localPosition.x, 1);
		Assert.Equal(enemy.z / 100f + 174f, Find("rader_enemy_ship").transform.localPosition.y, 1);
		Assert.Equal(me.z / 100f + 174f, Find("rader_my_ship").transform.localPosition.y, 1);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void AttackAdBoostsThePlayersShellsForOneBattle() {
		NewGame(new string[0]);
		// Ad 2 is played before the battle, and wait 6 lets it finish.
		Run("press game_start_control On_AdsVideoPlay2", "wait 6", "press game_start_control OnStartGame", "wait 1");
		Assert.Equal(1.3f, Ship("myyamato").houdan_energy_factor, 3);
		Assert.Equal(0.035f, Ship("myyamato").my_canon_error_rate, 3);
		Assert.Equal(0.05f, Ship("enemyyamato").enemy_fire_system_error_rate_x, 3);
		// The counter is 0 once the battle has started, so the boost is used up by that one
		// battle.
		Assert.Equal(0, game_manager.gamegod_ads_privilege2);
	}

	[Fact]
	public void SticksSteerTheShipAndLeavingTheAreaIsShown() {
		StartBattle();
		Transform ship = Find("myyamato").transform;
		Vector3 position = ship.position;
		float heading = ship.eulerAngles.y;
		// The second pair of axes drives the hull. DeltaAngle takes wraparound into account, so
		// 359 to 4 counts as 5 degrees.
		Run("axis Horizontal2 1", "axis Vertical2 1", "wait 10");
		Assert.True(Vector3.Distance(position, ship.position) > 30f);
		Assert.True(System.Math.Abs(Mathf.DeltaAngle(heading, ship.eulerAngles.y)) > 5f);
		Assert.True(Ship("myyamato").myship_forward_speed > 4f);
		// x 2900 is placed far out, and out_of_area is read 1.1 seconds later.
		ship.position = new Vector3(2900f, 0f, 0f);
		Run("wait 1.1");
		Assert.Equal(1, Script<GameMaster>("GameMaster").out_of_area);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void GunSticksAimAndTheFireButtonFiresShells() {
		StartBattle();
		// Holding Vertical for 3 seconds raises the range to 1630, and Horizontal then turns the
		// fire angle.
		Run("axis Vertical 1", "wait 3");
		Assert.Equal("1630", TextOf("text_firelength"));
		Run("axis Vertical 0", "axis Horizontal 1", "wait 2", "axis Horizontal 0");
		Assert.True(Ship("myyamato").my_fire_angle > 10f);
		Run("press myyamato OnFireButton");
		// A press just after the start fires nothing. After 15 more seconds it fires.
		Assert.Equal(0, Shells());
		Run("wait 15", "press myyamato OnFireButton", "wait 8");
		int left = Ship("myyamato").houtou_1st_houdan_remain + Ship("myyamato").houtou_2nd_houdan_remain;
		// The first two turrets start with 60 between them, so a count from 1 to 59 means some
		// fired but not all.
		Assert.InRange(left, 1, 59);
		Run("axis Vertical 1", "wait 15");
		Assert.Equal("Range Over", TextOf("text_firelength"));
		Run("press myyamato OnAllFireGun");
		Assert.Equal(1, Ship("myyamato").all_gun_fire_status);
	}

	[Fact]
	public void OpponentSteersAndFiresOnItsOwn() {
		StartBattle();
		Transform enemy = Find("enemyyamato").transform;
		Vector3 start = enemy.position;
		// Ninety seconds with no input at all: the opponent must move over 100 and fire at least
		// once.
		Run("wait 90");
		Assert.True(Vector3.Distance(start, enemy.position) > 100f);
		Assert.True(Ship("enemyyamato").enemy_fire_number > 0);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void CameraHandlersChangeTheView() {
		StartBattle();
		var view = Script<RenriNia.CameraControl>("Main Camera");
		// Each handler sets its own camera_mode: 7, 8, 6, then 2 after map view is pressed twice
		// and zoom once.
		Run("press \"Main Camera\" OnWatchEnemy", "wait 1");
		Assert.Equal(7, view.camera_mode);
		Run("press \"Main Camera\" OffWatchEnemy", "press \"Main Camera\" OnWatchMyship");
		Assert.Equal(8, view.camera_mode);
		Run("press \"Main Camera\" OffWatchmyship", "press \"Main Camera\" OnMapviewmode");
		Assert.Equal(6, view.camera_mode);
		Run("press \"Main Camera\" OnMapviewmode", "press \"Main Camera\" OnZoomButton", "wait 1");
		Assert.Equal(2, view.camera_mode);
		Material sky = RenderSettings.skybox;
		Run("press \"Main Camera\" OnChangeSky");
		// NotSame compares references, so any new material counts as a sky change.
		Assert.NotSame(sky, RenderSettings.skybox);
		Run("press myyamato OnChangeEnemyHoudanWatch");
		Assert.Equal(1, game_manager.gamegod_chakudan_view_disable);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void EndRequestFinishesTheBattleAndTheRecordsShowIt() {
		StartBattle();
		// The end request is sent after 5 seconds. game_time_up, the result texts and one counted
		// battle follow, and the start page shows that count after returning.
		Run("wait 5", "press myyamato OnGotoGameend", "wait 1.2");
		Assert.Equal(1, Script<GameMaster>("GameMaster").game_time_up);
		Assert.False(string.IsNullOrEmpty(TextOf("Text_gameresult")));
		Assert.StartsWith("Your Result", TextOf("Text_mystatistics"));
		Assert.Equal(1, game_manager.gamegod_game_num);
		Assert.Contains("scene: end v0 r0", Run("press myyamato OnGotoGameEndScene"));
		Run("press EndPageControl OnBackToStartPage", "wait 1");
		Assert.Contains("Total Battles = 1", TextOf("Text_current_mydata"));
	}

	[Fact]
	public void BattleEndsWhenTheTimeRunsOut() {
		// strong sets the player's no-damage switch and short sets the short-time switch.
		StartBattle("OnStartGame", "short", "strong");
		// The ad offer that appears is declined so the clock keeps running. Time-up comes within
		// 75 seconds and the end scene within 185 more.
		Run("wait 45", "press myyamato On_ads_battle_nothanks", "wait 30");
		Assert.Equal(1, Script<GameMaster>("GameMaster").game_time_up);
		Run("wait 185");
		Assert.Equal("end v0 r0", Engine.ActiveScene);
	}

	[Fact]
	public void TrainingBattleStepsAndReturnsToTheMenu() {
		StartBattle("OnTrainingBattle");
		Assert.Equal(1, game_manager.gamegod_training_battle_mode);
		Assert.Equal("30", TextOf("Text_3rd_battery"));
		// Two Next presses and one Back leave training_step at 1.
		Run("press myyamato OnTrainingNextButton", "press myyamato OnTrainingNextButton", "press myyamato OnTrainingBackButton");
		Assert.Equal(1, Ship("myyamato").training_step);
		Run("wait 1");
		Assert.False(string.IsNullOrEmpty(TextOf("text_training_explanation")));
		// Fifteen more Next presses reach the #TRAINING17 page.
		Run(Enumerable.Repeat("press myyamato OnTrainingNextButton", 15).ToArray());
		Run("wait 1");
		Assert.StartsWith("#TRAINING17: MAIN GUN TURRET STATUS", TextOf("text_training_explanation"));
		Assert.Contains("scene: start v0 r0", Run("press myyamato OnTrainingBattleFinish"));
		// A regular battle takes 90 shells, but training leaves the stock at the new game's 400.
		Assert.Equal(400, game_manager.gamegod_total_houdan_stock);
	}

	[Fact]
	public void TrainingFliesTheChosenShipAndKeepsTheCareer() {
		NewGame(new[] { "short" });
		// Choosing the second ship sets select 1, which the battle ship copies in.
		Run("toggle Toggle_myship_yamato off", "toggle Toggle_myship_iowa on", "wait 1.2", "press game_start_control OnTrainingBattle");
		Assert.Equal(1, Ship("myyamato").gamegod_myship_select_copy);
		// 251 seconds with short set is enough to reach the end scene.
		Run("wait 251");
		Assert.Equal("end v0 r0", Engine.ActiveScene);
		Run("press EndPageControl OnBackToStartPage", "wait 1");
		Assert.Equal(1, game_manager.gamegod_myship_select);
		// After the training battle the menu still holds ship 1 and the short-time switch.
		Assert.Equal(1, game_manager.gamegod_debug_shorttime);
	}

	[Fact]
	public void AdOfferUnderAMinuteLeftAddsTime() {
		StartBattle("OnStartGame", "short");
		Run("wait 16");
		// In a short battle the offer panel is at y 0 after 16 seconds.
		Assert.Equal(0f, Find("Image_ads_battle_background").transform.localPosition.y);
		Run("press myyamato On_ads_battle_accept");
		// Accepting pauses the game with time scale 0. Six seconds later time runs again and the
		// total time is 270.
		Assert.Equal(0f, Time.timeScale);
		Run("wait 6");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(270, Script<GameMaster>("GameMaster").game_total_time_copy);
	}

	[Fact]
	public void DecliningTheOfferClosesIt() {
		StartBattle("OnStartGame", "short");
		Run("wait 16", "press myyamato On_ads_battle_nothanks");
		// Declining moves the panel to y 10000 and sets status 5.
		Assert.Equal(10000f, Find("Image_ads_battle_background").transform.localPosition.y);
		Assert.Equal(5, Ship("myyamato").ads_battle12_status);
	}

	[Fact]
	public void AnAdThatIsNotReadyOrSkippedClosesTheOffer() {
		StartBattle("OnStartGame", "short");
		Run("wait 16");
		// With Show called directly beforehand, the accept leaves time running and status at 1.
		UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", null);
		Run("press myyamato On_ads_battle_accept");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, Ship("myyamato").ads_battle12_status);
		// A second accept is made, then closead skips the ad. The offer still closes: panel at
		// 10000, ads_battle_status 0, status 5.
		Run("wait 5.5", "press myyamato On_ads_battle_accept", "wait 1", "closead", "wait 7");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(10000f, Find("Image_ads_battle_background").transform.localPosition.y);
		Assert.Equal(0, Ship("myyamato").ads_battle_status);
		Assert.Equal(5, Ship("myyamato").ads_battle12_status);
	}
}
