// The scene list of the build, each scene built in code as ../shared/SCENES.md says. The art and
// the UI layout are not here: what the scripts Find by name is made blank by the engine.
using System;
using UnityEngine;

public static partial class Scenes {
	public static void Register() {
		Engine.RegisterScene("start v0 r0", BuildStart);
		Engine.RegisterScene("end v0 r0", BuildEnd);
		Engine.RegisterScene("main v0 r0", BuildBattle);
		Engine.RegisterScene("bonus_battle_1", BuildBonus);
		Engine.RegisterScene("bonus2_battle", BuildBonus);
	}

	static GameObject Obj(string name, params Type[] components) {
		var go = new GameObject(name);
		foreach (var t in components) go.AddComponent(t);
		return go;
	}

	// An object of the scene being built, found by name.
	static GameObject Find(string name) {
		foreach (var go in Engine.Objects) if (go.name == name) return go;
		return null;
	}

	static void BuildStart() {
		Obj("Game_Management_Object", typeof(game_manager));
		Obj("game_start_control", typeof(game_start_control), typeof(AudioSource), typeof(AudioSource));
		Obj("Panel_ads_video", typeof(Ads_video_bob_control));
		Obj("purchase_panel", typeof(shopUI_control), typeof(CompleteProject.Purchaser));
	}

	static void BuildEnd() {
		Obj("EndPageControl", typeof(EndPageControl));
	}
}
