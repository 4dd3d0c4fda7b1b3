/*
 * Wraps Unity Ads rewarded-video playback for the menu and battle screens. ShowRewardedAd starts
 * the video and records which function asked for it. HandleShowResult turns the outcome into a
 * status code and, on a full view, sets a reward flag of 72 in game_manager. Callers poll
 * current_ads_status instead of getting a callback. Function IDs of 10 and up belong to battle
 * offers: game time is frozen while their video runs and unfrozen on every outcome.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;




public class Ads_video_bob_control : MonoBehaviour {

	public int current_select_function;
	public int current_ads_status;	// 0: Unknown 1: Ads Ready 2:Ads Not Ready, 3:successed, 4:skipped, 5:failed

	// Use this for initialization
	void Start () {
		current_select_function = 0;
		current_ads_status = 0;
	}

	/// <summary>
	/// Returns 1 when the video was started and 0 when the placement is not ready. Either way
	/// function_select and the status are stored, so a poller sees 1 or 2.
	/// </summary>
	public int ShowRewardedAd(int function_select)
	{
		Debug.Log("ShowRewardedAd command start");
		if (function_select >= 10) {
			// The battle is paused before the readiness check; a not-ready result lifts the
			// pause again.
			Time.timeScale = 0f;
		}

		if (Advertisement.IsReady("rewardedVideo"))
		{
			Debug.Log("Advertisement is ready");
			var options = new ShowOptions { resultCallback = HandleShowResult };
			// The function ID is saved before Show so the callback knows which reward flag to
			// set, even when it reports at once.
			current_select_function = function_select;
			current_ads_status = 1;
			Advertisement.Show("rewardedVideo", options);
			return 1;
		}else{
			Debug.Log("Advertisement is not ready");
			current_select_function = function_select;
			current_ads_status = 2;
			if (function_select >= 10) {
				Time.timeScale = 1f;
			}
			return 0;
		}
	}

	/// <summary>
	/// Unity Ads calls this with the outcome. Only the Finished branch grants anything: IDs 1-5 and
	/// 10-13 each set their own flag to 72, and any other ID sets no flag and logs an empty
	/// ads_function.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			current_ads_status = 3;

			string log_value = string.Empty;

			if (current_select_function == 1) {
				game_manager.gamegod_ads_privilege0 = 72;
				log_value = "menu_houdan_up";
			} else if (current_select_function == 2) {
				game_manager.gamegod_ads_privilege1 = 72;
				log_value = "menu_time_long";
			} else if (current_select_function == 3) {
				game_manager.gamegod_ads_privilege2 = 72;
				log_value = "menu_attack_up";
			} else if (current_select_function == 4) {
				game_manager.gamegod_ads_privilege3 = 72;
				log_value = "menu_defenses_up";
			} else if (current_select_function == 5) {
				game_manager.gamegod_ads_privilege4 = 72;
				log_value = "menu_special_stage";
			} else if (current_select_function == 10) {
				game_manager.gamegod_ads_battle_result_10 = 72;
				log_value = "battle_houdan_up";
			} else if (current_select_function == 11) {
				game_manager.gamegod_ads_battle_result_11 = 72;
				log_value = "battle_recover_damage";
			} else if (current_select_function == 12) {
				game_manager.gamegod_ads_battle_result_12 = 72;
				log_value = "battle_time_long";
			} else if (current_select_function == 13) {
				game_manager.gamegod_ads_battle_result_13 = 72;
				log_value = "battle_not_use";
			}

			if (current_select_function >= 10) {
				Time.timeScale = 1f;
			}

			// The analytics event is sent for every finished view, with the function label and the
			// current game number.
			string eventName = "ADS_finish";

			Dictionary<string, object> eventParam = new Dictionary<string, object>();
			eventParam.Add("ads_function",log_value);
			eventParam.Add("ads_game_num", game_manager.gamegod_game_num);
			Analytics.CustomEvent (eventName, eventParam);


			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			current_ads_status = 4;

			if (current_select_function >= 10) {
				Time.timeScale = 1f;
			}
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			current_ads_status = 5;
			if (current_select_function >= 10) {
				Time.timeScale = 1f;
			}
			break;
		}
	}
}
