/*
 * Checks battle outcomes and single shell hits. ResultTests.EndWith starts a battle, runs a setup
 * after two seconds, asks for the end and returns the result text. ShellTests measure single hits
 * through LandShell. HitOnPlayer starts a new battle for every hit, and that launch restores the
 * statics, so a factor set in one call does not carry into the next.
 */
using System;
using UnityEngine;
using Xunit;

public class ResultTests : BattleTest {
	string EndWith(Action setup) {
		StartBattle();
		Run("wait 2");
		setup();
		Run("wait 1.1", "press myyamato OnGotoGameend", "wait 1.2");
		return TextOf("Text_gameresult");
	}

	[Fact]
	public void SinkingTheOpponentIsAWin() {
		Assert.Equal("You Win", EndWith(() => Run("press myyamato OnMagicWIN")));
		Assert.Equal(1, game_manager.gamegod_kowin_num);
		Assert.Equal(1, game_manager.gamegod_win_num);
		Assert.True(game_manager.gamegod_win_point > 0);
	}

	[Fact]
	public void MoreHitPointsAtLevelOneIsAWinInDecision() {
		// Enemy HP 60 against an undamaged player is a decision win at the new game's level. With
		// both level fields set to 1 it becomes a decision loss. The second run's counts show 0
		// wins because its launch restored the records.
		Assert.Equal("You Win in Decision (only Level1)", EndWith(() => Ship("enemyyamato").ship_HP = 60f));
		Assert.Equal(1, game_manager.gamegod_win_num);
		Assert.Equal(0, game_manager.gamegod_kowin_num);
		Assert.Equal("You Lose in Decision", EndWith(() => {
			game_manager.gamegod_my_level = game_manager.gamegod_current_stage_level = 1;
			Ship("enemyyamato").ship_HP = 60f;
		}));
		Assert.Equal(0, game_manager.gamegod_win_num);
		Assert.Equal(1, game_manager.gamegod_lose_num);
		Assert.Equal(0, game_manager.gamegod_accumlated_my_level);
	}

	[Fact]
	public void DamageMissingFromTheShellLogStillCounts() {
		// The player's HP is set without any shell, and it still decides the result.
		Assert.Equal("You Lose", EndWith(() => Ship("myyamato").ship_HP = 60f));
		Assert.Equal(1, game_manager.gamegod_lose_num);
	}

	[Fact]
	public void BeingSunkIsALoss() {
		Transform me = null;
		Assert.Equal("You Lose", EndWith(() => {
			me = Find("myyamato").transform;
			// One landed shell must do damage before OnMagicLOSE sinks the player. The loss makes
			// win_point negative.
			Assert.True(LandShell("enemyyamato", () => me.position, "myyamato") > 0f);
			Run("press myyamato OnMagicLOSE");
		}));
		Assert.Equal(1, game_manager.gamegod_lose_num);
		Assert.True(game_manager.gamegod_win_point < 0);
	}
}

public class ShellTests : BattleTest {
	[Fact]
	public void ShellsDecideABattle() {
		StartBattle();
		Run("wait 300");
		Assert.True(Ship("myyamato").ship_HP <= 0f);
		Assert.Equal("You Lose", TextOf("Text_gameresult"));
		// Newlines become spaces and a space is appended, so "Fire Number= 1 " matches only the
		// whole number 1, not 10 or 12.
		Assert.DoesNotContain("Fire Number= 1 ", TextOf("Text_enemystatistics").Replace("\n", " ") + " ");
		Assert.DoesNotContain("HitRate= 0.0 %", TextOf("Text_enemystatistics"));
	}

	[Fact]
	public void ShellHitsInsideTheHullOnlyAndIsLoggedOnce() {
		StartBattle();
		var log = Script<GameMaster>("GameMaster");
		Transform me = Find("myyamato").transform;
		// A shell 40 to the side does no damage but is still logged, so the pointer reads 1. One
		// 35 ahead hits and makes it 2.
		float missed = LandShell("enemyyamato", () => me.position + me.right * 40f, "myyamato");
		Assert.Equal(0f, missed);
		Assert.Equal(1, log.houdan_data_pointer);
		float hit = LandShell("enemyyamato", () => me.position + me.forward * 35f, "myyamato");
		Assert.True(hit > 0f);
		Assert.Equal(2, log.houdan_data_pointer);
		Run("wait 4");
		// Four more seconds add no second log entry, the trace is parked at y -10000 and no shell
		// is left.
		Assert.Equal(2, log.houdan_data_pointer);
		Assert.Equal(-10000f, Find("enemy_houdan_trace").transform.position.y);
		Assert.Equal(0, Shells());
	}

	[Fact]
	public void TrainingHitCostsTheOpponentTheExtra54() {
		StartBattle("OnTrainingBattle");
		Transform enemy = Find("enemyyamato").transform;
		float lost = LandShell("myyamato", () => enemy.position, "enemyyamato");
		// A training hit by the player costs the opponent more than 54.
		Assert.True(lost > 54f);
		Run("wait 1");
		Assert.Equal(1, Script<GameMaster>("GameMaster").houdan_data_pointer);
	}

	float HitOnPlayer(Action setup) {
		StartBattle();
		setup();
		Transform me = Find("myyamato").transform;
		return LandShell("enemyyamato", () => me.position, "myyamato");
	}

	[Fact]
	public void DamageFollowsTheFactorsAndPrivileges() {
		float plain = HitOnPlayer(() => { });
		Assert.True(plain > 0f);
		// Relative to the plain hit, double enemy energy and half armor each give 2 times,
		// privilege3 at 72 gives 0.7, bigdamage gives 3 and no-damage gives 0. A plain hit of 10
		// would give 20, 20, 7, 30 and 0.
		Assert.Equal(plain * 2f, HitOnPlayer(() => Ship("enemyyamato").houdan_energy_factor *= 2f), 3);
		Assert.Equal(plain * 2f, HitOnPlayer(() => Ship("myyamato").armor_strength_factor = 0.5f), 3);
		Assert.Equal(plain * 0.7f, HitOnPlayer(() => game_manager.gamegod_ads_privilege3 = 72), 3);
		Assert.Equal(plain * 3f, HitOnPlayer(() => game_manager.gamegod_debug_bigdamage = 1), 3);
		Assert.Equal(0f, HitOnPlayer(() => game_manager.gamegod_debug_mynodamage = 1));
	}
}
