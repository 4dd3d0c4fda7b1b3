// The battle scenes: "main v0 r0" and the two bonus stages share the camera, the two GameMasters,
// the two ships with their turrets, and the effect and map prefabs.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {
	/// <summary>
	/// Engine.Prefab marks the object as an asset, kept out of the scene; the components are added
	/// after that.
	/// </summary>
	static GameObject Prefab(string name, params Type[] components) {
		GameObject go = Engine.Prefab(name);
		foreach (var t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// Obj makes the object at the root; localPosition is set only after parenting so that it is
	/// measured from the parent.
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 localPosition, params Type[] components) {
		GameObject go = Obj(name, components);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>
	/// A bare object holding only a Text for scripts to write in; Player.Texts lists it once its
	/// text is not empty.
	/// </summary>
	static Text UiText(string name) { return Obj(name).AddComponent<Text>(); }

	static GameObject Explosion(string name) {
		GameObject go = Prefab(name, typeof(explosion_control));
		go.AddComponent<ParticleSystem>().duration = 2f;
		return go;
	}

	// The main-gun shell, with the effects it leaves.
	static GameObject Shell(GameObject explosion, GameObject waterPile) {
		GameObject shell = Prefab("houdan");
		var control = shell.AddComponent<houdan_control>();
		// houdan_control makes the explosion only on a hit and the water pile on every landing.
		control.prefab_explosion = explosion;
		control.prefab_water_pile = waterPile;
		return shell;
	}

	/// <summary>
	/// Also the base of both bonus stages, which build this first and then add to it.
	/// </summary>
	static void BuildBattle() {
		GameObject explosion = Explosion("explosion");
		GameObject waterPile = Explosion("water_pile");
		GameObject fireParticle = Prefab("fire_particle", typeof(fireparticlectl));
		fireParticle.AddComponent<ParticleSystem>().duration = 1f;
		GameObject shell = Shell(explosion, waterPile);

		GameObject camera = Obj("Main Camera", typeof(Camera), typeof(RenriNia.CameraControl));
		// The tag lets Camera.main find this camera.
		camera.tag = "MainCamera";
		var view = camera.GetComponent<RenriNia.CameraControl>();
		// Every sky field gets a blank Material instead of staying null.
		view.sky5X1 = new Material(); view.sky5X2 = new Material(); view.sky5X3 = new Material();
		view.SkiesLL_42 = new Material(); view.sky2 = new Material(); view.SkiesLL_9 = new Material();
		// Only this first GameMaster gets the miss panel and the UI texts; shells log their shots
		// on the object named "GameMaster", and GameMaster2 gets just the panel prefabs of
		// GameMasterOn.
		GameMaster referee = GameMasterOn(camera, "GameMaster");
		referee.prefab_hazure_panel = Prefab("hazure_panel", typeof(my_panel_control));
		referee.ui_text_gametime = UiText("Text_gametime");
		referee.ui_text_mystatistics = UiText("Text_mystatistics");
		referee.ui_text_enemystatistics = UiText("Text_enemystatistics");
		referee.ui_text_mywinpoint = UiText("Text_mywinpoint");
		referee.ui_text_gameresult = UiText("Text_gameresult");
		GameMasterOn(camera, "GameMaster2");

		// Ship reads these by index, so the order mesh, mesh, final explosion, smoke, destroyed
		// part must stay.
		var meshes = new[] { Prefab("yamato_mesh"), Prefab("iowa_mesh"), Explosion("final_explosion"), Prefab("critical_smoke"), Prefab("destroyed_part") };
		// The enemy's turret names lack the "main " prefix of the player's; the bonus stages look
		// up "main houtou f1" under myyamato.
		Ship("enemyyamato", 4, meshes, fireParticle, shell, new[] { "houtou f1", "houtou f2", "houtou r1" });
		Ship("myyamato", 15, meshes, fireParticle, shell, new[] { "main houtou f1", "main houtou f2", "main houtou r1" });

		Obj("myyamato_fire_target_null");
		// Parked far below: a shell borrows this object only while its y is below -9000 and puts
		// it back at -10000 when done, so this height marks it free.
		Obj("enemy_houdan_trace").transform.position = new Vector3(0f, -10000f, 0f);
		Obj("WaterProDaytime", typeof(Renderer));
		Obj("boder_object_x", typeof(boder_billbord));
		Obj("boder_object_z", typeof(boder_billbord));
		Obj("Image_ads_battle_background", typeof(Image), typeof(Ads_video_bob_control));
		Obj("island", typeof(island_control));
	}

	static GameMaster GameMasterOn(GameObject camera, string name) {
		// Each GameMaster is a child of the camera at its origin, with a LineRenderer beside it.
		var gm = Child(camera, name, Vector3.zero, typeof(GameMaster), typeof(LineRenderer)).GetComponent<GameMaster>();
		gm.prefab_meichu_panel = Prefab("meichu_panel", typeof(my_panel_control));
		gm.prefab_meichu_small_panel = Prefab("meichu_small_panel", typeof(my_panel_control));
		gm.prefab_meichu_micro_panel = Prefab("meichu_micro_panel", typeof(my_panel_control));
		gm.prefab_chinbotu_panel = Prefab("chinbotu_panel", typeof(my_panel_control));
		gm.prefab_myship_panel = Prefab("myship_panel", typeof(my_panel_control));
		return gm;
	}

	// A ship with its sounds, its move target and its three turrets (front, front, rear by local z).
	static void Ship(string name, int sounds, GameObject[] meshes, GameObject fireParticle, GameObject shell, string[] turrets) {
		GameObject ship = Obj(name, typeof(ship_navigate));
		for (int i = 0; i < sounds; i++) ship.AddComponent<AudioSource>();
		// The side is chosen only by the exact name "myyamato".
		bool player = name == "myyamato";
		string side = player ? "my" : "enemy";
		var nav = ship.GetComponent<ship_navigate>();
		nav.prefab_yamato_mesh = meshes[0];
		nav.prefab_iowa_mesh = meshes[1];
		nav.prefab_final_explosion = meshes[2];
		nav.prefab_critical_smoke = meshes[3];
		nav.prefab_destroyed_part = meshes[4];
		// The first of the AudioSources added above.
		nav.sound_big_explosion = ship.GetComponent<AudioSource>();
		nav.ui_text_HP = UiText("Text_" + side + "_HP");
		// Only the player's ship gets these texts; the enemy's fields stay null.
		if (player) {
			nav.ui_text_distance = UiText("Text_distance");
			nav.ui_text_firelength = UiText("text_firelength");
			nav.ui_text_canonstatus = UiText("Text_canonstatus");
			nav.ui_text_FPS = UiText("Text_FPS");
		}
		// The move target points back at its ship.
		Child(ship, "move_target", Vector3.zero, typeof(move_target_circle)).GetComponent<move_target_circle>().parent_battleship1 = ship;

		// In the order of the turret names: the two front ones at z 27.51 and 12.94, the rear one
		// at -41.59.
		var positions = new[] { new Vector3(0f, 8.37f, 27.51f), new Vector3(0f, 9.84f, 12.94f), new Vector3(0f, 7.88f, -41.59f) };
		// For the enemy, three nulls, so its turrets get no battery texts.
		var batteries = player ? new[] { UiText("Text_1st_battery"), UiText("Text_2nd_battery"), UiText("Text_3rd_battery") } : new Text[3];
		for (int i = 0; i < 3; i++) {
			GameObject turret = Child(ship, turrets[i], positions[i], typeof(houtou_control));
			// Empty children named for the gun and turret models.
			Child(turret, "yamato main cannon rev4 151014", Vector3.zero);
			Child(turret, "yamato_houtou 151109 R4", Vector3.zero);
			var gun = turret.GetComponent<houtou_control>();
			gun.prefab_fire_particle = fireParticle;
			gun.prefab_enemy_houdan = shell;
			// Each turret gets a cover prefab of its own, three per ship.
			gun.prefab_iowa_houtou_cover = Prefab("iowa_houtou_cover");
			gun.ui_text_1st_battery = batteries[0];
			gun.ui_text_2nd_battery = batteries[1];
			gun.ui_text_3rd_battery = batteries[2];
		}
	}
}
