/*
 * Runs the in-battle rewarded-video offers for the player's ship. ads_battle_condition_detect
 * raises offer 10, 11 or 12 from shell, damage and time checks, through ads_battle_request, which
 * opens one offer at a time. ads_battle_operation_in_onesecond then moves the shared panel through
 * its phases: countdown (1), waiting on the video (2), result message (3) and back to idle (0).
 * The accept and no-thanks handlers react to the buttons. Each offer also has its own status: 1
 * offered, 2 video started, 3 reward given, 5 closed.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ship_navigate : MonoBehaviour {

/////////////////////////////////////////
	void ads_battle_condition_detect(){
		// Checks run only for the ship with myship_identify 1. Several offers can qualify in one
		// call, but ads_battle_request ignores requests while a panel is open, so the first one
		// checked wins, in the order 10, 11, 12.
		if (myship_identify == 1) {
			int gun_fail_count;
			gun_fail_count = 0;

			if (
				transform.Find ("main houtou f1").GetComponent<houtou_control>().front_houtou_houdan_num <= 0) {
				gun_fail_count++;
			}
			if (
				transform.Find ("main houtou f2").GetComponent<houtou_control>().front_houtou_houdan_num <= 0) {
				gun_fail_count++;
			}
			if (
				transform.Find ("main houtou r1").GetComponent<houtou_control>().rear_houtou_houdan_num <= 0) {
				gun_fail_count++;
			}
			// Offer 10 needs at least two of the three turrets to be empty. For example, f1 and r1
			// at 0 shells give a count of 2. Front turrets are tested on the front shell count and
			// the rear turret on the rear count.
			if (gun_fail_count >= 2 && ads_battle10_status == 0) {
				ads_battle_request (10);
			}

			int engine_down_count;
			int gun_fail_count2;
			engine_down_count = 0;
			gun_fail_count2 = 0;
			// A screw or steering factor under 0.5 counts as engine damage, and one such factor is
			// enough for offer 11.
			if (ship_screw_factor < 0.5f) {
				engine_down_count++;
			}
			if (ship_steering_factor < 0.5f) {
				engine_down_count++;
			}

			canon_houtou_ship_status = 0;
			if (
				transform.Find ("main houtou f1").GetComponent<houtou_control>().gun1_fail != 0
			    ) {
				gun_fail_count2++;
			}
			if (
				transform.Find ("main houtou f2").GetComponent<houtou_control>().gun2_fail != 0
			    ) {
				gun_fail_count2++;
			}
			if (
				transform.Find ("main houtou r1").GetComponent<houtou_control>().gun3_fail != 0
			    ) {
				gun_fail_count2++;
			}

			// Offer 11 also opens when two or more turrets report a gun failure.
			if(engine_down_count >= 1 || gun_fail_count2 >= 2){
				if (ads_battle11_status == 0) {
					ads_battle_request (11);
				}

			}

			//remaining_game_time
			GameObject g_main_camera = GameObject.Find ("Main Camera");

			// Offer 12 opens when remaining_game_time, read from the GameMaster under the Main
			// Camera, drops below 60.
			if(
				g_main_camera.transform.Find ("GameMaster").GetComponent<GameMaster>().remaining_game_time < 60
			   && 
				ads_battle12_status == 0
			)
			{
				ads_battle_request(12);
			}
		
		}

	}


	/// <summary>
	/// Advances the panel phase by one step per call. The timer counts calls, so the durations
	/// below are in calls.
	/// </summary>
	void ads_battle_operation_in_onesecond(){


		if(ads_battle_status == 1){
			ads_battle_timer++;

			// The offer stays hidden for the first five calls. At call 5 the panel moves to the
			// centre, the buttons are uncovered and the countdown shows 25 - 5 = 20.
			if (ads_battle_timer == 5) {
				ui_image_ads_battle_background.rectTransform.localPosition = new Vector3 (0, 0, 0);
				ui_text_ads_battle_decisiontime.text = (25-ads_battle_timer).ToString();
				ui_image_ads_battle_buttoncover.enabled = false;
			}
			else if (ads_battle_timer > 5 && ads_battle_timer < 25) {
				// Calls 6 to 24 show 19 down to 1.
				ui_text_ads_battle_decisiontime.text = (25-ads_battle_timer).ToString();
			}
			else if (ads_battle_timer >= 25) {
				// At call 25 an unanswered offer is declined, as if the player had pressed no
				// thanks.
				On_ads_battle_nothanks ();
			}
		}
		else if(ads_battle_status == 2){
			ui_text_ads_battle_decisiontime.text = string.Empty;
			ui_image_ads_battle_buttoncover.enabled = true;

			int ads_status;
			// Status 1 means the video is still running, so this phase holds until the callback
			// changes it. ShowRewardedAd set the status to 1 before phase 2 began, so a value left
			// from an earlier video does not carry over.
			ads_status = ui_image_ads_battle_background.GetComponent<Ads_video_bob_control>().current_ads_status;
			if (ads_status == 0) {
				//nothing to do
			} else if (ads_status == 1) {
				ads_status = 0;
			} else if (ads_status == 2) {
				ads_status = 0;

				if (game_manager.gamegod_systemlanguage == 1) {
					ui_text_ads_battle_description.text = "広告ビデオサービスが停止中 \n 後ほど再試行願います";
				} else {
					ui_text_ads_battle_description.text = "Ads Function is not Ready. \n Please Retry Later";
				}

				// Every result branch moves to phase 3 with the timer at 30. The message then
				// stays for five calls before phase 3 hides the panel at 35.
				ads_battle_status = 3;
				ads_battle_timer = 30;
			} else if (ads_status == 3) {
				ads_status = 0;

				Debug.Log ("Ads Video normal finished **** ");

				// A reward is applied only when the offer's video was started (status 2) and the
				// callback set its flag to 72. Setting the flag to 100 stops this branch from
				// matching it again. Offer 13 gets only the status change here.
				if (ads_battle10_status == 2 && game_manager.gamegod_ads_battle_result_10 == 72) {
					ads_battle10_status = 3;
					ads_battle_status = 3;
					service_ads_battle_recover_shell ();
					game_manager.gamegod_ads_battle_result_10 = 100;
				} else if (ads_battle11_status == 2 && game_manager.gamegod_ads_battle_result_11 == 72) {
					ads_battle11_status = 3;
					ads_battle_status = 3;
					service_ads_battle_recover_damage ();
					game_manager.gamegod_ads_battle_result_11 = 100;

				} else if (ads_battle12_status == 2 && game_manager.gamegod_ads_battle_result_12 == 72) {
					ads_battle12_status = 3;
					ads_battle_status = 3;
					service_ads_battle_recover_battletime ();
					game_manager.gamegod_ads_battle_result_12 = 100;
				} else if (ads_battle13_status == 2 && game_manager.gamegod_ads_battle_result_13 == 72) {
					ads_battle13_status = 3;
					ads_battle_status = 3;
					game_manager.gamegod_ads_battle_result_13 = 100;
				}



				if (game_manager.gamegod_systemlanguage == 1) {
					ui_text_ads_battle_description.text = "広告視聴ありがとうございました。\n 回復作業が完了しました。";
				} else {
					ui_text_ads_battle_description.text = "Thanks for watching ADs Video. \nSuccessfully Recovery was finished.";
				}
				ads_battle_timer = 30;
			} else if (ads_status == 4) {
				// A skipped video leaves the offer at status 2, and phase 3 later closes it to 5
				// with no reward.
				if (game_manager.gamegod_systemlanguage == 1) {
					ui_text_ads_battle_description.text = "広告ビデオが中断されました。 \n 緊急支援能力を獲得できません";
				} else {
					ui_text_ads_battle_description.text = "Video Play was skipped. \n You cannot get Rescue Ability";
				}
				ads_status = 0;

				ads_battle_status = 3;
				ads_battle_timer = 30;
			} else if (ads_status == 5) {
				if (game_manager.gamegod_systemlanguage == 1) {
					ui_text_ads_battle_description.text = "広告ビデオ再生に失敗しました \n 後ほど再試行願います";
				} else {
					ui_text_ads_battle_description.text = "Video Play was failed. \n Please Retry Later";
				}
				ads_status = 0;

				ads_battle_status = 3;
				ads_battle_timer = 30;
			}
		}
		else if(ads_battle_status == 3){
			ads_battle_timer++;
			// The first offer found in status 3, or still in 2 when its video was not ready,
			// skipped or failed, moves to 5. The panel is then moved far off screen at y = 10000,
			// which hides it without disabling it.
			if (ads_battle_timer >= 35) {
				if (ads_battle10_status == 3 || ads_battle10_status == 2) {
					ads_battle10_status = 5;
					ads_battle_status = 0;
	
				}
				else if(ads_battle11_status == 3 || ads_battle11_status == 2){
					ads_battle11_status = 5;
					ads_battle_status = 0;

				}
				else if(ads_battle12_status == 3 || ads_battle12_status == 2){
					ads_battle12_status = 5;
					ads_battle_status = 0;
					
				}
				else if(ads_battle13_status == 3 || ads_battle13_status == 2){
					ads_battle13_status = 5;
					ads_battle_status = 0;
				}
				ui_image_ads_battle_background.rectTransform.localPosition = new Vector3 (0, 10000, 0);

				ui_text_ads_battle_title.text = string.Empty;
				ads_battle_timer = 0;
			}
		}


	}

	/// <summary>
	/// Acts only during the countdown, and only on the first offer at status 1. If ShowRewardedAd
	/// returns 0, the statuses stay as they are, so the countdown goes on and the player may press
	/// again.
	/// </summary>
	public void On_ads_battle_accept(){

		if(ads_battle_status == 1){

			if (ads_battle10_status == 1) {
				if (ui_image_ads_battle_background.GetComponent<Ads_video_bob_control> ().ShowRewardedAd (10) == 1) {
					ads_battle10_status = 2;
					ads_battle_status = 2;
				}
			} else if (ads_battle11_status == 1) {
				if (ui_image_ads_battle_background.GetComponent<Ads_video_bob_control> ().ShowRewardedAd (11) == 1) {
					ads_battle11_status = 2;
					ads_battle_status = 2;
				}
			} else if (ads_battle12_status == 1) {
				if (ui_image_ads_battle_background.GetComponent<Ads_video_bob_control> ().ShowRewardedAd (12) == 1) {
					ads_battle12_status = 2;
					ads_battle_status = 2;
				}
			} else if (ads_battle13_status == 1) {
				if (ui_image_ads_battle_background.GetComponent<Ads_video_bob_control> ().ShowRewardedAd (13) == 1) {
					ads_battle13_status = 2;
					ads_battle_status = 2;
				}
			}
		}
	}
		
	/// <summary>
	/// Moves the offered one to status 5, which keeps it from being requested again because
	/// requests need status 0. The panel is then hidden by moving it to y = 10000.
	/// </summary>
	public void On_ads_battle_nothanks(){

		if(ads_battle_status == 1){

			if (ads_battle10_status == 1) {
				ads_battle10_status = 5;
				ads_battle_status = 0;
			} else if (ads_battle11_status == 1) {
				ads_battle11_status = 5;
				ads_battle_status = 0;
			} else if (ads_battle12_status == 1) {
				ads_battle12_status = 5;
				ads_battle_status = 0;
			} else if (ads_battle13_status == 1) {
				ads_battle13_status = 5;
				ads_battle_status = 0;
			}


			ui_image_ads_battle_background.rectTransform.localPosition = new Vector3 (0, 10000, 0);
			ui_text_ads_battle_title.text = string.Empty;
		}
	}




	/// <summary>
	/// Opens an offer only when no panel is active, the game is not in training battle mode and
	/// that offer is still at 0. It puts the panel in phase 1 with the timer at 0 and fills in the
	/// title and description. Language 0 gets English text and any other value gets Japanese.
	/// </summary>
	void ads_battle_request(int request_id){
		if(ads_battle_status == 0 && game_manager.gamegod_training_battle_mode == 0){
		if (request_id == 10) {
			if (ads_battle10_status == 0) {
					ads_battle10_status = 1;
					ads_battle_status = 1;
					ads_battle_timer = 0;
					if (game_manager.gamegod_systemlanguage == 0) {
						ui_text_ads_battle_title.text = "SPECIAL RECOVERY PROPOSAL:\nGUN SHELL ERGENCY SUPPLY";
						ui_text_ads_battle_description.text = "No shells remain.\nAds Video fully can supply your shells.(18-30 shells)\n\nWATCH ADS VIDEO FULLLY & SUPPLY SHELLS?";
					} else {
						ui_text_ads_battle_title.text = "緊急特別提案:\n緊急砲弾補給";
						ui_text_ads_battle_description.text = "残り砲弾がなくなりました。 \nしかし、広告ビデオを完全視聴頂くことで、砲弾を緊急補給することができます。(18-30砲弾)\n\n広告ビデオ視聴することで、砲弾補給を図りますか？";
					}
			}
		}
		else if (request_id == 11) {
			if (ads_battle11_status == 0) {
					ads_battle11_status = 1;
					ads_battle_status = 1;
					ads_battle_timer = 0;
					if (game_manager.gamegod_systemlanguage == 0) {
						ui_text_ads_battle_title.text = "SPECIAL RECOVERY PROPOSAL:\nDAMAGE RECOVERY";
						ui_text_ads_battle_description.text = "Your Battleship was seriously damaged. \nBut watching Ads Video fully can recover dameges Screw, Rader, Gun-Batteries will be Full recover\nWATCH ADS VIDEO FULLLY & RECOVER DAMAGE?";
					} else {
						ui_text_ads_battle_title.text = "緊急特別提案:\n戦艦損害の緊急復旧";
						ui_text_ads_battle_description.text = "あなたの戦艦は壊滅的な被害を受けました。 \nしかし、広告ビデオを完全視聴頂くことで、緊急的な修復作業を行うことができます。 スクリュー、舵の修復に加え、砲塔の修復および戦艦全体HPの改善を実現できます。\n広告ビデオ視聴することで、航空母艦回復を図りますか？";
					}
			}
		}
		else if (request_id == 12) {
			if (ads_battle12_status == 0) {
					ads_battle12_status = 1;
					ads_battle_status = 1;
					ads_battle_timer = 0;
					if (game_manager.gamegod_systemlanguage == 0) {
						ui_text_ads_battle_title.text = "SPECIAL RECOVERY PROPOSAL:\nBATTLE TIME EXTENTION";
						ui_text_ads_battle_description.text = "Battle time is almost over. \nBut watching Ads Video fully can extend battle time; +200 Seconds \n\nWATCH ADS VIDEO FULLLY & RECOVER?";
					} else {
						ui_text_ads_battle_title.text = "緊急特別提案:\n戦闘時間延長";
						ui_text_ads_battle_description.text = "戦闘時間の終了が迫っています。\nしかし、広告ビデオを完全視聴頂くことで、200秒戦闘時間を延長することが可能です。\n\n広告ビデオ視聴することで、確実な脱出を図りますか？";
					}
			}
		}
		else if (request_id == 13) {
			if (ads_battle13_status == 100000) {
					ads_battle13_status = 1;
					ads_battle_status = 1;
					ads_battle_timer = 0;
					if (game_manager.gamegod_systemlanguage == 0) {
					ui_text_ads_battle_title.text = "SPECIAL RECOVERY PROPOSAL:\nATTACK GROUP RECOVERY FROM LOST";
					ui_text_ads_battle_description.text = "A significant number of your ATTACK GROUP could not reach this battle area. \nBut watching Ads Video fully can make your lost ATTACK GROUP surely reach this sea battle area soon.\n\nWATCH ADS VIDEO FULLLY & RECOVER?";
				} else {
					ui_text_ads_battle_title.text = "緊急特別提案:\n迷子攻撃部隊の誘導";
					ui_text_ads_battle_description.text = "かなりの数の攻撃部隊が迷子になり戦闘海域に到着できていません。 \nしかし、広告ビデオを完全視聴頂くことで、少ない被害でこの戦闘海域からの確実に脱出することが可能となります。\n\n広告ビデオ視聴することで、迷子攻撃部隊を回復しますか？";
				}
			}
		}

		}
	}


	/// <summary>
	/// Test hook: factors of 0.1 are under the 0.5 limit in ads_battle_condition_detect, so the
	/// next check can raise offer 11. It also sets the gun1 and gun2 fail requests.
	/// </summary>
	public void OnTestAdsBattle(){
		ship_screw_factor = 0.1f;
		ship_steering_factor = 0.1f;
		gun1_fail_request = 1;
		gun2_fail_request = 1;
	}


}
