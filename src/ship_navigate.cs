using UnityEngine;
using UnityEngine.UI;
using System;
using UnityStandardAssets.CrossPlatformInput;

public partial class ship_navigate : MonoBehaviour {
	/// <summary>
	/// Ad-offer battle state; ads_battle_timer and the numbered status fields below follow this
	/// flow.
	/// </summary>
	public int ads_battle_status;
	public int ads_battle_timer;
	public int ads_battle10_status;
	public int ads_battle11_status;
	public int ads_battle12_status;
	public int ads_battle13_status;
	/// <summary>
	/// Per-turret state; gun1..3 line up with houtou 1st..3rd, ui_lamp_gun_1..3 and
	/// gun1..3_fail_request.
	/// </summary>
	public int gun1_status;
	public int gun2_status;
	public int gun3_status;
	public GameObject g_move_target;
	public GameObject g_fire_target;
	public GameObject g_enemy_battleship;
	public GameObject g_my_battleship;
	public GameObject g_my_ship_mesh;
	public GameObject g_enemy_ship_mesh;
	public GameObject prefab_yamato_mesh;
	public GameObject prefab_iowa_mesh;
	public GameObject g_final_explosion;
	public GameObject prefab_final_explosion;
	public GameObject g_game_Management_Object;
	public GameObject prefab_critical_smoke;
	public GameObject g_critical_smoke;
	public GameObject g_mygame_manager;
	public GameObject prefab_destroyed_part;
	public GameObject g_destroy_houtou1;
	public GameObject g_destroy_houtou2;
	public GameObject g_destroy_houtou3;
	public GameObject g_destroy_screw;
	public GameObject g_destroy_main1;
	public GameObject g_destroy_main2;
	public GameObject g_destroy_main3;
	public GameObject g_carrier_0;
    public GameObject g_carrier_1;
	public GameObject g_carrier_2;
    public GameObject g_carrier_3;
	public GameObject g_carrier_4;
    public GameObject g_carrier_5;
	public GameObject g_targetship;
	/// <summary>
	/// Filled during or after Awake; reading it before then gives the default 0.
	/// </summary>
	public int gamegod_myship_select_copy;				//can use after awake
	public int gamegod_enemyship_select_copy;			//can use after awake
	public int gameend_request;
	public int gametime_over;
	public int myship;
	public int enemyship;
	public int training_step;
	public int training_step_last;
	public float training_time;
	public float training_timer_next;
	public float target_x;
	public float target_z;
	public float fire_target_x;
	public float fire_target_z;
	public float running_time;
	public float move_speed;
	public float move_speed_max;
	public float enemy_distance;
	public float ship_HP;
	public float ship_prior_HP;
	/// <summary>
	/// Same role as zero_carriers_hp_timer, for this ship's hit points reaching zero.
	/// </summary>
	public float zero_HP_timer;
	public float ship_steering_factor;
	public float ship_screw_factor;
	/// <summary>
	/// Radar map origin on screen; world positions are scaled by rader_screen_gain and offset from
	/// here.
	/// </summary>
	public float rader_screen_zero_x;
	public float rader_screen_zero_y;
	public float rader_screen_gain;
	public int myship_identify;
	public int target_change_trigger;
	/// <summary>
	/// Only -1 and +1 are meaningful; 0 leaves the direction undefined.
	/// </summary>
	public int target_change_trigger_direction;	//-1:down, +1:up
	public int myship_fire_trigger;
	public int myship_chakudan_view_enable;
	public int child_object_number_start;
	public int child_object_number_current;
	public int houtou_1st_houdan_initial;
	public int houtou_2nd_houdan_initial;
	public int houtou_3rd_houdan_initial;
	/// <summary>
	/// Shells left per turret; the matching *_initial field holds the start value for each battle.
	/// </summary>
	public int houtou_1st_houdan_remain;
	public int houtou_2nd_houdan_remain;
	public int houtou_3rd_houdan_remain;
	public int myship_this_battle_houdan_num;
	public int enemyship_this_battle_houdan_num;
	public int myship_remain_houdan_num;
	public float myship_fire_canon_reloadtime;
	public float myship_fire_trigger_delaytime;
	/// <summary>
	/// Treated as a blend between one gun firing (0.0) and every gun firing together (1.0).
	/// </summary>
	public float all_fire_control; 					//  0.0:single fire 1.0:all fire
	public float battle_field_x_min;
	public float battle_field_x_max;
	public float battle_field_z;
	public float my_fire_distance;
	public float my_fire_angle;
	public Vector3 target_position;
	public int right_canon;
	public int left_canon;
	public int up_canon;
	public int down_canon;
	public int fire_range_over;
	/// <summary>
	/// Collision receive and send are each gated by their own enable flag below.
	/// </summary>
	public int collision_receive;
	public int collision_receive_ena;
	public int collision_send_ena;

	public Text ui_text_distance = null;			// B message next to ladder sight
	public Text ui_text_firelength = null;			// Fire range status in text message
	public Text ui_text_canonstatus = null;			// Display time to reload canons
	public Text ui_text_FPS = null;					// FPS reader output
	public Text ui_text_HP = null;					// HP in text message
	public Text ui_text_joystick_raw = null;		// Joystick data in text message
	public Text ui_text_myship_position = null;		// My ship position in text message
	public Text ui_text_myship_status = null;		// My ship status in text message
	public Text ui_text_enemyship_status = null;	// Enemyship status in text message
	public Text ui_text_myship_sunk = null;			// Myship Sunk in text message
	public Text ui_text_enemyship_sunk = null;		// Enemyship Sunk in text message
	public Text ui_text_opp_ship_view = null;		// Display opponent ship behaviour
	public Text ui_text_your_ship_view = null;		// Display your ship behaviour
	public Text ui_text_view_control_stick = null;	// Display camera mode
	public Text ui_text_training_explanation = null;// Explanation message for Training scene
	public Image ui_enemy_yamato_image = null;		// Enemy Yamato face Image file
	public Image ui_tate_target_line = null;		// Vertical Target line image file				zero to target line
	public Image ui_yoko_target_line = null; 		// Yoko Target line image file
	public Image ui_yoko_target_line2 = null; 		// Yoko Target line image file
	public Image ui_enemy_arrow = null; 			// Enemy power arrow image file
	public Image ui_fire_status_image = null; 		// Ladder sight range sprite image
	public Image ui_my_yamato_top_image = null; 	// My Yamato Top view image file
	public Image ui_lamp_left_1 = null;				// Left side lamps
	public Image ui_lamp_left_2 = null;				// Left side lamps
	public Image ui_lamp_right_1 = null;			// Right side lamps
	public Image ui_lamp_right_2 = null;			// Right side lamps
	public Image ui_lamp_front_1 = null;			// Displayed at Houtou Ladder Aiming point
	public Image ui_lamp_front_2 = null;			// Displayed at Houtou Ladder Aiming point
	public Image ui_lamp_front_3 = null;			// Displayed at Houtou Ladder Aiming point
	public Image ui_lamp_gun_1 = null;				// Show gun1 is ready to fire
	public Image ui_lamp_gun_2 = null;				// Show gun2 is ready to fire
	public Image ui_lamp_gun_3 = null;				// Show gun3 is ready to fire
	public Image ui_sprite_all_gun_fire = null;		// Show all guns fire
	/// <summary>
	/// Ring shown at 600 yards.
	/// </summary>
	public Image ui_HUD_circle1 = null;				// HUD colcile 600yard
    /// <summary>
    /// Ring shown at 200 yards.
    /// </summary>
    public Image ui_HUD_circle2 = null;				// HUD colcile 200yard
	public Image ui_sprite_salvo_all_fire = null;	// To show all fire anim
	public Image ui_sprite_1x3_fire = null;			// To show all fire anim
	public Image ui_steering_reading = null;		// for ship steering rader compass
	public Image ui_drive_bar = null;				// for ship velocity bar
	public Image ui_range_reading = null;			// for ship steering rader compass
	public Image ui_map_myship = null;				// for ship status panel 
	public Image ui_map_enemyship = null;			// for ship status panel 
	public Image ui_map_panel_left = null;			// for ship status panel 
	public Image ui_map_panel_right = null;			// for ship status panel 
    public Image ui_image_carrier_0 = null;
    public Image ui_image_carrier_1 = null;
    public Image ui_image_carrier_2 = null;
    public Image ui_image_carrier_3 = null;
    public Image ui_image_carrier_4 = null;
    public Image ui_image_carrier_5 = null;
	public Image ui_image_training_info_panel = null;	// training panel
	public Image ui_image_training_pointer = null;		// training arrow
	public Image ui_image_training_aiming_fig = null;	// training Aiming figure
	public Slider ui_slider_enemy = null;
	public Slider ui_slider_my = null;
    public Slider ui_slider_carrier_0 = null;
    public Slider ui_slider_carrier_1 = null;
    public Slider ui_slider_carrier_2 = null;
    public Slider ui_slider_carrier_3 = null;
    public Slider ui_slider_carrier_4 = null;
    public Slider ui_slider_carrier_5 = null;
	public Button ui_button_quit = null;
	public Button ui_button_exitscene = null;
	public Button ui_button_all_gun_fire = null;						//To call all gun fire 
	public Button ui_button_training_battle_finish = null;
	public Joystick ui_joystick_sight_ctl = null;


	public float sprite_yamato_angle;			//vertical target line
	// New Target line angle  
	public float target_to_enemy_angle;			// angle difference
	public float deltaangle;					// Target - Current

	/// <summary>
	/// Speed is kept in this range; the per-second change below is applied within it.
	/// </summary>
	public float myship_forward_speed;			// 0..4.5/sec
	/// <summary>
	/// Positive values steer to the right, and the value spans a full turn either way.
	/// </summary>
	public float myship_steering_angle;			// steering angle  +360..-360 right +
	/// <summary>
	/// Rate of speed change per second, so it is meant to be scaled by frame time.
	/// </summary>
	public float myship_forward_speed_delta;		// velocity change factor 0.1 per sec
	public float myship_steering_angle_delta;	// angular velocity factor in degree/sec
	public float houdan_initial_speed_factor;
	public float houdan_energy_factor;
	public float armor_strength_factor;
	public float houdan_loading_time_factor;
	/// <summary>
	/// These error rates widen enemy aim to tune difficulty; larger values mean more misses.
	/// </summary>
	public float enemy_fire_system_error_rate_x; 	//This rate adjust battle sence
	public float enemy_fire_system_error_rate_y; 	// running time error degree becomes 1.5
	public float enemy_fire_system_error_range;
	public float enemy_canon_error_rate;
	public float my_canon_error_rate;
	public float my_canon_error_rate_default;
	public float houdan_arraival_time;
	public float enemy_houdan_time;
	public float enemy_fire_distance;
	public float inner_asin;
	public float upper_angle;
	public int enemy_fire_number;
	public int my_fire_number;
	public int enemy_houdan_time_count_ena;
	/// <summary>
	/// Stays 1 once all guns have fired, until code elsewhere clears it.
	/// </summary>
	public int all_gun_fire_status;				// 0: initial value 1:all_gun was fired 	
	public int myship_houtou_status;			// 0: no_serious_damage 1:1st_tou is destroyed
	/// <summary>
	/// Three-state value: 0 is the neutral zone, +1 right, -1 left.
	/// </summary>
	public int myship_steering;					// 0: neutral zone  +1:right -1:left
	/// <summary>
	/// Encoded value, not a speed: 0 keep, 1 speed up, 2 slow down.
	/// </summary>
	public int myship_accel;					// 0: middle 1: to high 2: to low
	/// <summary>
	/// Bit flags, one per main and turret part, so several damage states can be set at the same
	/// time; test single bits rather than comparing whole values.
	/// </summary>
	public int canon_houtou_ship_status;		// Bit status for main and main1, main2, main3
	/// <summary>
	/// Bit flags in the same style as canon_houtou_ship_status.
	/// </summary>
	public int canon_houtou_inner_status;		// Bit status for behind innner 
	int first_time_process;
	int framecount;
	int enemy_sound_fire_oneshot;
	int canon_reloadsound_enable;
	int fire_sound_enable;
	/// <summary>
	/// One-shot flags like this and sunk_sound_oneshot_ena make an effect happen only once per
	/// battle.
	/// </summary>
	int ship_sink_once_ena;
	int critical_smoke_ena;
	int enemy_seisha_counter;
	/// <summary>
	/// Next time the FPS readout is refreshed, so the text does not change every frame.
	/// </summary>
	float nextTime;									//FPS user
	/// <summary>
	/// Runs from 0 to 1.0 and is used as a normalised phase.
	/// </summary>
	float fluctuating_time;							// 0 .. 1.0
	float hit_fluctuating_time;						// 5 sec HIT
	/// <summary>
	/// Total damage is compared against the sinking threshold noted here, so changing armour or
	/// shell energy factors moves the number of hits needed to sink.
	/// </summary>
	float HP_damage;								// 1500 damage is to sink
	float gravity_acceleration;
	float houdan_initial_speed;						// v0 from canon
	float camera_position_y;
	float ship_direction_indication;
	float enemy_loading_delay_time;
	int ship_steering_position;
	int pre_ship_steering_position;
	int ship_speed_position;
	int pre_ship_speed_position;
	int damage_counter;
	int damage_counter_pre;
	int camera_map_mode_once;
	int sunk_sound_oneshot_ena;
	public string myship_status_string;
	public string enemyship_status_string;
	string my_ladder_status_string;
	string my_screw_status_string;
	string my_fire_range_status_string;
	string my_ship_text;
	string enemy_ship_text;
	String battle_result_text;
	private int level2_anglechange_ena;
	private int level2_strategy_mode;
	private int level2_challenge_mode;
	private int level2_strategy_timemode;
	private int level2_fight_mode;
	private int level2_fight_mode_option;
	private float level2_steering_time;
	private float level2_steering_time_max;
	private float level2_strategy_direction;
	private float level2_steering_target_relative_angle;
	private float level2_steering_target_angle;
	private float level2_steering_target_angle_core;
	private float level2_steering_target_angle_max;
	private float level2_speed_target;
	private float level2_speed_delta_max;
	private float level2_strategy_time;
	/// <summary>
	/// Time since the last accepted fire press, used to hold back the next shot until the reload
	/// interval has passed.
	/// </summary>
	private float myship_fire_trigger_timer;	// push to fire per 10 sec : new-trigger
	private float myship_steering_factor;		// steering degree vs speed
	private float one_second_timer;				
	private float rdloc_carrier_0_x;
	private float rdloc_carrier_1_x;
	private float rdloc_carrier_2_x;
	private float rdloc_carrier_3_x;
	private float rdloc_carrier_4_x;
	private float rdloc_carrier_5_x;
	private float rdloc_carrier_0_y;
	private float rdloc_carrier_1_y;
	private float rdloc_carrier_2_y;
	private float rdloc_carrier_3_y;
	private float rdloc_carrier_4_y;
	private float rdloc_carrier_5_y;
	private float carrier_hp_copy0;
	private float carrier_hp_copy1;
	private float carrier_hp_copy2;
	private float carrier_hp_copy3;
	private float carrier_hp_copy4;
	private float carrier_hp_copy5;
	private Image temp_image;
	private Sprite temp_sprite;
	/// <summary>
	/// Colours kept without alpha, so fading code can set alpha alone on top of them.
	/// </summary>
	private Color text_white_color;				// without alpha
	/// <summary>
	/// Same rule as text_white_color.
	/// </summary>
	private Color text_dark_color;              // without alpha
	private int camera_mode_copy;
	// for BONUS stage
	public int enemy_houdan_near_chakudan;
	public int carrier_collision_detect_scan;
	/// <summary>
	/// Non-zero selects the bonus stage against carriers instead of the single enemy battleship.
	/// </summary>
	public int bonus_stage_game;
	private int bonus_stage_game_collision;
	private int carriers_display_scan_id;
	private Vector3 enemyship_position_for_bonus_stage;
	private float target_error_range2;
	private float enemy_ship_angle2;
	private float error_x2;
	private float error_z2;
	private float disp_x2;
	private float disp_y2;
	private Quaternion target_error_quaternion2;
	private Quaternion target_line_quaternion2;
	private GameObject ui_panel_bonus_result_display;
	private Text ui_text_bonus_result_title = null;			// Bonus banner
	private Text ui_text_bonus_result_detail = null;		// Bonus banner
	private Text ui_text_bonus_result_history = null;		// Bonus banner
	private Text ui_text_watch_sky = null;
	private Text ui_text_enemy_carrier_hp = null;
	public Button ui_button_enemy_houdan_watch = null;
	public Image ui_image_check_box_on = null;
	public Image ui_image_check_box_off = null;
	// for AUdio
	public AudioSource sound_my_fire;
	public AudioSource sound_enemy_fire;
	public AudioSource sound_enemy_chakudan;
	public AudioSource sound_houdan_loading;
	public AudioSource sound_starboard;
	public AudioSource sound_port;
	public AudioSource sound_steady;
	public AudioSource sound_full_speed;
	public AudioSource sound_half_speed;
	public AudioSource sound_stop;
	public AudioSource sound_gong_fight;
	public AudioSource sound_gong_you_win;
	public AudioSource sound_gong_you_lose;
	public AudioSource sound_gong_timeout;
	public AudioSource sound_big_explosion;
	int destroyed_screw_ena;
	/// <summary>
	/// 0 means nothing special, 10 the first visit, 11 the climax; other values have no meaning
	/// here.
	/// </summary>
	int bonus_result_display_status;// 0:nospecial,10:first visit 11:climax
	int bonus_calc_enable;// for collision
	public float carrier_hp_sum_final;
	/// <summary>
	/// Timer that counts once the combined carrier hit points reach zero, leaving time before the
	/// stage ends.
	/// </summary>
	public float zero_carriers_hp_timer;
	// for ADS_BATTLE
	public Image ui_image_ads_battle_background = null;			//Big image for guidance
	public Image ui_image_ads_battle_panel		 = null;			//Big image for guidance
	public Image ui_image_ads_battle_buttoncover = null;			//Big image for guidance
	public Text ui_text_ads_battle_title = null;			// Bonus banner
	public Text ui_text_ads_battle_description = null;		// Bonus banner
	public Text ui_text_ads_battle_decisiontime = null;		// Bonus banner
	int gun1_fail_request;
	int gun2_fail_request;
	int gun3_fail_request;
	/// <summary>
	/// Training data is stored in parallel arrays indexed by training step, so a step number must
	/// stay within 0..29 in all five arrays at once.
	/// </summary>
	int [] training_data_status = new int [30];
	/// <summary>
	/// Same index as training_data_status: panel position for each training step.
	/// </summary>
	Vector3 [] training_panel_position = new Vector3 [30];
	/// <summary>
	/// Same index as training_data_status: arrow position for each training step.
	/// </summary>
	Vector3 [] training_arrow_position = new Vector3 [30];
	/// <summary>
	/// Same index as training_data_status: arrow rotation about z for each training step.
	/// </summary>
	float   [] training_arrou_eulerangle_z = new float [30];
	/// <summary>
	/// Same index as training_data_status: text shown for each training step.
	/// </summary>
	string  [] training_explanation_string = new string [30];
	/// <summary>
	/// Indexed 0..5 in the same order as g_carrier_0..g_carrier_5 and ui_image_carrier_0..5; a
	/// seventh carrier needs every one of these sizes raised together.
	/// </summary>
	Vector3 [] carrier_in_display_pos   = new Vector3[6];
	float   [] carrier_in_display_angle = new float  [6];
	/// <summary>
	/// Per-carrier hit points, indexed like g_carrier_0..5; carrier_hp_copy0..5 hold separate
	/// per-carrier copies.
	/// </summary>
	float   [] carrier_HP = new float [6];














	/// <summary>
	/// Awake runs before any Start, and the two *_select_copy fields are marked usable only after
	/// awake, so code that reads them must not run earlier than this.
	/// </summary>
	void Awake () {
	}

}
