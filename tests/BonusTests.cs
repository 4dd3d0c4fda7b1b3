/*
 * Plays the two bonus stages and checks their results. StartBonus asserts that the stage cover
 * image is enabled, plays ad 4, asserts the cover is gone and only then presses the stage handler,
 * so every test opens the stage the way the menu allows. CarrierHP reads enemy_carrier_1 to
 * enemy_carrier_6 in order, so index 0 is carrier 1. Outcomes are read from
 * text_bonus_result_detail and the game_manager statics after the result panel opens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BonusTests : BattleTest {
	// From the menu: a new game, the magic words if any, the ad that opens the bonus stage, then the stage.
	void StartBonus(string handler, params string[] magicWords) {
		NewGame(magicWords);
		Assert.True(Script<UnityEngine.UI.Image>("Image_bonus_stage1_cover").enabled);
		Run("press game_start_control On_AdsVideoPlay4", "wait 6");
		Assert.False(Script<UnityEngine.UI.Image>("Image_bonus_stage1_cover").enabled);
		Run("press game_start_control " + handler);
	}

	static float[] CarrierHP() {
		// i runs 1 to 6, so the array has six entries with carrier i at index i - 1.
		return Enumerable.Range(1, 6).Select(i => Script<carrier_control>("enemy_carrier_" + i).carrier_HP).ToArray();
	}

	[Fact]
	public void BonusStage1PlanesAttackShellsHitCarriersAndTheResultLeadsBack() {
		StartBonus("On_Bonus_Stage1_start");
		Assert.Equal("bonus_battle_1", Engine.ActiveScene);
		Transform carrier = Find("enemy_carrier_1").transform;
		// The return value is ignored because the target named is the player. The check is on
		// carrier 1's HP instead.
		LandShell("myyamato", () => carrier.position, "myyamato");
		Assert.True(CarrierHP()[0] < 100f);
		// Left alone for 400 seconds, the planes attack and sink the player. The result panel
		// moves to zero and the result is recorded as -1.
		Run("wait 400");
		Assert.True(game_manager.gamegod_bonus_plane_attacked_number > 0);
		Assert.True(Ship("myyamato").ship_HP <= 0f);
		Assert.Equal(Vector3.zero, Find("Panel_bonus_stage_result").transform.localPosition);
		Assert.StartsWith("YOU LOSE THIS BATTLE!!", TextOf("text_bonus_result_detail"));
		Assert.Contains("scene: start v0 r0", Run("press myyamato OnGotoMainMenu_from_Bonus_panel"));
		Assert.Equal(1, game_manager.gamegod_bonus_level1_number);
		Assert.Equal(-1, game_manager.gamegod_bonus_lastgame_result);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void BonusStage2BattleshipsFireTaggedShellsAtThePlayer() {
		StartBonus("On_Bonus_Stage2_start");
		Assert.Equal("bonus2_battle", Engine.ActiveScene);
		bool tagged = false;
		// Polls one second at a time, for up to 300, until any shell carries the bonus battleship
		// tag, so the test does not depend on when the first salvo comes.
		for (int i = 0; i < 300 && !tagged; i++) {
			Run("wait 1");
			tagged = Engine.Objects.Any(go => go.tag == "bonus_battleship_houdan");
		}
		Assert.True(tagged);
		// 300 more seconds of fire must cost the player HP and open the result panel.
		Run("wait 300");
		Assert.True(Ship("myyamato").ship_HP < 100f);
		Assert.Equal(Vector3.zero, Find("Panel_bonus_stage_result").transform.localPosition);
		Assert.Contains("scene: start v0 r0", Run("press myyamato OnGotoMainMenu_from_Bonus_panel"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void MagicWinSinksAllCarriersForAPerfectVictoryAndBonusShells() {
		StartBonus("On_Bonus_Stage1_start", "debug");
		// debug enables OnMagicWIN, and 12 seconds lets every carrier reach zero.
		Run("press myyamato OnMagicWIN", "wait 12");
		Assert.All(CarrierHP(), hp => Assert.True(hp <= 0f));
		Assert.StartsWith("YOUR PERFECT VICTORY!!", TextOf("text_bonus_result_detail"));
		int shells = game_manager.gamegod_this_battle_bonus_houdan;
		Assert.True(shells > 0);
		int stock = game_manager.gamegod_total_houdan_stock;
		Run("press myyamato OnGotoMainMenu_from_Bonus_panel", "wait 1");
		// Returning adds this battle's bonus shells plus 24. For example, a stock of 400 with 50
		// bonus shells becomes 474.
		Assert.Equal(stock + shells + 24, game_manager.gamegod_total_houdan_stock);
	}

	[Fact]
	public void MagicLoseSinksThePlayer() {
		StartBonus("On_Bonus_Stage1_start", "debug");
		Run("press myyamato OnMagicLOSE", "wait 102");
		Assert.StartsWith("YOU LOSE THIS BATTLE!!", TextOf("text_bonus_result_detail"));
	}

	[Fact]
	public void ResultCountsOnlyShipsAtZeroAsSunk() {
		StartBonus("On_Bonus_Stage1_start");
		Run("wait 1");
		// Zero and -5 both count as sunk, 3 counts as big damage and 90 as no damage, giving 4, 1
		// and 1.
		float[] hp = { 0f, -5f, 0f, 0f, 3f, 90f };
		// HP is set directly after a second of play, so no shell is involved.
		for (int i = 0; i < 6; i++) Script<carrier_control>("enemy_carrier_" + (i + 1)).carrier_HP = hp[i];
		Run("wait 1.1", "press myyamato OnGotoGameend", "wait 1.1");
		Assert.StartsWith("YOU WON THIS BATTLE!!", TextOf("text_bonus_result_detail"));
		Assert.Contains("SUNK = 4  : BIG DAMAGE = 1  : NO DAMAGE = 1", TextOf("text_bonus_result_detail"));
		Assert.Equal(1, game_manager.gamegod_bonus_lastgame_result);
	}

	[Fact]
	public void NothingSunkIsAFailedOperation() {
		StartBonus("On_Bonus_Stage1_start");
		// With no carrier touched, all six count as no damage, the operation fails and no bonus
		// shells are given.
		Run("wait 1", "press myyamato OnGotoGameend", "wait 1.1");
		Assert.StartsWith("THIS OPERATION WAS FAILED.", TextOf("text_bonus_result_detail"));
		Assert.Contains("SUNK = 0  : BIG DAMAGE = 0  : NO DAMAGE = 6", TextOf("text_bonus_result_detail"));
		Assert.Equal(0, game_manager.gamegod_this_battle_bonus_houdan);
	}

	[Fact]
	public void ACarrierRamsAnother() {
		StartBonus("On_Bonus_Stage1_start");
		Run("wait 1");
		Transform a = Find("enemy_carrier_1").transform, b = Find("enemy_carrier_2").transform;
		// Carrier 2 is put 70 ahead of carrier 1 and 60 to its right, facing back across its path,
		// so they collide within half a second. Either one may be the one to lose HP.
		b.position = a.position + a.forward * 70f + a.right * 60f;
		b.rotation = Quaternion.LookRotation(-a.right);
		Run("wait 0.5");
		Assert.True(CarrierHP()[1] < 100f || CarrierHP()[0] < 100f);
	}
}
