// The bonus stages: the battle scene with six enemy ships (carrier_control), their planes, bombs
// and torpedoes; on bonus stage 2 four of them are battleships. Both have a flat terrain, which
// every enemy ship's grounding check reads (carrier_control.cs:848).
using UnityEngine;

public static partial class Scenes {
	static void BuildBonus() {
		// Both bonus scenes use this builder on top of the full battle scene.
		BuildBattle();
		// Terrain.activeTerrain finds this object, and its stub data gives height 0 everywhere.
		Obj("Terrain", typeof(Terrain));

		GameObject explosion = Explosion("carrier_explosion");
		// A second water_pile prefab, apart from the shell's; the bomb and the torpedo share this
		// one and the carrier explosion.
		GameObject waterPile = Explosion("water_pile");
		GameObject bomb = Prefab("plane_bomb", typeof(bomb_control));
		GameObject torpedo = Prefab("plane_topedo", typeof(topedo_control));
		var b = bomb.GetComponent<bomb_control>();
		// Each of bomb and torpedo gets its own water trail and smoke prefabs.
		b.prefab_water_trail = Prefab("water_trail"); b.prefab_water_pile = waterPile; b.prefab_explosion = explosion; b.prefab_smoke = Prefab("smoke");
		var t = torpedo.GetComponent<topedo_control>();
		t.prefab_water_trail = Prefab("water_trail"); t.prefab_water_pile = waterPile; t.prefab_explosion = explosion; t.prefab_smoke = Prefab("smoke");
		// Three AudioSources for the plane's sounds.
		GameObject plane = Prefab("zero_one", typeof(plane_control), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource));
		plane.GetComponent<plane_control>().prefab_plane_bomb = bomb;
		plane.GetComponent<plane_control>().prefab_plane_topedo = torpedo;

		// Reuses the player's front-turret shell and fire particle from the battle just built, so
		// this needs BuildBattle first and the turret name "main houtou f1".
		GameObject shell = Find("myyamato").transform.Find("main houtou f1").GetComponent<houtou_control>().prefab_enemy_houdan;
		GameObject fireParticle = Find("myyamato").transform.Find("main houtou f1").GetComponent<houtou_control>().prefab_fire_particle;
		GameObject bismark = EnemyBattleship("bismark_mesh", fireParticle, shell);
		GameObject repulse = EnemyBattleship("repulse_mesh", fireParticle, shell);
		GameObject akagi = Prefab("akagi_mesh"), usscv = Prefab("usscv_mesh"), zeroTeam = Prefab("zero_team"), daunTeam = Prefab("daun_team");
		GameObject smoke = Prefab("critical_smoke"), finalExplosion = Explosion("final_explosion");

		// One spawn point per carrier_select_id 0 to 5.
		var positions = new[] { new Vector3(-983f, 0f, -120f), new Vector3(-1570f, 0f, -28f), new Vector3(-1282f, 0f, -16f),
			new Vector3(-1200f, 0f, 300f), new Vector3(-1450f, 0f, 250f), new Vector3(-900f, 0f, 350f) };
		for (int i = 0; i < 6; i++) {
			GameObject ship = Obj("enemy_carrier_" + (i + 1), typeof(carrier_control), typeof(AudioSource));
			ship.transform.position = positions[i];
			// Turned 180 degrees about y.
			ship.transform.eulerAngles = new Vector3(0f, 180f, 0f);
			var c = ship.GetComponent<carrier_control>();
			c.carrier_select_id = i;
			c.prefab_akagi_mesh = akagi; c.prefab_usscv_mesh = usscv;
			c.prefab_critical_smoke = smoke; c.prefab_final_explosion = finalExplosion;
			// One plane prefab serves both the zero and the daun plane fields.
			c.prefab_zero_one = plane; c.prefab_daun_one = plane;
			c.prefab_zero_team = zeroTeam; c.prefab_daun_team = daunTeam;
			// Every carrier holds the same two battleship hulls.
			c.prefab_bismark_mesh = bismark; c.prefab_repulse_mesh = repulse;
		}
	}

	// An enemy battleship's hull with a front and a rear turret, each a turret base (lying on its
	// back, as in the model) with the gun on it.
	static GameObject EnemyBattleship(string name, GameObject fireParticle, GameObject shell) {
		// The hull is a prefab; its turret bases and guns are made with Obj and parented to it.
		GameObject hull = Prefab(name);
		// Front base at z 40, rear at z -45.
		var turrets = new[] { new Vector3(0f, 10f, 40f), new Vector3(0f, 10f, -45f) };
		for (int i = 0; i < 2; i++) {
			GameObject turretBase = Child(hull, "houtou_base" + i, turrets[i]);
			GameObject gun = Child(turretBase, "houtou" + i, new Vector3(0f, 2f, 0f), typeof(bonus_houtou_control));
			var control = gun.GetComponent<bonus_houtou_control>();
			control.g_parent_houtou = turretBase;
			control.g_my_bonus_battleship = hull;
			// 0 for the front turret, 1 for the rear.
			control.rear_identify = i;
			control.prefab_fire_particle = fireParticle;
			control.prefab_enemy_houdan = shell;
		}
		return hull;
	}
}
