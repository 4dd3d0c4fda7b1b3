/*
 * Two copies of this component run in one scene: the object named "GameMaster" is the main copy
 * (myship_identify 1), and any other copy looks that object up as its counterpart. Each copy
 * samples the ship it tracks once a second into per-second arrays. When time runs out or a ship
 * raises gameend_request, the main copy switches the camera to map view and calls
 * OnHistorianMapDraw on both copies. Each copy then draws its track with the LineRenderer, places
 * markers where HP fell, and starts a replay in Update at 0.1 s per sample. The main copy also
 * collects per-shot records through Houdan_data_push and turns them into statistics, final HP, the
 * result text and the counters held in game_manager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The only data one copy reads from the other is the event_*_position bounds, fetched through
/// GetComponent&lt;GameMaster&gt;() when the map is drawn.
/// </summary>
public class GameMaster : MonoBehaviour {
    //ゲームマスタークラス
    public const int GAME_TOTAL_TIME = 600;
    /// <summary>
    /// Match lengths are counted in one-second samples. Start uses NORMAL by default and MAX for
    /// the long-game ticket or a bonus stage, and every per-second array gets this length plus
    /// ads_battle_time_bonus slots.
    /// </summary>
    public const int GAME_TOTAL_TIME_NORMAL = 300;
    public const int GAME_TOTAL_TIME_MAX = 801;

    /// <summary>
    /// Capacity of the shot log; once all 400 slots are filled, Houdan_data_push drops further
    /// records.
    /// </summary>
    public const int HOUDAN_DATA_NUMBER = 400;
    public const int HOUDAN_DATA_NUMBER_NORMA = 200;
    public const int HOUDAN_DATA_NUMBER_MAX = 400;
    /// <summary>
    /// World coordinates are divided by this to get map coordinates, so x = 1000 becomes 50 map
    /// units before the centring offset is applied.
    /// </summary>
    public const float MAP_GAIN_DISTANCE = 20.0f;
    /// <summary>
    /// The border objects are placed on these lines once the ship passes ±2800 on an axis.
    /// </summary>
    public const float BORDER_X_MAX_COPY = 3000.0f;
    public const float BORDER_X_MIN_COPY = -3000.0f;
    public const float BORDER_Y_MAX_COPY = 3000.0f;
    public const float BORDER_Y_MIN_COPY = -3000.0f;
    /// <summary>
    /// Set to 1 while the map is shown and back to 0 when OnHistorianMapDraw hides it.
    /// </summary>
    public int map_sprite_enable;
    /// <summary>
    /// Recomputed on each sample by the main copy: 1 when the ship is beyond ±2800 on either axis,
    /// otherwise 0.
    /// </summary>
    public int out_of_area;//赤枠
    /// <summary>
    /// Holds 10000 until the first sample, then the total length minus the samples taken, for
    /// example 300 - 1 = 299.
    /// </summary>
    public int remaining_game_time;
    public int game_time_step;
    /// <summary>
    /// Becomes 1 when the end condition is met and is never cleared here.
    /// </summary>
    public int game_time_up;//時間切れフラグ

    /// <summary>
    /// 1 for the main copy, 0 for the counterpart; it decides which setup, UI and scoring steps
    /// run.
    /// </summary>
    public int myship_identify;

    /// <summary>
    /// Bounding box of every sampled position, using world x and world z. It is later merged with
    /// the counterpart's box so that both tracks share one map centre.
    /// </summary>
    public float event_max_position_x;
    public float event_min_position_x;
    public float event_max_position_y;
    public float event_min_position_y;
    /// <summary>
    /// 1 marks a second that was sampled; only marked slots get a line vertex.
    /// </summary>
    int[] historian_data_status;
    /// <summary>
    /// Stores world x in .x and world z in .y.
    /// </summary>
    Vector2[] myship_position;
    float[] myship_direction_y;
	float[] myship_HP;
    /// <summary>
    /// Counts samples in step with game_time_step. It becomes the vertex count and sets the replay
    /// length.
    /// </summary>
    int drawed_point;
    /// <summary>
    /// Guards the end sequence so that the map is drawn only once.
    /// </summary>
    int map_display_oneshot;

    public GameObject g_my_battleship;
    public GameObject g_enemy_battleship;
    public GameObject g_my_statistic_panel;
    public GameObject g_enemy_statistic_panel;
    public GameObject g_gamemaster_enemy;
    public GameObject g_boder_object_x;
    public GameObject g_boder_object_z;

    /// <summary>
    /// Its enabled flag also serves as the mode switch: Update replays only while it is on, and
    /// OnHistorianMapDraw toggles it.
    /// </summary>
    LineRenderer linerenderer;
    //リアプレイ用
    public GameObject prefab_meichu_panel;
    public GameObject prefab_meichu_small_panel;
    public GameObject prefab_meichu_micro_panel;
    public GameObject prefab_chinbotu_panel;
    public GameObject prefab_myship_panel;
    public GameObject prefab_hazure_panel;

    /// <summary>
    /// The moving replay marker; it is created when the replay starts and destroyed at the last
    /// step.
    /// </summary>
    public GameObject g_ship_panelx;
    //以下最終報道用
    public GameObject g_carrier_0;
    public GameObject g_carrier_1;
    public GameObject g_carrier_2;
    public GameObject g_carrier_3;
    public GameObject g_carrier_4;
    public GameObject g_carrier_5;

    public Text ui_text_gametime;
    public Text ui_text_mystatistics;
    public Text ui_text_enemystatistics;
    public Text ui_text_mywinpoint;
    public Text ui_text_gameresult;

    public int replay_step;
    public int replay_step_max;
    public int game_total_time_copy;

    public float replay_time;
    public float replay_time_max;

    /// <summary>
    /// Accumulates frame time between samples.
    /// </summary>
    float timer_1second = 0.0f;
    /// <summary>
    /// Extra slots added to every per-second array beyond the match length; with 300 and 200 each
    /// array has 500 slots.
    /// </summary>
    public int ads_battle_time_bonus = 200;

    /// <summary>
    /// Centre of the merged bounding box in map units; it is subtracted from every drawn position.
    /// </summary>
    float offset_x, offset_y;

    /// <summary>
    /// Parallel arrays indexed by houdan_data_pointer. A status of -1 marks an empty slot; 0 is
    /// counted as an opponent shot and any other value as an own shot.
    /// </summary>
    int[] h_status_array;
    int[] h_time_array;
    int[] h_hit_array;//当たりでなければ0, あたりなら1。以下はあたり前提のデータ
    float[] h_HP_array;
    float[] h_error_distance_array;
    float[] h_fire_distance_array;
    float[] h_x_err_array;
    float[] h_y_err_array;

    /// <summary>
    /// Index of the next free slot in the shot log; it only ever increases.
    /// </summary>
    public int houdan_data_pointer;

    /// <summary>
    /// Both start at 100, are reduced by logged hit damage, and are then capped by each ship's live
    /// HP.
    /// </summary>
    public float final_myship_HP;
    public float final_enemyship_HP;

    /// <summary>
    /// The scoring fields are filled in OnHistorianMapDraw. my_hp_point and enemy_hp_point hold HP
    /// in bands of 20, from 0 to 5.
    /// </summary>
    int my_win_bonus_point;
    int my_win_total_point;
    int my_win_point;
    int my_hp_point;
    int enemy_hp_point;

    /// <summary>
    /// Copied from each ship's ship_navigate on every sample taken by the main copy.
    /// </summary>
    int my_ship_gameend_request;
    int enemy_ship_gameend_request;
    /// <summary>
    /// Set to 1 when the end sequence runs. It stops sampling and arms the delayed scene load in
    /// Update.
    /// </summary>
    int battle_end_ena;

    /// <summary>
    /// 0/1 flags for the current match, added to the per-stage counters in game_manager.
    /// </summary>
    int temp_battle_num;
    int temp_win;
    int temp_win_point;
    int temp_ko_win;
    int temp_draw;
    int temp_lose;
    int temp_ko_lose;
    int bonus_debug_carrier_suicide_time;

	// Use this for initialization
	void Start () {
        // The role comes only from the object name: "GameMaster" becomes the main copy and looks
        // up "GameMaster2", and every other name looks up "GameMaster".
        myship_identify = 0;
        if (transform.name == "GameMaster")
        {
            myship_identify = 1;
            g_gamemaster_enemy = GameObject.Find("GameMaster2");
            
        }else{
            g_gamemaster_enemy = GameObject.Find("GameMaster");
        }

        // Later checks override earlier ones in order, so the debug length of 70 is replaced by
        // 801 when the ticket or a bonus stage above 9 applies.
        game_total_time_copy = GAME_TOTAL_TIME_NORMAL;
        if (game_manager.gamegod_debug_shorttime == 1)
        {
            game_total_time_copy = 70;
        }

        // 72 acts as a one-match ticket for the long game. The main instance clears it at its
        // first sample, after both instances have read it, so the extended time applies to this
        // match only.
        if (game_manager.gamegod_ads_privilege1 == 72)
        {
            game_total_time_copy = GAME_TOTAL_TIME_MAX;
        }

        // Only bonus stages above 9 fetch the six carriers by name. These fields are otherwise
        // left as they were set on the object.
        if (game_manager.gamegod_bonus_stage > 9)
        {
            game_total_time_copy = GAME_TOTAL_TIME_MAX;
            bonus_debug_carrier_suicide_time = 100000;
            g_carrier_0 = GameObject.Find("enemy_carrier_1");
            g_carrier_1 = GameObject.Find("enemy_carrier_2");
            g_carrier_2 = GameObject.Find("enemy_carrier_3");
            g_carrier_3 = GameObject.Find("enemy_carrier_4");
            g_carrier_4 = GameObject.Find("enemy_carrier_5");
            g_carrier_5 = GameObject.Find("enemy_carrier_6");
        }

        // Scoring subtracts logged hit damage from these starting values.
        final_myship_HP = 100.0f;
        final_enemyship_HP = 100.0f;

        houdan_data_pointer = 0;
        map_sprite_enable = 0;
        remaining_game_time = 10000;
        out_of_area = 0;

        // The bounds start inverted (max -300, min 300). A first sample inside ±300 therefore
        // replaces both sides, while the box always spans at least from -300 to 300.
        event_max_position_x = -300.0f;
        event_min_position_x = 300.0f;
        event_max_position_y = -300.0f;
        event_min_position_y = 300.0f;

        // The main copy tracks "myyamato", holds the opponent reference, owns the border objects
        // and the shot log, and drives all result UI.
        if (myship_identify == 1)
        {
            g_my_battleship = GameObject.Find("myyamato");
            g_enemy_battleship = GameObject.Find("enemyyamato");
            g_boder_object_x = GameObject.Find("boder_object_x");
            g_boder_object_z = GameObject.Find("boder_object_z");
            // The border objects stay parked at y -1000 until Update moves them to an edge.
            g_boder_object_x.transform.position = new Vector3(0.0f, -1000.0f, 0.0f);
            g_boder_object_z.transform.position = new Vector3(0.0f, -1000.0f, 0.0f);

            h_status_array = new int[HOUDAN_DATA_NUMBER];
            h_time_array = new int[HOUDAN_DATA_NUMBER];
            h_hit_array = new int[HOUDAN_DATA_NUMBER];
            h_HP_array = new float[HOUDAN_DATA_NUMBER];
            h_error_distance_array = new float[HOUDAN_DATA_NUMBER];
            h_fire_distance_array = new float[HOUDAN_DATA_NUMBER];
            h_x_err_array = new float[HOUDAN_DATA_NUMBER];
            h_y_err_array = new float[HOUDAN_DATA_NUMBER];

            // Every slot is marked empty so that Houdan_data_push will accept it.
            for (int ii = 0; ii < HOUDAN_DATA_NUMBER; ii++)
            {
                h_status_array[ii] = -1;
            }

            // The result texts stay hidden until the map is drawn.
            ui_text_mystatistics.enabled = false;
            ui_text_enemystatistics.enabled = false;
            ui_text_mywinpoint.enabled = false;
            ui_text_gameresult.enabled = false;

            g_my_statistic_panel = GameObject.Find("houdan_analysis_panel2");
            g_enemy_statistic_panel = GameObject.Find("houdan_analysis_panel");
        }
        else
        {
            // The counterpart tracks "enemyyamato" as its own ship and never allocates the shot
            // log. Houdan_data_push therefore needs the main copy, because here h_status_array is
            // null.
            g_my_battleship = GameObject.Find("enemyyamato");
        }

        // A LineRenderer must be on the same object. Disabling it keeps Update from replaying
        // until the map is drawn.
        linerenderer = GetComponent<LineRenderer>();
        linerenderer.enabled = false;
        // Slots from game_total_time_copy onward are never written, because sampling stops at that
        // step; with 300 + 200 slots, indices 300 to 499 stay zero.
        myship_direction_y = new float[game_total_time_copy + ads_battle_time_bonus];
		myship_HP = new float[game_total_time_copy + ads_battle_time_bonus];
        historian_data_status = new int[game_total_time_copy + ads_battle_time_bonus];
        myship_position = new Vector2[game_total_time_copy + ads_battle_time_bonus];//コピペを防ぐためここに持ってきた。リアプレイADSで増えていく。配列を増やすとか。
        game_time_up = 0;

        game_time_step = 0;
        timer_1second = 0;
        my_ship_gameend_request = 0;
        enemy_ship_gameend_request = 0;
        drawed_point = 0;
        map_display_oneshot = 0;
        battle_end_ena = 0;
        // Every per-second slot starts unmarked.
        for (int ii = 0; ii < (game_total_time_copy + ads_battle_time_bonus); ii++)
        {
            historian_data_status[ii] = 0;
        }
        // Step 0 at time 0 is the state the replay code treats as "spawn the marker".
        replay_step = 0;
        replay_step_max = 0;
        replay_time = 0;
        replay_time_max = 0;
    }
	
	// Update is called once per frame
	void Update () {
        // Frame time keeps adding up even after sampling stops.
        timer_1second += Time.deltaTime;
        // Once game_time_step reaches the total, or the end sequence has started, this block stops
        // running and timer_1second is never reset again. The 180 s check below relies on that.
        if( timer_1second >= 1.0f && game_time_step < game_total_time_copy && battle_end_ena == 0)
        {
            // The timer is reset to 0 instead of having 1 subtracted, so any overshoot is dropped
            // and samples are never less than 1 s apart.
            timer_1second = 0;
            historian_data_status[game_time_step] = 1;
            myship_position[game_time_step].x = g_my_battleship.transform.position.x;
            myship_position[game_time_step].y = g_my_battleship.transform.position.z;
            myship_direction_y[game_time_step] = g_my_battleship.transform.eulerAngles.y;

			// HP is recorded per second so that OnHistorianMapDraw can find the seconds where it
			// fell.
			myship_HP[game_time_step] = g_my_battleship.GetComponent<ship_navigate>().ship_HP;

            // The box is widened on each axis with the new position.
            if (event_max_position_x < (g_my_battleship.transform.position.x))
            { event_max_position_x = (g_my_battleship.transform.position.x); }
            if (event_min_position_x > (g_my_battleship.transform.position.x))
            { event_min_position_x = (g_my_battleship.transform.position.x); }
            if (event_max_position_y < (g_my_battleship.transform.position.z))
            { event_max_position_y = (g_my_battleship.transform.position.z); }
            if (event_min_position_y > (g_my_battleship.transform.position.z))
            { event_min_position_y = (g_my_battleship.transform.position.z); }

            // drawed_point moves with game_time_step, so it always equals the number of marked
            // slots.
            game_time_step++;
            drawed_point++;
            remaining_game_time = game_total_time_copy - game_time_step;

            // The countdown text is refreshed only before map mode begins.
            if (linerenderer.enabled == false && myship_identify == 1)
            {
                ui_text_gametime.text = remaining_game_time.ToString();
            }

            if (myship_identify == 1)
            {
                game_manager.gamegod_ads_privilege1 = 0;
                if (game_time_step == bonus_debug_carrier_suicide_time)
                {
                    g_carrier_0.GetComponent<carrier_control>().carrier_HP = -10.0f;
                    g_carrier_1.GetComponent<carrier_control>().carrier_HP = -10.0f;
                    g_carrier_2.GetComponent<carrier_control>().carrier_HP = -10.0f;
                    g_carrier_3.GetComponent<carrier_control>().carrier_HP = -10.0f;
                    g_carrier_4.GetComponent<carrier_control>().carrier_HP = -10.0f;
                    g_carrier_5.GetComponent<carrier_control>().carrier_HP = -10.0f;
                }
                // Either ship's request can end the match early at stages below 9.
                my_ship_gameend_request = g_my_battleship.GetComponent<ship_navigate>().gameend_request;
                enemy_ship_gameend_request = g_enemy_battleship.GetComponent<ship_navigate>().gameend_request;
                // Stages below 9 run the full end sequence. Stage 9 and above take the other
                // branch, which does not draw the map or set battle_end_ena, so sampling continues
                // until game_time_step reaches the total.
                if (game_manager.gamegod_bonus_stage < 9)
                {
                    if (game_time_step == (game_total_time_copy) || my_ship_gameend_request == 1 || enemy_ship_gameend_request == 1)
                    {
                        // One end condition can hold on several samples, and this flag stops the
                        // sequence from repeating.
                        if (map_display_oneshot == 0)
                        {
                            map_display_oneshot = 1;
                            Debug.Log("Game END Panel Display");
                            game_time_up = 1;
                            // The counterpart draws first and merges the main copy's bounds into
                            // its own; the main copy then merges those combined bounds. Both
                            // copies end with the same box and the same offsets, so the two tracks
                            // line up.
                            Camera.main.GetComponent<RenriNia.CameraControl>().OnMapviewmode();
                            g_gamemaster_enemy.GetComponent<GameMaster>().OnHistorianMapDraw();
                            OnHistorianMapDraw();
                            g_my_battleship.GetComponent<ship_navigate>().OnGameTimeOver();
                            g_enemy_battleship.GetComponent<ship_navigate>().OnGameTimeOver();
                            game_manager.gamegod_ads_privilege3 = 0;
                            battle_end_ena = 1;
                        }
                    }
                }
                else {//ボーナスはゲームタイムアップで再戦終了。
                    if (game_time_step == (game_total_time_copy) || my_ship_gameend_request == 1)
                    {
                        game_time_up = 1;
                        g_my_battleship.GetComponent<ship_navigate>().OnGameTimeOver();
                        game_manager.gamegod_ads_privilege3 = 0;
                    }
                }
                // The ship's x and z are used on the map plane here.
                float target_x;
                target_x = g_my_battleship.transform.position.x;
                float target_y = g_my_battleship.transform.position.z;
                // The flag is cleared on each sample and set again by any axis that is out of
                // range.
                out_of_area = 0;
                    if (target_x > 2800.0f)//境界線を指定すると景色がなくなるので
                {
                    // The wall's position along the edge is the ship's z truncated to a multiple
                    // of 100: 1234 gives 1200 and -1234 gives -1200, since the int cast truncates
                    // toward zero.
                    g_boder_object_x.transform.position = new Vector3(BORDER_X_MAX_COPY, -60.0f, 100* (int)(target_y/100));
                    out_of_area = 1;
                }else if(target_x < -2800.0f)
                {
                    g_boder_object_x.transform.position = new Vector3(BORDER_X_MIN_COPY, -60.0f, 100 * (int)(target_y / 100));
                    out_of_area = 1;
                }else
                {
                    // Inside the range, the wall is parked below the scene again.
                    g_boder_object_x.transform.position = new Vector3(300.0f, -1000.0f, 100.0f);
                }

                // The z axis follows the same rule, with the wall's x snapped from the ship's x.
                if (target_y > 2800.0f)
                {
                    g_boder_object_z.transform.position = new Vector3(100 * (int)(target_x / 100), -60.0f, BORDER_Y_MAX_COPY);
                    out_of_area = 1;
                }else if(target_y < -2800.0f)
                {
                    g_boder_object_z.transform.position = new Vector3(100 * (int)(target_x / 100), -60.0f, BORDER_Y_MIN_COPY);
                    out_of_area = 1;
                }
                else
                {
                    g_boder_object_z.transform.position = new Vector3(100.0f, -1000.0f, 300.0f);
                }
            }
        }
        // Only the main copy loads the next scene. battle_end_ena is cleared first so that
        // LoadLevel is called only once.
        if (timer_1second > 180.0f && myship_identify == 1)//報告書画面無くなる事件
        {
            if (battle_end_ena == 1) {
                battle_end_ena = 0;
                Application.LoadLevel("end v0 r0");
            }
        }

		// The line renderer is enabled only after OnHistorianMapDraw, so the replay runs only in
		// map mode.
		if (linerenderer.enabled == true) { // データリプレイ

			// Time 0 with step 0 means no marker exists yet. Moving replay_time to 0.001 keeps the
			// next frame from spawning another one.
			if (replay_time == 0.0f && replay_step == 0) {//初回立ち上げ時に船が出るように
				// Map placement is world/20 + 2000 - offset; for example, x = 1000 with offset_x =
				// 10 gives 50 + 2000 - 10 = 2040.
				g_ship_panelx = Instantiate (prefab_myship_panel, new Vector3 ((myship_position [0].x / MAP_GAIN_DISTANCE) + 2000.0f - offset_x, -198.0f, (myship_position [0].y / MAP_GAIN_DISTANCE) + 2000.0f - offset_y), Quaternion.Euler (0, -180.0f + (myship_direction_y [0]), 0));
				replay_time = 0.001f;
			} else {
				replay_time += Time.deltaTime;

				// Subtracting 0.1 keeps the leftover time. Each 0.1 s advances one sample, so 300
				// samples replay in about 30 s.
				if (replay_time >= 0.1f) {
					replay_time -= 0.1f;
					replay_step++;
					// The step is clamped so it never reads past the last recorded sample.
					if (replay_step > replay_step_max) {
						replay_step = replay_step_max;
					}


					g_ship_panelx.transform.position = new Vector3 ((myship_position [replay_step].x / MAP_GAIN_DISTANCE) + 2000.0f - offset_x, -200.0f, (myship_position [replay_step].y / MAP_GAIN_DISTANCE) + 2000.0f - offset_y);
					g_ship_panelx.transform.rotation = Quaternion.Euler (0, -180.0f + (myship_direction_y [replay_step]), 0);

					// At the last sample the marker is removed and time and step return to 0. The
					// next frame then spawns a new marker, so the replay loops.
					if (replay_step == replay_step_max) {
						Destroy (g_ship_panelx);
						replay_time = 0.0f;
						replay_step = 0;
					}
				}
			}
		} // if (linerenderer.enabled==true) {}
    }
    /// <summary>
    /// Acts as a toggle: with the line renderer off it builds the map, replay and (main copy only)
    /// results; with it on, it hides everything and resets final HP.
    /// </summary>
    public void OnHistorianMapDraw()    {
        if (linerenderer.enabled == false )        {
            map_sprite_enable = 1;
            linerenderer.enabled = true;
            // With useWorldSpace off, points are placed relative to this object. One vertex is
            // created per sample.
            linerenderer.useWorldSpace = false;
            linerenderer.SetVertexCount(drawed_point);
            float point_temp;
            // This copy's box takes the union with the counterpart's box, on all four sides.
            point_temp = g_gamemaster_enemy.GetComponent<GameMaster>().event_max_position_x;
            if (event_max_position_x < (point_temp))
            { event_max_position_x = point_temp; }

            point_temp = g_gamemaster_enemy.GetComponent<GameMaster>().event_min_position_x;
            if (event_min_position_x > (point_temp))
            { event_min_position_x = point_temp; }

            point_temp = g_gamemaster_enemy.GetComponent<GameMaster>().event_max_position_y;
            if (event_max_position_y < (point_temp))
            { event_max_position_y = point_temp; }

            point_temp = g_gamemaster_enemy.GetComponent<GameMaster>().event_min_position_y;
            if (event_min_position_y > (point_temp))
            { event_min_position_y = point_temp; }

            // The centre of the merged box is converted to map units. For x from -600 to 1400 the
            // centre is 400, so offset_x is 20; y is shifted by a further 20.
            offset_x = ((event_max_position_x + event_min_position_x) / 2) / MAP_GAIN_DISTANCE;
            offset_y = ((event_max_position_y + event_min_position_y) / 2) / MAP_GAIN_DISTANCE - 20.0f;


            int ii;

			// This holds the HP at the last marker. A marker is placed only when a later sample
			// falls below it.
			float temp_hp_point = myship_HP[0];
			int chinbotu = 0;
            for (ii = 0; ii < drawed_point; ii++)
            {
                // Only marked seconds set a vertex. Since drawed_point counts samples, every
                // vertex up to drawed_point - 1 is marked.
                if (historian_data_status[ii] == 1)
                {
                    linerenderer.SetPosition(ii, new Vector3(((myship_position[ii].x / MAP_GAIN_DISTANCE) - offset_x), ((myship_position[ii].y / MAP_GAIN_DISTANCE) - offset_y), 0.0f));
                }

				//リアプレイ用


				if (myship_HP [ii] < temp_hp_point) {
					// This branch is reached only for a drop below the last marked HP; the
					// counterpart logs each such drop.
					if (myship_identify == 0) {
                        Debug.Log("enemyship detect my ship HP change = " + myship_HP[ii].ToString());
                    }


					// The first sample at or below 0 gets a single prefab_chinbotu_panel.
					// temp_hp_point is then set to -1000, so later samples stop counting as drops
					// while HP stays above -1000.
					if (myship_HP [ii] <= 0 && chinbotu == 0) {
                        Instantiate (prefab_chinbotu_panel,
							new Vector3 (
								(myship_position [ii].x / MAP_GAIN_DISTANCE) + 2000.0f - offset_x,
								-195.0f,
								(myship_position [ii].y / MAP_GAIN_DISTANCE) + 2000.0f - offset_y),
							Quaternion.Euler (0, -180.0f, 0));
						chinbotu = 1;
						temp_hp_point = -1000;

					} else {
						// The size of the drop picks the prefab: more than 50 gives
						// prefab_meichu_panel, more than 20 gives the small one, otherwise the
						// micro one. For example, 100 to 70 is 30 and uses the small one.
						if ((temp_hp_point - myship_HP [ii]) > 50) {
                            Instantiate (prefab_meichu_panel,
								new Vector3 (
									(myship_position [ii].x / MAP_GAIN_DISTANCE) + 2000.0f - offset_x,
									-199.0f,
									(myship_position [ii].y / MAP_GAIN_DISTANCE) + 2000.0f - offset_y),
								Quaternion.Euler (0, -180.0f, 0));
						} else if ((temp_hp_point - myship_HP [ii]) > 20) {
                            Instantiate (prefab_meichu_small_panel,
								new Vector3 ((myship_position [ii].x / MAP_GAIN_DISTANCE) + 2000.0f - offset_x,
									-199.0f,
									(myship_position [ii].y / MAP_GAIN_DISTANCE) + 2000.0f - offset_y),
								Quaternion.Euler (0, -180.0f, 0));
						} else {
                            Instantiate (prefab_meichu_micro_panel,
								new Vector3 ((myship_position [ii].x / MAP_GAIN_DISTANCE) + 2000.0f - offset_x,
									-199.0f,
									(myship_position [ii].y / MAP_GAIN_DISTANCE) + 2000.0f - offset_y),
								Quaternion.Euler (0, -180.0f, 0));
						}

						// The new HP becomes the reference for the next drop.
						temp_hp_point = myship_HP [ii];
					}
				}
				// The start of the track gets a ship marker facing the direction recorded at
				// sample 0.
				if (ii == 0) {
                    Instantiate (prefab_myship_panel,
						new Vector3 ((myship_position [0].x / MAP_GAIN_DISTANCE) + 2000.0f - offset_x,
							-198.0f,
							(myship_position [0].y / MAP_GAIN_DISTANCE) + 2000.0f - offset_y),
						Quaternion.Euler (0, -180.0f + (myship_direction_y [0]), 0));
				}
				// The end of the track gets a ship marker only if HP is still above 0.
				if (ii == (drawed_point - 1)) {
					if (myship_HP [ii]>0) {
                        Instantiate (prefab_myship_panel,
						new Vector3 ((myship_position [ii].x / MAP_GAIN_DISTANCE) + 2000.0f - offset_x,
							-200.0f,
							(myship_position [ii].y / MAP_GAIN_DISTANCE) + 2000.0f - offset_y),
						Quaternion.Euler (0, -180.0f + (myship_direction_y [ii]), 0));
					}
				}


            }
            Debug.Log("ship_identify and startHP = " + myship_identify.ToString() + "  " + temp_hp_point.ToString());
            // The replay spans samples 0 to drawed_point - 1, and Update begins by spawning the
            // marker.
            replay_step = 0;
            replay_step_max = (drawed_point - 1);
            replay_time = 0;
            replay_time_max = 0.1f * drawed_point;



            // Only the main copy holds the shot log and the UI, so statistics and scoring run only
            // here.
            if (myship_identify == 1) {
                float hdan_2drawpos_x;
                float hdan_2drawpos_y;

                int my_hdan_num = 0;
                int enemy_hdan_num = 0;
                int my_hit_num = 0;
                int enemy_hit_num = 0;
                int my_hdan_cri_num = 0;
                int enemy_hdan_cri_num = 0;
                float my_sum_hdanerrdist = 0.0f;
                float enemy_sum_hdanerrdist = 0.0f;

                // Base positions of the shot scatter plot; one micro marker is placed at the base
                // point.
                hdan_2drawpos_y = 1954.0f;
                hdan_2drawpos_x = 1982.7f;//この辺が初期位置

                Instantiate(prefab_meichu_micro_panel,
                       new Vector3(hdan_2drawpos_x, -174.0f, hdan_2drawpos_y),
                       Quaternion.Euler(0, -180.0f, 0));

                for (ii = 0; ii < HOUDAN_DATA_NUMBER; ii++)
                {
                    // Empty slots (-1) are skipped, so only pushed shots are counted.
                    if (h_status_array[ii] != -1)
                    {
                        // Status 0 is counted and plotted on the opponent side at x 1982.7; any
                        // other status goes on the own side at 2021.0.
                        if (h_status_array[ii] == 0)
                        {
                            enemy_hdan_num++;
                            hdan_2drawpos_x = 1982.7f;
                            enemy_sum_hdanerrdist += h_error_distance_array[ii];
                            if (h_hit_array[ii] == 1)
                            {
                                enemy_hit_num++;
                                // A hit whose logged HP is over 40 counts as critical.
                                if (h_HP_array[ii] > 40.0f)
                                {
                                    enemy_hdan_cri_num++;
                                }
                                // Final HP is rebuilt from logged hit damage, starting at 100 and
                                // floored at 0. Shots beyond the 400-slot log are taken from the
                                // ship's live HP below.
                                final_myship_HP -= h_HP_array[ii];
                                if (final_myship_HP < 0.0f)
                                {
                                    final_myship_HP = 0.0f;
                                }
                            }
                        }
                        else {
                            my_hdan_num++;
                            hdan_2drawpos_x = 2021.0f;
                            my_sum_hdanerrdist += h_error_distance_array[ii];
                            if (h_hit_array[ii] == 1)
                            {
                                my_hit_num++;
                                if (h_HP_array[ii] > 40.0f)
                                {
                                    my_hdan_cri_num++;
                                }
                                final_enemyship_HP -= h_HP_array[ii];
                                if (final_enemyship_HP < 0.0f)
                                {
                                    final_enemyship_HP = 0.0f;
                                }
                            }
                        }

                        // Each shot is placed at its stored error divided by 30 from the base; a
                        // stored x error of 60 lands 2 units off.
                        hdan_2drawpos_y = 1954.0f;
                        if (h_hit_array[ii] == 0)
                        {
                            Instantiate(prefab_hazure_panel, new Vector3(h_x_err_array[ii] / 30.0f + hdan_2drawpos_x, -174.0f, h_y_err_array[ii] / 30.0f + hdan_2drawpos_y), Quaternion.Euler(0, -180.0f, 0.0f));
                        }
                        else {
                            Instantiate(prefab_meichu_micro_panel, new Vector3(h_x_err_array[ii] / 30.0f + hdan_2drawpos_x, -174.0f, h_y_err_array[ii] / 30.0f + hdan_2drawpos_y), Quaternion.Euler(0, -180.0f, 0.0f));
                        }
                    }
                }


                // Rates are percentages of shots fired, for example 3 hits out of 12 gives 25.0 %.
                ui_text_mystatistics.enabled = true;
                ui_text_enemystatistics.enabled = true;
                // A count of 0 is divided as 1 only to avoid dividing by zero, so an empty side
                // shows Fire Number 0 and 0% rates.
                int my_hdan_divisor = my_hdan_num;
                if (my_hdan_divisor == 0)
                {
                    my_hdan_divisor = 1;
                }
                // The average is doubled here, on top of the doubling in Houdan_data_push. A raw
                // error of 5 is stored as 10 and shown as 20 m.
                my_sum_hdanerrdist = 2.0f * my_sum_hdanerrdist / my_hdan_divisor;
                float temp_hi = 100.0f * my_hit_num / my_hdan_divisor;
                float temp_h_cri = 100.0f * my_hdan_cri_num / my_hdan_divisor;
                ui_text_mystatistics.text = "Your Result" +
                    " \n Fire Number= " + my_hdan_num.ToString() +
                    " \n MeanErr= " + my_sum_hdanerrdist.ToString("F1") + " m" +
                    " \n HitRate= " + temp_hi.ToString("F1") + " %" +
                           " \n CriticalRate= " + temp_h_cri.ToString("F1") + " %";
                int enemy_hdan_divisor = enemy_hdan_num;
                if (enemy_hdan_divisor == 0)
                {
                    enemy_hdan_divisor = 1;
                }
                enemy_sum_hdanerrdist = 2.0f * enemy_sum_hdanerrdist / enemy_hdan_divisor;
                temp_hi = 100.0f * enemy_hit_num / enemy_hdan_divisor;
                temp_h_cri = 100.0f * enemy_hdan_cri_num / enemy_hdan_divisor;
                ui_text_enemystatistics.text = "Opponent Result" +
                    " \n Fire Number= " + enemy_hdan_num.ToString() +
                    " \n MeanErr= " + enemy_sum_hdanerrdist.ToString("F1") + " m" +
                    " \n HitRate= " + temp_hi.ToString("F1") + " %" +
                            " \n CriticalRate= " + temp_h_cri.ToString("F1") + " %";


                // Each side's final HP is lowered to the ship's live HP when that is smaller, so
                // damage missing from the log still counts.
                if (final_enemyship_HP > g_enemy_battleship.GetComponent<ship_navigate>().ship_HP)
                {
                    final_enemyship_HP = g_enemy_battleship.GetComponent<ship_navigate>().ship_HP;
                    if (final_enemyship_HP < 0.0f)
                    {
                        final_enemyship_HP = 0.0f;
                    }
                }
                if (final_myship_HP > g_my_battleship.GetComponent<ship_navigate>().ship_HP)
                {
                    final_myship_HP = g_my_battleship.GetComponent<ship_navigate>().ship_HP;
                    if (final_myship_HP < 0.0f)
                    {
                        final_myship_HP = 0.0f;
                    }
                }

                {
                    // The per-match flags are cleared before one of the branches below sets them.
                    temp_battle_num = 0;
                    temp_win = 0;
                    temp_win_point = 0;
                    temp_ko_win = 0;
                    temp_draw = 0;
                    temp_lose = 0;
                    temp_ko_lose = 0;

                    // Truncation turns HP into bands from 0 to 5: 100 gives 5, 99.9 gives 4, and
                    // 39 gives 1.
                    my_hp_point = (int)(final_myship_HP / 20.0f);
                    enemy_hp_point = (int)(final_enemyship_HP / 20.0f);

                    Debug.Log("my_hp_point, enemy_hp_point = " + my_hp_point.ToString() + "  " + enemy_hp_point.ToString());

                    // The result code starts at 0. A KO win sets 100, and a close decision with
                    // both ships below 50 HP and my band higher sets 10; a later +1 or -1 marks
                    // win or loss, so a KO win ends at 101.
                    game_manager.gamegod_lastgame_result = 0;

                    // Bonus points are +3 for sinking only the opponent, -3 for being sunk alone,
                    // and 0 when both sink.
                    if (final_enemyship_HP <= 0.0f && final_myship_HP > 0.0f)
                    {
                        my_win_bonus_point = 3;
                        game_manager.gamegod_kowin_num++;
                        temp_ko_win = 1;
                        game_manager.gamegod_lastgame_result = 100;

                    } else if (final_myship_HP <= 0.0f && final_enemyship_HP > 0.0f) {
                        my_win_bonus_point = -3;
                        game_manager.gamegod_kolose_num++;
                        temp_ko_lose = 1;

                    } else if (final_myship_HP <= 0.0f && final_enemyship_HP <= 0.0f) {
                        my_win_bonus_point = 0;

                    }else if (final_myship_HP < 50.0f && final_enemyship_HP < 50.0f && my_hp_point > enemy_hp_point) {
                        game_manager.gamegod_lastgame_result = 10;
                    }

                    ui_text_gameresult.enabled = true;

                    // Every branch here is booked as a win in the records, including the one
                    // labelled draw on screen, except the decision loss, which is booked as a
                    // loss.
                    if (my_hp_point > enemy_hp_point || ((final_myship_HP > 0.0f) && final_enemyship_HP <= 0.0f))
                    {
                        my_win_point = 2;
                        if (final_myship_HP > 0.0f && final_enemyship_HP <= 0.0f)
                        {
                            ui_text_gameresult.text = "You Win";
                            if (game_manager.gamegod_systemlanguage == 1) { ui_text_gameresult.text = "あなたの撃沈勝ち"; }
                            // At stage levels above 0, a KO win also sets the bonus-stage ticket
                            // to 72.
                            if (game_manager.gamegod_current_stage_level > 0) {
                                game_manager.gamegod_ticket_to_bonus_stage = 72;
                            }
                        }else if (my_hp_point > enemy_hp_point && game_manager.gamegod_current_stage_level == 0)
                        {
                            ui_text_gameresult.text = "You Win in Decision (only Level1)";
                            if (game_manager.gamegod_systemlanguage == 1) { ui_text_gameresult.text = "あなたの判定勝ち ( L1特権 )"; }
                        }
                        else if (final_myship_HP < 50.0f && final_enemyship_HP < 50.0f)
                        {
                            ui_text_gameresult.text = "Draw: need to sink in Level 2,3";
                            if (game_manager.gamegod_systemlanguage == 1) { ui_text_gameresult.text = "引分け ( L2/3：要撃沈 )"; }
                        }
                        else {
                            ui_text_gameresult.text = "You Lose in Decision";
                            if (game_manager.gamegod_systemlanguage == 1) { ui_text_gameresult.text = "あなたの判定負け"; }
                            my_win_point = -2;
                            temp_lose = 1;
                        }
                        // A win adds my_level + 1 to the accumulated level and a loss adds
                        // my_level - 1.
                        if (temp_lose == 0) {
                            temp_win = 1;
                            game_manager.gamegod_win_num++;
                            game_manager.gamegod_lastgame_result++;
                            game_manager.gamegod_accumlated_my_level += (game_manager.gamegod_my_level+1);
                        } else {
                            game_manager.gamegod_lose_num++;
                            game_manager.gamegod_lastgame_result--;
                            game_manager.gamegod_accumlated_my_level += (game_manager.gamegod_my_level-1);
                        }
                    }
                    else if (my_hp_point == enemy_hp_point || (final_myship_HP <= 0.0f && final_enemyship_HP <= 0.0f)) {
                        my_win_point = 0;
                        if (game_manager.gamegod_current_stage_level == 0 || (final_myship_HP <= 0.0f && final_enemyship_HP <= 0.0f))
                        {
                            ui_text_gameresult.text = "Draw";
                            if (game_manager.gamegod_systemlanguage == 1) { ui_text_gameresult.text = "引分け"; }
                        }
                        else {
                            ui_text_gameresult.text = "You Lose in Decision";
                            if (game_manager.gamegod_systemlanguage == 1) { ui_text_gameresult.text = "判定負け ( 消極的 )"; }
                        }
                        temp_draw = 1;
                        game_manager.gamegod_lastgame_result = game_manager.gamegod_lastgame_result;
                        game_manager.gamegod_draw_num++;
                        game_manager.gamegod_accumlated_my_level += (game_manager.gamegod_my_level);
                    }
                    else if (my_hp_point < enemy_hp_point || (final_myship_HP <= 0.0f && final_enemyship_HP > 0.0f)) {
                        my_win_point = -2;
                        ui_text_gameresult.text = "You Lose";
                        if (game_manager.gamegod_systemlanguage == 1) { ui_text_gameresult.text = "あなたの負け"; }
                        temp_lose = 1;
                        game_manager.gamegod_lose_num++;
                        game_manager.gamegod_lastgame_result--;
                        if (game_manager.gamegod_current_stage_level > 0.0f) {
                            game_manager.gamegod_accumlated_my_level += (game_manager.gamegod_my_level-1);
                        }
                    }
                    // The +5 and -5 cancel. For a KO win with my HP at 80 (band 4) and the enemy
                    // at 0: 2 + 3 + 5 - 0 - 5 + 4 = 9.
                    my_win_total_point = my_win_point + my_win_bonus_point + 5 - enemy_hp_point - 5 + my_hp_point;
                    temp_win_point = my_win_total_point;


                    // Per-stage counters are kept only for levels 0, 1 and 2.
                    if (game_manager.gamegod_current_stage_level == 0) {
                        game_manager.gamegod_s0_game_num++;
                        game_manager.gamegod_s0_win_num += temp_win;
                        game_manager.gamegod_s0_win_point += temp_win_point;
                        game_manager.gamegod_s0_kowin_num += temp_ko_win;
                        game_manager.gamegod_s0_draw_num += temp_draw;
                        game_manager.gamegod_s0_lose_num += temp_lose;
                        game_manager.gamegod_s0_kolose_num += temp_ko_lose;
                    }
                    else if (game_manager.gamegod_current_stage_level == 1) {
                        game_manager.gamegod_s1_game_num++;
                        game_manager.gamegod_s1_win_num += temp_win;
                        game_manager.gamegod_s1_win_point += temp_win_point;
                        game_manager.gamegod_s1_kowin_num += temp_ko_win;
                        game_manager.gamegod_s1_draw_num += temp_draw;
                        game_manager.gamegod_s1_lose_num += temp_lose;
                        game_manager.gamegod_s1_kolose_num += temp_ko_lose;
                    }
                    else if (game_manager.gamegod_current_stage_level == 2) {
                        game_manager.gamegod_s2_game_num++;
                        game_manager.gamegod_s2_win_num += temp_win;
                        game_manager.gamegod_s2_win_point += temp_win_point;
                        game_manager.gamegod_s2_kowin_num += temp_ko_win;
                        game_manager.gamegod_s2_draw_num += temp_draw;
                        game_manager.gamegod_s2_lose_num += temp_lose;
                        game_manager.gamegod_s2_kolose_num += temp_ko_lose;
                    }


                    // A positive total earns three times its value, so 9 gives 27; zero or a
                    // negative total gives 0.
                    if (my_win_total_point > 0)
                    {
                        game_manager.gamegod_this_battle_bonus_houdan = my_win_total_point * 3;
                    }
                    else
                    {
                        game_manager.gamegod_this_battle_bonus_houdan = 0;
                    }
                    game_manager.gamegod_this_battle_houdan = g_my_battleship.GetComponent<ship_navigate>().myship_remain_houdan_num;


                    game_manager.gamegod_lastgame_win_point = my_win_total_point;
                    float temp_battle_point;
                    // The displayed battle point is total / 10, so 9 gives 0.90. When my_level is
                    // 1 or more, it is replaced by level + 1, level, or level - 1 for result codes
                    // of at least 100, at least 10, or lower.
                    temp_battle_point = ((float)game_manager.gamegod_lastgame_win_point) / 10;

                    if (game_manager.gamegod_my_level >= 1) {
                        if (game_manager.gamegod_lastgame_result >= 100)
                        {
                            temp_battle_point = game_manager.gamegod_my_level + 1;//100勝ち(x71 to x72)
                        }else if(game_manager.gamegod_lastgame_result >= 10)
                        {
                            temp_battle_point = game_manager.gamegod_my_level;
                        }
                        else {
                            temp_battle_point = game_manager.gamegod_my_level - 1;
                        }
                    }
                    ui_text_mywinpoint.enabled = true;
                    // The breakdown shows the terms of my_win_total_point: bonus, opponent damage
                    // and own damage.
                    ui_text_mywinpoint.text = ("Your Win Point = " + my_win_total_point.ToString() +
                        "\n bonus_point = " + (my_win_point + my_win_bonus_point).ToString() +
                        "\n Opponent Damage = " + (5 - enemy_hp_point).ToString() +
                        "\n Your damage = " + (-5 + my_hp_point).ToString() +
                        "\n \n Bonus Shells = " + game_manager.gamegod_this_battle_bonus_houdan.ToString() +
                        "\n Remained Shells = " + game_manager.gamegod_this_battle_houdan.ToString() +
                        "\n \n Obtained Battle Point = " + temp_battle_point.ToString("F2"));


                    // Lifetime totals count only the main copy's own shots.
                    game_manager.gamegod_game_num ++;
                    game_manager.gamegod_win_point +=  my_win_total_point;
                    game_manager.gamegod_fire_num += my_hdan_num;
                    game_manager.gamegod_hit_num += my_hit_num;
                    game_manager.gamegod_critical_num += my_hdan_cri_num;

                    Debug.Log("Gamemaster: last_battle_result = ");
                    Debug.Log( game_manager.gamegod_lastgame_result); 

                }
            }
        }else{
            // On the second call the map and results are hidden. Final HP returns to 100 so that a
            // later draw rescores from the start.
            linerenderer.enabled = false;
            map_sprite_enable = 0;
            if (myship_identify == 1)
            {
                ui_text_mystatistics.enabled = false;
                ui_text_enemystatistics.enabled = false;
                ui_text_mywinpoint.enabled = false;
                ui_text_gameresult.enabled = false;
                final_myship_HP = 100.0f;
                final_enemyship_HP = 100.0f;
            }
        }
    }
    /// <summary>
    /// Appends one shot record in the next free slot. The h_time argument is not stored; the
    /// current game_time_step is stored instead, and distances and errors are stored doubled.
    /// </summary>
    public void Houdan_data_push(int h_status, int h_time, int h_hit, float h_HP, float h_error_distance, float h_fire_distance, float x_error, float y_error)
    {
        // Once the pointer reaches 400, or the slot is not empty, the call has no effect and the
        // record is lost.
        if ((houdan_data_pointer < HOUDAN_DATA_NUMBER) && (h_status_array[houdan_data_pointer] == -1))
        {
            h_status_array[houdan_data_pointer] = h_status;
            h_time_array[houdan_data_pointer] = game_time_step;
            h_hit_array[houdan_data_pointer] = h_hit;
            h_HP_array[houdan_data_pointer] = h_HP;
            // The scaling by 2 applies to the error distance, the fire distance and both error
            // components alike.
            h_error_distance_array[houdan_data_pointer] = h_error_distance*2.0f;
            h_fire_distance_array[houdan_data_pointer] = h_fire_distance*2.0f;
            h_x_err_array[houdan_data_pointer] = x_error*2.0f;
            h_y_err_array[houdan_data_pointer] = y_error*2.0f;
            houdan_data_pointer++;
        }
    }
}
