/*
 * Start sets up one ship controller that runs on both the player's ship and the opponent's ship;
 * the object named "myyamato" takes the player branch and any other object takes the opponent
 * branch. It first looks up scene UI and objects by name and clears the advert-battle and
 * bonus-stage state held in game_manager. It then picks the hull prefab, speed and weapon factors,
 * ammunition split and start position for that side. The difficulty level sets the spawn band and
 * both sides' aiming error rates. Most lookups are dereferenced at once, so every named object
 * must exist and be active when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

public partial class ship_navigate : MonoBehaviour {
	void Start () {
		ui_image_ads_battle_background = GameObject.Find("Image_ads_battle_background").GetComponent<Image> ();
		ui_image_ads_battle_panel = GameObject.Find("Image_ads_battle_panel").GetComponent<Image> ();
		ui_image_ads_battle_buttoncover = GameObject.Find("Image_ads_battle_buttoncover").GetComponent<Image> ();
		ui_text_ads_battle_title = GameObject.Find("Text_ads_battle_title").GetComponent<Text> ();
		ui_text_ads_battle_description  = GameObject.Find("Text_ads_battle_description").GetComponent<Text> ();
		ui_text_ads_battle_decisiontime  = GameObject.Find("Text_ads_battle_decisiontime").GetComponent<Text> ();
		// Hides the advert panel by moving it 10000 units up, off screen, while the object itself
		// stays active.
		ui_image_ads_battle_background.rectTransform.localPosition = new Vector3 (0.0F, 10000.0F, 0.0F);
		ui_image_ads_battle_buttoncover.enabled = false;

		// Language 0 keeps the button labels built into the scene; any other value overwrites the
		// two advert button labels with Japanese text.
		if (game_manager.gamegod_systemlanguage == 0) {
			
		} else {
			GameObject.Find ("Button_ads_battle_accept").transform.Find ("Text").GetComponent<Text> ().text = 
				"はい、広告をみます";
			GameObject.Find ("Button_ads_battle_nothank").transform.Find ("Text").GetComponent<Text> ().text = 
				"いいえ、不要です";
		}



		// The advert state machines and the four result flags kept in game_manager are zeroed, so
		// no advert result from an earlier battle carries into this one.
		ads_battle_timer = 0;
		ads_battle_status = 0;
		ads_battle10_status = 0;
		ads_battle11_status = 0;
		ads_battle12_status = 0;
		ads_battle13_status = 0;
		game_manager.gamegod_ads_battle_result_10 = 0;
		game_manager.gamegod_ads_battle_result_11 = 0;
		game_manager.gamegod_ads_battle_result_12 = 0;
		game_manager.gamegod_ads_battle_result_13 = 0;

		// Only 10, 11, 12, 30, 31 and 32 are accepted as bonus stages; any other value, for
		// example 13 or 20, leaves bonus_stage_game at 0 and the scene runs as a normal battle.
		bonus_stage_game = 0;
		if (game_manager.gamegod_bonus_stage == 10) {
			bonus_stage_game = 10;
		}
		if (game_manager.gamegod_bonus_stage == 11) {
			bonus_stage_game = 11;
		}
		if (game_manager.gamegod_bonus_stage == 12) {
			bonus_stage_game = 12;
		}

		if (game_manager.gamegod_bonus_stage == 30) {
			bonus_stage_game = 30;
		}
		if (game_manager.gamegod_bonus_stage == 31) {
			bonus_stage_game = 31;
		}
		if (game_manager.gamegod_bonus_stage == 32) {
			bonus_stage_game = 32;
		}

		// Parks this position far outside the battlefield until a bonus stage sets a real value.
		enemyship_position_for_bonus_stage = new Vector3(-10000.0f,-10000.0f,-10000.0f);
		Debug.Log ("Ship_navigate initialize ; bonus_stage_game = " + bonus_stage_game.ToString ());

		// Any accepted bonus stage needs all six carrier objects, their HP sliders and the result
		// panel; the panel is pushed 10000 units right so it stays off screen until it is needed.
		if (bonus_stage_game > 9) {
			g_carrier_0 = GameObject.Find ("enemy_carrier_1");
			g_carrier_1 = GameObject.Find ("enemy_carrier_2");
			g_carrier_2 = GameObject.Find ("enemy_carrier_3");
			g_carrier_3 = GameObject.Find ("enemy_carrier_4");
			g_carrier_4 = GameObject.Find ("enemy_carrier_5");
			g_carrier_5 = GameObject.Find ("enemy_carrier_6");
			ui_slider_carrier_0 = GameObject.Find ("Slider_carrier_0").GetComponent<Slider> ();
			ui_slider_carrier_1 = GameObject.Find ("Slider_carrier_1").GetComponent<Slider> ();
			ui_slider_carrier_2 = GameObject.Find ("Slider_carrier_2").GetComponent<Slider> ();
			ui_slider_carrier_3 = GameObject.Find ("Slider_carrier_3").GetComponent<Slider> ();
			ui_slider_carrier_4 = GameObject.Find ("Slider_carrier_4").GetComponent<Slider> ();
			ui_slider_carrier_5 = GameObject.Find ("Slider_carrier_5").GetComponent<Slider> ();
			ui_panel_bonus_result_display = GameObject.Find ("Panel_bonus_stage_result");
			ui_text_bonus_result_title = GameObject.Find ("text_bonus_result_title").GetComponent<Text> ();
			ui_text_bonus_result_detail = GameObject.Find ("text_bonus_result_detail").GetComponent<Text> ();
			ui_text_bonus_result_history = GameObject.Find ("text_bonus_result_history").GetComponent<Text> ();
			ui_text_watch_sky = GameObject.Find ("Text_watch_sky").GetComponent<Text> ();
			ui_text_enemy_carrier_hp = GameObject.Find ("Text_enemy_carrier_HP").GetComponent<Text> ();
			ui_panel_bonus_result_display.transform.localPosition = new Vector3 (10000.0f, 0.0f, 0.0f);
			Debug.Log ("Bonus Stage Object Loading Complete ");
		}

		// Default shell count; the player branch below replaces it from game_manager or with the
		// training value.
		myship_this_battle_houdan_num = 35;

		g_game_Management_Object = GameObject.Find ("Game_Management_Object");
		// Without the management object, the player falls back to hull 0 and the opponent to hull
		// 1.
		if (g_game_Management_Object == null) {
			Debug.Log ("Game Manager lost");
			gamegod_myship_select_copy = 0;
			gamegod_enemyship_select_copy = 1;
		} else {
			Debug.Log ("Game Manager Found: Use Saved Parameter");
			gamegod_myship_select_copy = game_manager.gamegod_myship_select;
			gamegod_enemyship_select_copy = game_manager.gamegod_enemyship_select;
		}
		camera_map_mode_once = 1;
		destroyed_screw_ena = 1;
		all_gun_fire_status = 0;
		rader_screen_zero_x = 334.0f;
		rader_screen_zero_y = 174.0f;
		rader_screen_gain = 100.0f;
		myship_steering = 0;
		myship_accel = 2;
		ship_steering_factor = 1.0f;
		ship_screw_factor = 1.0f;
		myship_chakudan_view_enable = 0;
		enemy_houdan_near_chakudan = 0;
		one_second_timer = 0.0f;
		myship_houtou_status = 0;
		canon_houtou_ship_status = 0;
		canon_houtou_inner_status = 0;
		gun1_status = 0;
		gun2_status = 0;
		gun3_status = 0;

		training_time = 0.0f;
		training_timer_next = 7.0f;
		training_step = 0;
		training_step_last = 10;

		gun1_fail_request = 0;
		gun2_fail_request = 0;
		gun3_fail_request = 0;
		camera_mode_copy = 2;
		// GetComponent is called straight on each Find result, so a renamed or inactive object
		// throws a NullReferenceException here and stops the rest of Start.
		ui_enemy_yamato_image = GameObject.Find ("sprite_top_yamato").GetComponent<Image> ();
		ui_my_yamato_top_image = GameObject.Find ("sprite_top_real_yamato").GetComponent<Image> ();
		ui_tate_target_line = GameObject.Find ("sprite_tate_line").GetComponent<Image> ();
		ui_yoko_target_line = GameObject.Find ("sprite_yoko_line").GetComponent<Image> ();
		ui_yoko_target_line2 = GameObject.Find ("sprite_yoko_line2").GetComponent<Image> ();
		ui_enemy_arrow = GameObject.Find ("sprite_enemy_arrow").GetComponent<Image> ();
		ui_fire_status_image = GameObject.Find ("sprite_fire_status").GetComponent<Image> ();
		ui_steering_reading = GameObject.Find ("steering_reading").GetComponent<Image> ();
		ui_drive_bar = GameObject.Find ("vertical_bar").GetComponent<Image> ();
		ui_range_reading = GameObject.Find ("fire_range_reading").GetComponent<Image> ();
		ui_slider_enemy = GameObject.Find ("Slider_enemy_HP").GetComponent<Slider> ();
		ui_slider_my = GameObject.Find ("Slider_my_HP").GetComponent<Slider> ();
		ui_HUD_circle1 = GameObject.Find ("sprite_HUD_circle1").GetComponent<Image> ();
		ui_HUD_circle2 = GameObject.Find ("sprite_HUD_circle2").GetComponent<Image> ();
		ui_lamp_left_1 = GameObject.Find ("lamp_left_1").GetComponent<Image> ();
		ui_lamp_left_2 = GameObject.Find ("lamp_left_2").GetComponent<Image> ();
		ui_lamp_right_1 = GameObject.Find ("lamp_right_1").GetComponent<Image> ();
		ui_lamp_right_2 = GameObject.Find ("lamp_right_2").GetComponent<Image> ();
		ui_lamp_front_1 = GameObject.Find ("lamp_front_1").GetComponent<Image> ();
		ui_lamp_front_2 = GameObject.Find ("lamp_front_2").GetComponent<Image> ();
		ui_lamp_front_3 = GameObject.Find ("lamp_front_3").GetComponent<Image> ();
		ui_lamp_gun_1 = GameObject.Find ("lamp_gun1").GetComponent<Image> ();
		ui_lamp_gun_2 = GameObject.Find ("lamp_gun2").GetComponent<Image> ();
		ui_lamp_gun_3 = GameObject.Find ("lamp_gun3").GetComponent<Image> ();
		ui_sprite_salvo_all_fire = GameObject.Find ("sprite_salvo_all_fire").GetComponent<Image> ();
		ui_sprite_1x3_fire = GameObject.Find ("sprite_1x3_fire").GetComponent<Image> ();
		ui_map_myship = GameObject.Find ("rader_my_ship").GetComponent<Image> ();
		ui_map_enemyship = GameObject.Find ("rader_enemy_ship").GetComponent<Image> ();
		ui_map_panel_left = GameObject.Find ("GUI_mask_panel_left").GetComponent<Image> ();
		ui_map_panel_right = GameObject.Find ("GUI_mask_panel_right").GetComponent<Image> ();
		ui_sprite_all_gun_fire = GameObject.Find ("sprite_all_gun_fire").GetComponent<Image> ();
		ui_button_quit = GameObject.Find ("Quit").GetComponent<Button> ();
		ui_button_exitscene = GameObject.Find ("Exit_from_scene").GetComponent<Button> ();
		ui_button_all_gun_fire = GameObject.Find ("all_gun_fire").GetComponent<Button> ();
		ui_text_myship_position = GameObject.Find ("Text_myship_position").GetComponent<Text> ();
		ui_text_myship_status = GameObject.Find ("Text_myship_status").GetComponent<Text> ();
		ui_text_enemyship_status = GameObject.Find ("Text_enemyship_status").GetComponent<Text> ();
		ui_text_myship_sunk = GameObject.Find ("text_myship_sunk").GetComponent<Text> ();
		ui_text_enemyship_sunk = GameObject.Find ("text_enemyship_sunk").GetComponent<Text> ();
		ui_text_joystick_raw = GameObject.Find ("Text_joystick_raw").GetComponent<Text> ();
		ui_joystick_sight_ctl = GameObject.Find ("sight_control").GetComponent<Joystick> ();
		ui_text_opp_ship_view = GameObject.Find ("opp_ship_view").GetComponent<Text> ();
		ui_text_your_ship_view = GameObject.Find ("your_ship_view").GetComponent<Text> ();
		ui_text_view_control_stick = GameObject.Find ("view_control_stick").GetComponent<Text> ();
		ui_button_enemy_houdan_watch = GameObject.Find ("Button_enemy_houdan_watch").GetComponent<Button> ();
		ui_image_check_box_on = GameObject.Find ("Image_check_box_on").GetComponent<Image> ();
		ui_image_check_box_off = GameObject.Find ("Image_check_box_off").GetComponent<Image> ();

		// Both bonus families hide the opponent HP slider off screen to the left. Stages 10 to 12
		// show six carrier sprites; stages 30 to 32 fill slots 2 to 5 with battleship sprites
		// instead, so the slot order differs between the two families.
		if (bonus_stage_game > 9 && bonus_stage_game < 15) {
			ui_slider_enemy.transform.localPosition = new Vector3 (-10000.0f, 0.0f, 0.0f);
			ui_image_carrier_0 = GameObject.Find ("sprite_top_carrier_0").GetComponent<Image> ();
			ui_image_carrier_1 = GameObject.Find ("sprite_top_carrier_1").GetComponent<Image> ();
			ui_image_carrier_2 = GameObject.Find ("sprite_top_carrier_2").GetComponent<Image> ();
			ui_image_carrier_3 = GameObject.Find ("sprite_top_carrier_3").GetComponent<Image> ();
			ui_image_carrier_4 = GameObject.Find ("sprite_top_carrier_4").GetComponent<Image> ();
			ui_image_carrier_5 = GameObject.Find ("sprite_top_carrier_5").GetComponent<Image> ();
		} else if (bonus_stage_game > 25) {
			ui_slider_enemy.transform.localPosition = new Vector3 (-10000.0f, 0.0f, 0.0f);
			ui_image_carrier_0 = GameObject.Find ("sprite_top_carrier_0").GetComponent<Image> ();
			ui_image_carrier_1 = GameObject.Find ("sprite_top_carrier_1").GetComponent<Image> ();
			ui_image_carrier_2 = GameObject.Find ("sprite_top_yamato").GetComponent<Image> ();
			ui_image_carrier_3 = GameObject.Find ("sprite_top_yamato1").GetComponent<Image> ();
			ui_image_carrier_4 = GameObject.Find ("sprite_top_yamato2").GetComponent<Image> ();
			ui_image_carrier_5 = GameObject.Find ("sprite_top_yamato3").GetComponent<Image> ();
		}
		// this parameter contributes to the game level
		battle_field_x_min = 100.0f;
		// The player's ship spawns with x in [x_min, x_max] and the opponent spawns in the
		// mirrored negative band, so the two ships always start at least 2 * x_min apart in x: 200
		// at level 0, 600 at level 1 and 1000 at level 2.
		battle_field_x_max = 1000.0f;
		battle_field_z = 1000.0f;
		if (game_manager.gamegod_my_level == 1) {
			battle_field_x_min = 300.0f;
		}
		if (game_manager.gamegod_my_level == 2) {
			battle_field_x_min = 500.0f;
		}

		// Generic First Parameter Initialize
		all_fire_control = 0.0f;
		// Shared per-ship state, reset on both branches before the side-specific setup.
		fluctuating_time = 0.0f;
		myship_fire_trigger = 0;
		myship_fire_trigger_delaytime = 1.7f;
		fire_sound_enable = 1;
		right_canon = 0;
		left_canon = 0;
		up_canon = 0;
		down_canon = 0;
		my_fire_distance = 500.0f;
		my_fire_angle = 0.0f;
		myship_fire_canon_reloadtime = 15.0f;
		canon_reloadsound_enable = 1;
		target_change_trigger_direction = 0;
		deltaangle = 0.0f;
		enemy_sound_fire_oneshot = 1;
		ship_HP = 100.0f;
		ship_prior_HP = ship_HP;
		zero_HP_timer = 0.0f;
		gameend_request = 0;
		gametime_over = 0;
		// First one-second tick is due one second after Start.
		nextTime = Time.time + 1;
		enemy_distance = 0.0f;
		// Transform.Find searches only direct children, so a "move_target" child must sit directly
		// under this ship.
		g_move_target = gameObject.transform.Find ("move_target").gameObject;
		running_time = 0.0f;
		move_speed = 10.0f;
		move_speed_max = 10.0f;
		houdan_initial_speed_factor = 1.0f;
		houdan_energy_factor = 1.0f;
		armor_strength_factor = 1.0f;
		houdan_loading_time_factor = 1.0f;
		myship_identify = 0;
		fire_target_x = 0.0f;
		fire_target_z = 0.0f;
		first_time_process = 0;
		gravity_acceleration = 5.0f;
		houdan_initial_speed = 100.0f;
		houdan_arraival_time = 0.0f;
		enemy_houdan_time = 0.0f;
		enemy_houdan_time_count_ena = 0;
		enemy_fire_distance = 0.0f;
		inner_asin = 0.0f;
		upper_angle = 0.0f;
		ship_sink_once_ena = 1;
		critical_smoke_ena = 1;
		collision_receive = 0;
		collision_receive_ena = 1;
		collision_send_ena = 1;
		sunk_sound_oneshot_ena = 1;
		carriers_display_scan_id = 0;
		zero_carriers_hp_timer = 0.0f;

		// The order of AudioSource components on the object gives each one its meaning. Indices 0
		// to 2 are shared by both ships; the player ship also reads 3 to 13, plus 14 on bonus
		// stages, and the opponent reads 3 as its win gong. Too few components throws
		// IndexOutOfRangeException.
		AudioSource[] audio_sources = GetComponents<AudioSource>();
		sound_my_fire = audio_sources[0];
		sound_enemy_fire = audio_sources[1];
		sound_enemy_chakudan = audio_sources[2];

	

		// The player ship is recognised only by its object name.
		if (transform.name == "myyamato") {
			myship_identify = 1;
		}

		if (myship_identify == 1) {
			//自艦の挙動を操る
			if (game_manager.gamegod_debug_debugmode == 0) {
				GameObject.Find ("button_magic_win").GetComponent<Button> ().gameObject.SetActive (false);
				GameObject.Find ("button_magic_lose").GetComponent<Button> ().gameObject.SetActive (false);
			}
			// The finish button is looked up and hidden only outside bonus stages; training mode
			// re-enables it further down.
			if (game_manager.gamegod_bonus_stage < 9) {
				ui_button_training_battle_finish = GameObject.Find ("button_training_battle_finish").GetComponent<Button> ();
				ui_button_training_battle_finish.gameObject.SetActive (false);
			}
			sound_houdan_loading = audio_sources[3];
			sound_starboard = audio_sources[4];
			sound_port = audio_sources[5];
			sound_steady = audio_sources[6];
			sound_full_speed = audio_sources[7];
			sound_half_speed = audio_sources[8];
			sound_stop = audio_sources[9];
			sound_gong_fight = audio_sources[10];
			sound_gong_you_win = audio_sources[11];
			sound_gong_you_lose = audio_sources[12];
			sound_gong_timeout = audio_sources[13];
			// Index 14 is read only on bonus stages, so the ordinary player ship needs just
			// fourteen sources.
			if (game_manager.gamegod_bonus_stage > 9) {
				sound_big_explosion = audio_sources [14];
			}

			g_enemy_battleship = GameObject.Find ("enemyyamato");
			g_mygame_manager = GameObject.Find("GameMaster");

			// Hull 0 gets the Yamato prefab with steering factor 1; any other selection gets the
			// Iowa prefab with factor 2.
			if (gamegod_myship_select_copy == 0) {
				g_my_ship_mesh = UnityEngine.Object.Instantiate (prefab_yamato_mesh, new Vector3 (0f, 0f, 0f), Quaternion.Euler (0.0f, 0f, 0f));
				myship = 0;
				my_ship_text = "Your YAMATO : ";
				myship_steering_factor = 1.0f;
			} else {
				g_my_ship_mesh = UnityEngine.Object.Instantiate (prefab_iowa_mesh, new Vector3 (0f, 0f, 0f), Quaternion.Euler (0.0f, 0f, 0f));
				myship = 1;
				my_ship_text = "Your IOWA : ";
				myship_steering_factor = 2.0f;
			}
			// After reparenting, the local position and rotation are reset so the mesh sits
			// exactly on the ship's origin and heading.
			g_my_ship_mesh.transform.parent = transform;
			g_my_ship_mesh.transform.localPosition = new Vector3 (0f, 0f, 0f);
			g_my_ship_mesh.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);

			//房　数
			if (game_manager.gamegod_training_battle_mode == 0) {
				myship_this_battle_houdan_num = game_manager.gamegod_this_battle_houdan;
				game_manager.gamegod_this_battle_houdan = 0;
				PlayerPrefs.SetInt ("41", game_manager.gamegod_this_battle_houdan);
			} else {
				myship_this_battle_houdan_num = 90;
				ui_image_training_info_panel = GameObject.Find ("Image_training_info_panel").GetComponent<Image> ();
				ui_image_training_pointer = GameObject.Find ("Image_training_pointer").GetComponent<Image> ();
				ui_text_training_explanation = GameObject.Find ("text_training_explanation").GetComponent<Text> ();
				ui_image_training_aiming_fig = GameObject.Find ("Image_training_aiming_fig").GetComponent<Image> ();
			}

			// Shells are split over three turrets, capped at 30 each (90 in all) without the
			// upgrade and 50 each (150) with it. Below the cap each turret gets a third of the
			// count less its remainder; a remainder of 1 goes to the third turret, a remainder of
			// 2 to the first and second. Example: 35 gives remainder 2 and 33 / 3 = 11, so 12, 12
			// and 11. Example: 100 without the upgrade hits the cap and becomes 30, 30 and 30.
			if (game_manager.gamegod_houdan_up == 0) {
				if (myship_this_battle_houdan_num >= 90) {
					houtou_1st_houdan_initial = 30;
					houtou_2nd_houdan_initial = 30;
					houtou_3rd_houdan_initial = 30;
				} else {
					int numrem = myship_this_battle_houdan_num % 3;
					houtou_1st_houdan_initial = (myship_this_battle_houdan_num - numrem) / 3;
					houtou_2nd_houdan_initial = (myship_this_battle_houdan_num - numrem) / 3;
					houtou_3rd_houdan_initial = (myship_this_battle_houdan_num - numrem) / 3;
					if (numrem == 1) {
						houtou_3rd_houdan_initial++;
					} else if (numrem == 2) {
						houtou_1st_houdan_initial++;
						houtou_2nd_houdan_initial++;
					}
				}
			} else {
				if (myship_this_battle_houdan_num >= 150) {
					houtou_1st_houdan_initial = 50;
					houtou_2nd_houdan_initial = 50;
					houtou_3rd_houdan_initial = 50;
				} else {
					int numrem = myship_this_battle_houdan_num % 3;
					houtou_1st_houdan_initial = (myship_this_battle_houdan_num - numrem) / 3;
					houtou_2nd_houdan_initial = (myship_this_battle_houdan_num - numrem) / 3;
					houtou_3rd_houdan_initial = (myship_this_battle_houdan_num - numrem) / 3;
					if (numrem == 1) {
						houtou_3rd_houdan_initial++;
					} else if (numrem == 2) {
						houtou_1st_houdan_initial++;
						houtou_2nd_houdan_initial++;
					}
				}
			}

			// Equals the loaded count below the cap; above the cap it is the capped total.
			myship_remain_houdan_num = houtou_1st_houdan_initial + houtou_2nd_houdan_initial + houtou_3rd_houdan_initial;
		
			// Yamato moves at up to 8 with all factors 1; Iowa moves at up to 10 with shell speed,
			// shell energy and armour at 0.8 and loading time at 0.7.
			if (gamegod_myship_select_copy == 0) {
				move_speed_max = 8.0f;
				move_speed = 8.0f;
				houdan_initial_speed_factor = 1.0f;
				houdan_energy_factor = 1.0f;
				armor_strength_factor = 1.0f;
				houdan_loading_time_factor = 1.0f;

			} else {
				move_speed_max = 10.0f;
				move_speed = 10.0f;
				houdan_initial_speed_factor = 0.8f;
				houdan_energy_factor = 0.8f;
				armor_strength_factor = 0.8f;
				houdan_loading_time_factor = 0.7f;
			}
			// Privilege value 72 raises shell energy by 30%, for example from 0.8 to 1.04 on Iowa.
			if (game_manager.gamegod_ads_privilege2 == 72) {
				houdan_energy_factor *= 1.3f;
			}
			// In a normal battle the position, the move target and the heading point are each
			// drawn independently in the positive-x band. Random.value lies in [0, 1], so z = 2 *
			// (0.5 - r) * z_max lies in [-1000, 1000]; with x_min 100 and r = 0.5, x = 550.
			if (bonus_stage_game < 10) {
				g_fire_target = GameObject.Find ("myyamato_fire_target_null");
				transform.position = new Vector3 (Random.value * (battle_field_x_max - battle_field_x_min) + battle_field_x_min, 0f, 2 * (0.5f - Random.value) * battle_field_z);
				g_move_target.transform.position = new Vector3 (Random.value * (battle_field_x_max - battle_field_x_min) + battle_field_x_min, 0f, 2 * (0.5f - Random.value) * battle_field_z);
				target_x = Random.value * (battle_field_x_max - battle_field_x_min) + battle_field_x_min;
				target_z = 2 * (0.5f - Random.value) * battle_field_z;
				target_position = new Vector3 (target_x, 0f, target_z);
				transform.LookAt (target_position);
				if (game_manager.gamegod_training_battle_mode == 1) {
					ui_button_training_battle_finish.gameObject.SetActive (true);
					training_info_initialize ();
				}
			} else if (bonus_stage_game < 19) {
				transform.position = new Vector3 (0f, 0f, 0f);
				transform.LookAt (new Vector3 (-1000f, 0f, 0f));
				g_fire_target = GameObject.Find ("myyamato_fire_target_null");
			} else {
				transform.position = new Vector3 (500.0f * (Random.value - 0.5f), 0f, 500.0f * (Random.value - 0.5f));
				transform.LookAt (new Vector3 (-1000.0f - Random.value * 1000.0f, 0f, 5000.0f * Random.value - 2000.0f));
				g_fire_target = GameObject.Find ("myyamato_fire_target_null");	
			}
			// The aim point starts my_fire_distance (500) ahead along the new heading; its x and z
			// are cached separately.
			g_fire_target.transform.position = transform.position + my_fire_distance * transform.forward;
			fire_target_x = g_fire_target.transform.position.x;
			fire_target_z = g_fire_target.transform.position.z;

			first_time_process = 1;
			// At start only the first two front lamps are lit, and the quit, exit, map mask and
			// all-gun sprites are hidden.
			ui_lamp_left_1.enabled = false;
			ui_lamp_left_2.enabled = false;
			ui_lamp_right_1.enabled = false;
			ui_lamp_right_2.enabled = false;
			ui_lamp_front_1.enabled = true;
			ui_lamp_front_2.enabled = true;
			ui_lamp_front_3.enabled = false;
			ui_button_quit.gameObject.SetActive (false);
			ui_button_exitscene.gameObject.SetActive (false);
			ui_map_panel_left.enabled = false;
			ui_map_panel_right.enabled = false;
			ui_sprite_all_gun_fire.enabled = false;

			// The ship starts at half its top speed, 4 for Yamato and 5 for Iowa. Each steering
			// and speed position starts equal to its pre_ copy.
			myship_forward_speed = move_speed_max / 2.0f;
			myship_steering_angle = 0.0f;
			myship_forward_speed_delta = 0.01f;
			myship_steering_angle_delta = 0.01f;
			ship_steering_position = 0;
			pre_ship_steering_position = 0;
			ship_speed_position = 2;
			pre_ship_speed_position = 2;
			ui_text_myship_status.text = "Ready";
			ui_text_myship_sunk.text = string.Empty;
			ui_text_myship_position.text = string.Empty;
			ui_text_FPS.text = string.Empty;
			carrier_hp_sum_final = 600.0f;
			bonus_result_display_status = 0;
			bonus_calc_enable = 1;
		} else {

			// The opponent reads index 3 as its win gong, so the opponent object needs only four
			// audio sources.
			sound_gong_you_win = audio_sources[3];

			g_my_battleship = GameObject.Find ("myyamato");
			ui_text_enemyship_status.text = "Ready";

			// The opponent label shows the level plus one, so level 0 reads "Level 1". The myship
			// field here holds the opponent's own hull type.
			if (gamegod_enemyship_select_copy == 0) {
				g_enemy_ship_mesh = UnityEngine.Object.Instantiate (prefab_yamato_mesh, new Vector3 (0f, 0f, 0f), Quaternion.Euler (0.0f, 0f, 0f));
				myship = 0;
				enemy_ship_text = "Opponent YAMATO( Level " + (game_manager.gamegod_my_level + 1).ToString () + ") : ";
				myship_steering_factor = 1.0f;
			} else {
				g_enemy_ship_mesh = UnityEngine.Object.Instantiate (prefab_iowa_mesh, new Vector3 (0f, 0f, 0f), Quaternion.Euler (0.0f, 0f, 0f));
				myship = 1;
				enemy_ship_text = "Opponent IOWA( Level " + (game_manager.gamegod_my_level + 1).ToString () + ") : ";
				myship_steering_factor = 2.0f;
			}
			// In training the scene's "targetship" object is moved under the opponent mesh, scaled
			// to 12 by 10 by 10 and raised 4 units.
			if (game_manager.gamegod_training_battle_mode == 1) {
				g_targetship = GameObject.Find ("targetship");
				g_targetship.transform.parent = g_enemy_ship_mesh.transform;
				g_targetship.transform.localScale = new Vector3 (12.0f, 10.0f, 10.0f);
				g_targetship.transform.localPosition = new Vector3 (0.0f, 4.0f, 0.0f);
			} 

			g_enemy_ship_mesh.transform.parent = transform;
			g_enemy_ship_mesh.transform.localPosition = new Vector3 (0f, 0f, 0f);
			g_enemy_ship_mesh.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
		
			//房　数
			enemyship_this_battle_houdan_num = 90;
			if (game_manager.gamegod_current_stage_level == 2) {
				enemyship_this_battle_houdan_num = 150;
			}

			if (gamegod_enemyship_select_copy == 0) {
				move_speed_max = 8.0f;
				move_speed = 8.0f;
				houdan_initial_speed_factor = 1.0f;
				houdan_energy_factor = 1.0f;
				armor_strength_factor = 1.0f;
				houdan_loading_time_factor = 1.0f;

			} else {
				move_speed_max = 10.0f;
				move_speed = 10.0f;
				houdan_initial_speed_factor = 0.8f;
				houdan_energy_factor = 0.8f;
				armor_strength_factor = 0.8f;
				houdan_loading_time_factor = 0.7f;
			}

			// level設定
			all_fire_control = -30;
			// Mirrors the player's spawn: with x_min 100, the opponent's x lies in [-1000, -100],
			// and z is drawn as for the player.
			transform.position = new Vector3 (-1 * Random.value * (battle_field_x_max - battle_field_x_min) - battle_field_x_min, 0f, 2 * (0.5f - Random.value) * battle_field_z);
			target_x = -1 * Random.value * (battle_field_x_max - battle_field_x_min) - battle_field_x_min;
			target_z = 2 * (0.5f - Random.value) * battle_field_z;
			g_move_target.transform.position = new Vector3 (target_x, 0f, target_z);
			target_position = new Vector3 (target_x, 0f, target_z);
			transform.LookAt (target_position);

			// Starting state for the opponent's steering and strategy logic.
			level2_anglechange_ena = 0;
			level2_steering_time = 2.0f;
			level2_steering_time_max = 10.0f;
			level2_steering_target_angle = 0.0f;
			level2_steering_target_angle_core = 0.0f;
			level2_steering_target_angle_max = 10.0f;
			level2_steering_target_relative_angle = 0.0f;
			ui_text_enemyship_sunk.text = string.Empty;
			level2_fight_mode = 0;
			level2_speed_target = 1.0f;
			level2_speed_delta_max = 1.0f;
			level2_strategy_timemode = 0;
			level2_strategy_time = 0.0f;

		} 
		// Level 0 gives the widest enemy errors and a 6 s loading delay, level 1 tightens them
		// with a 2 s delay, and any other level uses 0.01 enemy errors with no delay. The player's
		// cannon error shrinks less, from 0.05 to 0.03.
		target_change_trigger = 0;
		if (game_manager.gamegod_my_level == 0) {
			enemy_fire_system_error_rate_x = 0.1f;
			enemy_fire_system_error_rate_y = 0.1f;
			enemy_fire_system_error_range = 0.1f;
			enemy_canon_error_rate = 0.1f;
			my_canon_error_rate = 0.05f;
			my_canon_error_rate_default = 0.05f;
			enemy_seisha_counter = 5;
			enemy_loading_delay_time = 6.0f;
		} else if (game_manager.gamegod_my_level == 1) {
			enemy_fire_system_error_rate_x = 0.04f;
			enemy_fire_system_error_rate_y = 0.04f;
			enemy_fire_system_error_range = 0.05f;
			enemy_canon_error_rate = 0.04f;
			my_canon_error_rate = 0.04f;
			my_canon_error_rate_default = 0.04f;
			enemy_seisha_counter = 20;
			enemy_loading_delay_time = 2.0f;
		} else {
			enemy_fire_system_error_rate_x = 0.01f;
			enemy_fire_system_error_rate_y = 0.01f;
			enemy_fire_system_error_range = 0.01f;
			enemy_canon_error_rate = 0.01f;
			my_canon_error_rate = 0.03f;
			my_canon_error_rate_default = 0.03f;
			enemy_seisha_counter = 50;
			enemy_loading_delay_time = 0.0f;
		}
		// Privilege value 72 halves the enemy fire-system errors and cuts both cannon error rates
		// by 30%; at level 0 the enemy cannon error drops from 0.1 to 0.07 and the player's from
		// 0.05 to 0.035.
		if (game_manager.gamegod_ads_privilege2 == 72) {
			enemy_fire_system_error_rate_x *= 0.5f;
			enemy_fire_system_error_rate_y *= 0.5f;
			enemy_fire_system_error_range *= 0.5f;
			enemy_canon_error_rate *= 0.7f;
			my_canon_error_rate *= 0.7f;
			my_canon_error_rate_default *= 0.7f;
		}
		enemy_fire_number = 0;
		my_fire_number = 0;
		hit_fluctuating_time = 0.0f;
		HP_damage = 0.0f;
		enemyship_status_string = string.Empty;
		myship_status_string = string.Empty;
		my_ladder_status_string = string.Empty;
		my_screw_status_string = string.Empty;
		my_fire_range_status_string = string.Empty;
		damage_counter = 0;
		damage_counter_pre = 0;


		// myship holds this object's own hull. On the player object it always equals the
		// selection, so the mode there is 0. On the opponent object, opponent Yamato against a
		// player Iowa gives 1, opponent Iowa against a player Yamato gives 2, and matching hulls
		// give 0.
		if (myship == 0 && gamegod_myship_select_copy == 1) {
			level2_strategy_mode = 1;
		} else if (myship == 1 && gamegod_myship_select_copy == 0) {
			level2_strategy_mode = 2;
		} else {
			level2_strategy_mode = 0;
		}
		// The direction is +1 when Random.value exceeds 0.4, so about 60% of the time; otherwise
		// it is -1.
		level2_strategy_direction = -1.0f;
		if (Random.value > 0.4f) {
			level2_strategy_direction = 1.0f;
		}

		// Challenge mode is switched on with a probability of about 20%.
		level2_challenge_mode = 0;
		if (Random.value > 0.8f) {
			level2_challenge_mode = 1;
		}
		// In debug mode the chosen strategy and challenge values are shown in the position text.
		if (game_manager.gamegod_debug_debugmode == 1) {
			ui_text_myship_position.text = "S= " + level2_strategy_mode.ToString () + " : C= " + level2_challenge_mode.ToString ();
		}

		// Generic
		child_object_number_start = transform.GetChildCount();
		child_object_number_current = transform.GetChildCount() - child_object_number_start;
		text_dark_color = Color.blue;
		text_white_color = Color.white;
	
	}

}
