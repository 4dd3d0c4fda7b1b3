/*
 * Runs the title and pre-battle menu scene. Start binds every UI element by its scene name, puts
 * Japanese labels in place when gamegod_systemlanguage is 1, and then branches on the shared
 * static game_manager.gamegod_startmode. Mode 1 resets all counters for a fresh run. Mode 2
 * follows a battle: it logs an analytics event, shifts the win-point history, moves the player
 * level, picks the next enemy ship and returns shells to the stock. Update polls magic words once
 * a second, redraws the menu texts four times a second and animates the panels. Each launch
 * handler draws shells and then calls OnSaveTotalHoudanStock and OnParameterSave before it loads
 * the battle scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class game_start_control : MonoBehaviour {

	public GameObject g_game_management;

	public Button ui_button_newgame;
	public Button ui_button_continue;
	public Button ui_button_startgame;
	public Button ui_button_training_battle;
	public Button ui_button_manual;
	public Button ui_button_manual_return;
	public Button ui_button_alarm_back;
	public Button ui_button_alarm_ok;
	public Button ui_button_explanation;
	public Button ui_button_explanation_back;

	public InputField ui_inputfield_nameinput;
	public InputField ui_inputfield_magicword;

	public Toggle ui_toggle_myship_yamato;
	public Toggle ui_toggle_myship_iowa;

	public Text ui_text_yourname;
	public Text ui_text_beginner;
	public Text ui_text_profinent;
	public Text ui_text_master;
	public Text ui_text_beginner_ship;
	public Text ui_text_profinent_ship;
	public Text ui_text_master_ship;
	public Text ui_text_enter_information;
	public Text ui_text_1st_battle;
	public Text ui_text_2nd_battle;
	public Text ui_text_3rd_battle;
	public Text ui_text_current_mydata;
	public Text ui_text_current_mydata2;
	public Text ui_text_current_mydata3;
	public Text ui_text_historical_data;
	public Text ui_text_level1_mydata;
	public Text ui_text_level2_mydata;
	public Text ui_text_level3_mydata;
	public Text ui_text_total_houdan_num;
	public Text ui_text_this_battle_houdan_num;
	public Text ui_text_explanation_purchase;
	public Text ui_text_free_shell_explanation;
	public Text ui_text_alarm_explanation;
	public Text ui_text_explanation_long_jp;
	public Text ui_text_explanation_long_en;
	public Text ui_text_ads_wait_message;
	public Text ui_text_rescue_status1;
	public Text ui_text_rescue_status2;
	public Text ui_text_rescue_status3;
	public Text ui_text_rescue_status4;
	public Text ui_text_rescue_status5;
	public Text ui_text_ads_privilege_name1;
	public Text ui_text_ads_privilege_name2;
	public Text ui_text_ads_privilege_name3;
	public Text ui_text_ads_privilege_name4;
	public Text ui_text_ads_privilege_name5;
	public Text ui_text_ads_privilege_explanation1;
	public Text ui_text_ads_privilege_explanation2;
	public Text ui_text_ads_privilege_explanation3;
	public Text ui_text_ads_privilege_explanation4;
	public Text ui_text_ads_privilege_explanation5;
	public Text ui_text_ads_title;
	public Text ui_text_bonus_stage_detail_explanation;
	public Text ui_text_bonus_stage_title;

	public Image ui_image_beginner;
	public Image ui_image_profinent;
	public Image ui_image_master;
	public Image ui_image_game_history_back;
	public Image ui_iowa_side_sprite;
	public Image ui_yamato_side_sprite;
	public Image ui_image_select_box;
	public Image ui_image_cover;
	public Image ui_image_wait_transfer;
	public Image ui_iowa_side_sprite2;
	public Image ui_yamato_side_sprite2;
	public Image ui_image_game_start;
	public Image ui_image_game_start_en;
	public Image ui_image_top_display_background;
	public Image ui_image_wellato_logo;
	public Image ui_image_cover_japanese;
	public Image ui_image_wait_transfer_japanese;
	public Image ui_image_game_start_loading_cover;

	public Image ui_image_alpha_cover;
	public Image ui_image_delta_cover;
	public Image ui_image_omega_cover;

	public Image ui_image_ads_cover;
	public Image ui_image_green_light1;
	public Image ui_image_green_light2;
	public Image ui_image_green_light3;
	public Image ui_image_green_light4;
	public Image ui_image_green_light5;
	public Image ui_image_red_light1;
	public Image ui_image_red_light2;
	public Image ui_image_red_light3;
	public Image ui_image_red_light4;
	public Image ui_image_red_light5;
	public Image ui_image_ads_unit1_cover;
	public Image ui_image_ads_unit2_cover;
	public Image ui_image_ads_unit3_cover;
	public Image ui_image_ads_unit4_cover;
	public Image ui_image_ads_unit5_cover;

	public Image ui_image_ads_privilege_green1;
	public Image ui_image_ads_privilege_green2;
	public Image ui_image_ads_privilege_green3;
	public Image ui_image_ads_privilege_green4;
	public Image ui_image_ads_privilege_green5;

	public Image ui_image_bonus_stage1_cover;
	public Image ui_image_bonus_stage2_cover;

	public GameObject g_ui_purchase_panel;
	public GameObject g_ui_alarm_panel;
	public GameObject g_ui_explanation_panel;
	public GameObject g_ui_panel_initial_game_input;
	public GameObject g_ui_panel_data_display;
	public GameObject g_ui_panel_ads_video;
	public GameObject g_ui_panel_title_display;
	public GameObject g_ui_panel_top_display;

	/// <summary>
	/// Local ship choice. 0 shows the YAMATO side sprite and 1 shows the IOWA one. It is copied
	/// into game_manager.gamegod_myship_select only when a launch handler runs, so toggling in the
	/// menu changes nothing shared until then.
	/// </summary>
	public int myship_select;
	/// <summary>
	/// Local enemy ship, with the same 0/1 coding as myship_select. Start picks it again after each
	/// battle with a weighted random draw. The stage table and the second pair of side sprites read
	/// it. It reaches game_manager only in Start's regular-battle branch and in the launch
	/// handlers.
	/// </summary>
	public int enemyship_select;
	/// <summary>
	/// Copied from gamegod_my_level in Start's post-battle path and in OnContinueGameStart, so it
	/// stays in 0..2. For a new game it keeps its default of 0. It sets the select box x offset and
	/// decides which stage cover is hidden.
	/// </summary>
	public int battle_stage; //0:B 1:P 2:M

	/// <summary>
	/// Set to 1 by OnManualButton and to 0 by OnManulaReturnButton. Update shows or hides the
	/// manual overlay from this value, but only while manual_display_mode_ena is 1.
	/// </summary>
	public int manual_display_mode;
	/// <summary>
	/// The launch handlers clear this to 0. From then on neither manual branch in Update runs, and
	/// the overlay keeps whatever state it had while the start banner is up.
	/// </summary>
	public int manual_display_mode_ena;

	/// <summary>
	/// Collects frame time for the input poll in Update. It is reset only when a poll actually
	/// runs.
	/// </summary>
	private float ui_timer;
	/// <summary>
	/// Collects frame time for the quarter-second redraw of menu texts in Update.
	/// </summary>
	private float ui_timer2;

	/// <summary>
	/// Running scene time used as the phase of the cosine pulse on the start, training and bonus
	/// buttons.
	/// </summary>
	private float all_time;

	/// <summary>
	/// OnCreateHistoricalData fills these averages. Update's statistics text works out its own
	/// recent figures from the pre*_win_point fields, dividing by 50 and 100 rather than 5 and 10.
	/// </summary>
	private	float recent_5_winpoint_average;
	private	float recent_7_winpoint_average;
	private	float recent_10_winpoint_average;

	/// <summary>
	/// Seconds counter set to zero in Start. The slide itself uses Time.deltaTime directly.
	/// </summary>
	private float ui_shoppanel_move_timer;
	/// <summary>
	/// Current local y of the shop panel. It is -1070 when fully hidden and 0 when fully shown.
	/// Update writes it to the panel every frame while input_selection_enable is 1.
	/// </summary>
	private float ui_shoppanel_position_y;
	/// <summary>
	/// Shop slide state: 0 hidden, 1 moving down, 2 shown, 3 moving up. OnPurchaseShellsButton only
	/// moves 0 to 1 and OnExitPurchaseShellButon only moves 2 to 3, so taps during a slide are
	/// ignored.
	/// </summary>
	private int ui_shoppanel_move_status;

	/// <summary>
	/// Panels are shown and hidden by moving them, not by deactivating them. Each panel has an
	/// on-screen local position, and all of them share ui_panel_off_display at y 10000 when hidden.
	/// </summary>
	private Vector3 ui_panel_initial_game_input_position;
	private Vector3 ui_panel_data_display_position;
	private Vector3 ui_panel_ads_video_position;
	private Vector3 ui_panel_off_display;

	/// <summary>
	/// 1 while the ad panel is open. Update then reads the ad controller's status every frame and
	/// redraws the privilege rows. At 0 it forces the panel back to the off-screen position every
	/// frame.
	/// </summary>
	private int ads_video_panel_display_enable;

	/// <summary>
	/// Gates the input poll, the shop slide and the quarter-second text redraw in Update. It stays
	/// 0 on the plain title screen. OnNewGameStart, OnContinueGameStart and Start's post-battle
	/// path set it to 1.
	/// </summary>
	public int input_selection_enable;

	/// <summary>
	/// Update sets this to 1 once a bonus ticket or ads privilege4 is nonzero, and nothing in this
	/// class clears it before the scene loads again. The bonus-1 button stays uncovered for the
	/// rest of the scene even after a launch handler spends the privilege.
	/// </summary>
	private int bonus_stage_1_enable;
	private int bonus_stage_2_enable;

	/// <summary>
	/// Seconds left to show the start banner. OnMyadsDisplay sets it to 10, and Update counts it
	/// down each frame while it is above zero.
	/// </summary>
	public float myads_timer;

	/// <summary>
	/// Start replaces both Inspector values with the first two AudioSource components on this
	/// GameObject, in component order. Index 0 plays the title music and index 1 plays the click
	/// used by every button handler.
	/// </summary>
	public AudioSource sound_title_music;
	public AudioSource sound_acknoledge;

	// Use this for initialization
	void Start () {
		// Start needs at least two AudioSource components on this object. With fewer, the index 1
		// read throws before any UI is bound.
		AudioSource[] myAudioSources = GetComponents<AudioSource>();
		sound_title_music = myAudioSources[0];
		sound_acknoledge = myAudioSources[1];

		// Every lookup below uses GameObject.Find, which only returns active objects. Each named
		// object must exist and be active when the scene loads, or the following GetComponent
		// throws. Start deactivates many of these objects later, after their references are
		// stored.
		g_game_management = GameObject.Find("Game_Management_Object");

		g_ui_purchase_panel = GameObject.Find("purchase_panel");
		g_ui_alarm_panel = GameObject.Find("alarm_panel");
		g_ui_explanation_panel = GameObject.Find("explanation_panel");
		g_ui_panel_initial_game_input = GameObject.Find("Panel_initial_game_input");
		g_ui_panel_data_display = GameObject.Find("Panel_data_display");
		g_ui_panel_ads_video = GameObject.Find("Panel_ads_video");
		g_ui_panel_title_display = GameObject.Find("Panel_title_display");
		g_ui_panel_top_display = GameObject.Find("Panel_top_display");


		// Fields keep the references found here, so later SetActive calls can re-show objects that
		// Find could no longer locate once they are inactive.
		ui_image_select_box = GameObject.Find ("Image_select_box").GetComponent<Image>();
		ui_button_newgame = GameObject.Find ("button_NEWGAME").GetComponent<Button>();

		ui_button_continue = GameObject.Find ("button_CONTINUE").GetComponent<Button>();
		ui_button_startgame = GameObject.Find ("button_STARTGAME").GetComponent<Button>();
		ui_button_training_battle = GameObject.Find ("button_Training_battle").GetComponent<Button>();
		ui_button_manual = GameObject.Find ("button_manual").GetComponent<Button>();
		ui_button_manual_return = GameObject.Find ("button_manual_return").GetComponent<Button>();

		ui_button_alarm_ok = GameObject.Find ("button_ok").GetComponent<Button>();
		ui_button_alarm_back = GameObject.Find ("button_back").GetComponent<Button>();

		ui_button_explanation = GameObject.Find ("button_explanation").GetComponent<Button>();
		ui_button_explanation_back = GameObject.Find ("button_explanation_back").GetComponent<Button>();

		ui_toggle_myship_yamato = GameObject.Find ("Toggle_myship_yamato").GetComponent<Toggle>();
		ui_toggle_myship_iowa = GameObject.Find ("Toggle_myship_iowa").GetComponent<Toggle>();

		ui_inputfield_nameinput = GameObject.Find ("InputField_NAMEINPUT").GetComponent<InputField>();
		ui_inputfield_magicword = GameObject.Find ("InputField_magicword").GetComponent<InputField>();

		ui_text_yourname = GameObject.Find ("text_yourname").GetComponent<Text>();
		ui_text_master = GameObject.Find ("Text_master").GetComponent<Text>();
		ui_text_profinent = GameObject.Find ("Text_profinent").GetComponent<Text>();
		ui_text_beginner = GameObject.Find ("Text_beginner").GetComponent<Text>();
		ui_text_master_ship = GameObject.Find ("Text_master_ship").GetComponent<Text>();
		ui_text_profinent_ship = GameObject.Find ("Text_profinent_ship").GetComponent<Text>();
		ui_text_beginner_ship = GameObject.Find ("Text_beginner_ship").GetComponent<Text>();
		ui_text_1st_battle = GameObject.Find ("Text_1st_battle").GetComponent<Text>();
		ui_text_2nd_battle = GameObject.Find ("Text_2nd_battle").GetComponent<Text>();
		ui_text_3rd_battle = GameObject.Find ("Text_3rd_battle").GetComponent<Text>();
		ui_text_current_mydata = GameObject.Find ("Text_current_mydata").GetComponent<Text>();
		ui_text_current_mydata2 = GameObject.Find ("Text_current_mydata2").GetComponent<Text>();
		ui_text_current_mydata3 = GameObject.Find ("Text_current_mydata3").GetComponent<Text>();
		ui_text_historical_data = GameObject.Find ("Text_historical_data").GetComponent<Text>();
		ui_text_level1_mydata = GameObject.Find ("Text_level1_mydata").GetComponent<Text>();
		ui_text_level2_mydata = GameObject.Find ("Text_level2_mydata").GetComponent<Text>();
		ui_text_level3_mydata = GameObject.Find ("Text_level3_mydata").GetComponent<Text>();
		ui_text_total_houdan_num = GameObject.Find ("Text_total_houdan_num").GetComponent<Text>();
		ui_text_this_battle_houdan_num = GameObject.Find ("Text_this_battle_houdan_num").GetComponent<Text>();
		ui_text_explanation_purchase = GameObject.Find ("Text_explanation_purchase").GetComponent<Text>();
		ui_text_enter_information = GameObject.Find ("Text_enter_information").GetComponent<Text>();
		ui_text_free_shell_explanation = GameObject.Find ("Text_free_shell_explanation").GetComponent<Text>();
		ui_text_alarm_explanation = GameObject.Find ("Text_alarm_explanation").GetComponent<Text>();
		ui_text_explanation_long_jp = GameObject.Find ("Text_explanation_long_jp").GetComponent<Text>();
		ui_text_explanation_long_en = GameObject.Find ("Text_explanation_long_en").GetComponent<Text>();

		ui_image_cover = GameObject.Find ("Image_cover").GetComponent<Image>();
		ui_image_beginner = GameObject.Find ("Image_beginner").GetComponent<Image>();
		ui_image_profinent = GameObject.Find ("Image_profinent").GetComponent<Image>();
		ui_image_master = GameObject.Find ("Image_master").GetComponent<Image>();
		ui_image_game_history_back = GameObject.Find ("Image_game_history_back").GetComponent<Image>();

		ui_yamato_side_sprite = GameObject.Find ("Image_yamato_side").GetComponent<Image>();
		ui_iowa_side_sprite = GameObject.Find ("Image_iowa_side").GetComponent<Image>();
		ui_yamato_side_sprite2 = GameObject.Find ("Image_yamato_side2").GetComponent<Image>();
		ui_iowa_side_sprite2 = GameObject.Find ("Image_iowa_side2").GetComponent<Image>();



		ui_image_wait_transfer = GameObject.Find ("Image_wait_transfer").GetComponent<Image>();
		ui_image_game_start = GameObject.Find ("Image_game_start").GetComponent<Image>();
		ui_image_game_start_en = GameObject.Find ("Image_game_start_en").GetComponent<Image>();
		ui_image_top_display_background = GameObject.Find ("Image_top_display_background").GetComponent<Image>();
		// Moves the banner backdrop to y 10000, off screen. The launch handlers and the myads
		// timer move it back to the origin when a start banner is shown.
		ui_image_top_display_background.rectTransform.localPosition = new Vector3(0f,10000f,0f);

		ui_image_game_start_loading_cover = GameObject.Find ("Image_game_start_loading_cover").GetComponent<Image>();
		// Only the Image component is disabled, not its GameObject. The myads timer in Update
		// turns it back on, and the launch handlers turn it off.
		ui_image_game_start_loading_cover.enabled = false;

		ui_image_wellato_logo = GameObject.Find ("WellaTo Logo").GetComponent<Image>();
		ui_image_cover_japanese = GameObject.Find ("Image_cover_japanese").GetComponent<Image>();
		ui_image_wait_transfer_japanese = GameObject.Find ("Image_wait_transfer_japanese").GetComponent<Image>();

		ui_image_alpha_cover = GameObject.Find ("Image_alpha_cover").GetComponent<Image>();
		ui_image_delta_cover = GameObject.Find ("Image_delta_cover").GetComponent<Image>();
		ui_image_omega_cover = GameObject.Find ("Image_omega_cover").GetComponent<Image>();

		ui_image_ads_cover = GameObject.Find ("Image_ads_cover").GetComponent<Image>();
		ui_text_ads_wait_message = GameObject.Find ("Text_ui_text_ads_wait_message").GetComponent<Text>();

		// The rescue_status fields are bound to the privilege status labels.
		// On_update_Adspanel_display fills them with owned or available text.
		ui_text_rescue_status1 = GameObject.Find ("Text_ads_privilege_status1").GetComponent<Text>();
		ui_text_rescue_status2 = GameObject.Find ("Text_ads_privilege_status2").GetComponent<Text>();
		ui_text_rescue_status3 = GameObject.Find ("Text_ads_privilege_status3").GetComponent<Text>();
		ui_text_rescue_status4 = GameObject.Find ("Text_ads_privilege_status4").GetComponent<Text>();
		ui_text_rescue_status5 = GameObject.Find ("Text_ads_privilege_status5").GetComponent<Text>();

		ui_image_green_light1 = GameObject.Find ("Image_green_light1").GetComponent<Image>();
		ui_image_green_light2 = GameObject.Find ("Image_green_light2").GetComponent<Image>();
		ui_image_green_light3 = GameObject.Find ("Image_green_light3").GetComponent<Image>();
		ui_image_green_light4 = GameObject.Find ("Image_green_light4").GetComponent<Image>();
		ui_image_green_light5 = GameObject.Find ("Image_green_light5").GetComponent<Image>();
		ui_image_red_light1 = GameObject.Find ("Image_red_light1").GetComponent<Image>();
		ui_image_red_light2 = GameObject.Find ("Image_red_light2").GetComponent<Image>();
		ui_image_red_light3 = GameObject.Find ("Image_red_light3").GetComponent<Image>();
		ui_image_red_light4 = GameObject.Find ("Image_red_light4").GetComponent<Image>();
		ui_image_red_light5 = GameObject.Find ("Image_red_light5").GetComponent<Image>();
		ui_image_ads_unit1_cover = GameObject.Find ("Image_ads_unit1_cover").GetComponent<Image>();
		ui_image_ads_unit2_cover = GameObject.Find ("Image_ads_unit2_cover").GetComponent<Image>();
		ui_image_ads_unit3_cover = GameObject.Find ("Image_ads_unit3_cover").GetComponent<Image>();
		ui_image_ads_unit4_cover = GameObject.Find ("Image_ads_unit4_cover").GetComponent<Image>();
		ui_image_ads_unit5_cover = GameObject.Find ("Image_ads_unit5_cover").GetComponent<Image>();

		ui_image_ads_privilege_green1 = GameObject.Find ("Image_ads_privilege_green1").GetComponent<Image>();
		ui_image_ads_privilege_green2 = GameObject.Find ("Image_ads_privilege_green2").GetComponent<Image>();
		ui_image_ads_privilege_green3 = GameObject.Find ("Image_ads_privilege_green3").GetComponent<Image>();
		ui_image_ads_privilege_green4 = GameObject.Find ("Image_ads_privilege_green4").GetComponent<Image>();
		ui_image_ads_privilege_green5 = GameObject.Find ("Image_ads_privilege_green5").GetComponent<Image>();

		ui_text_ads_privilege_name1 = GameObject.Find ("Text_ads_privilege_name1").GetComponent<Text>();
		ui_text_ads_privilege_name2 = GameObject.Find ("Text_ads_privilege_name2").GetComponent<Text>();
		ui_text_ads_privilege_name3 = GameObject.Find ("Text_ads_privilege_name3").GetComponent<Text>();
		ui_text_ads_privilege_name4 = GameObject.Find ("Text_ads_privilege_name4").GetComponent<Text>();
		ui_text_ads_privilege_name5 = GameObject.Find ("Text_ads_privilege_name5").GetComponent<Text>();
		ui_text_ads_privilege_explanation1 = GameObject.Find ("Text_ads_privilege_explanation1").GetComponent<Text>();
		ui_text_ads_privilege_explanation2 = GameObject.Find ("Text_ads_privilege_explanation2").GetComponent<Text>();
		ui_text_ads_privilege_explanation3 = GameObject.Find ("Text_ads_privilege_explanation3").GetComponent<Text>();
		ui_text_ads_privilege_explanation4 = GameObject.Find ("Text_ads_privilege_explanation4").GetComponent<Text>();
		ui_text_ads_privilege_explanation5 = GameObject.Find ("Text_ads_privilege_explanation5").GetComponent<Text>();
		ui_text_ads_title = GameObject.Find ("Text_ads_title").GetComponent<Text>();

		ui_text_bonus_stage_detail_explanation = GameObject.Find ("Text_bonus_stage_detail_explanation").GetComponent<Text>();
		ui_text_bonus_stage_title = GameObject.Find ("Text_bonus_stage_title").GetComponent<Text>();

		ui_image_bonus_stage1_cover = GameObject.Find ("Image_bonus_stage1_cover").GetComponent<Image>();
		ui_image_bonus_stage2_cover = GameObject.Find ("Image_bonus_stage2_cover").GetComponent<Image>();

		// New-game defaults: the Yamato toggle is on, my ship is 0 and the enemy is 1. Update's
		// toggle swap needs myship_select to match whichever toggle is on, or it will swap the
		// wrong way.
		ui_toggle_myship_yamato.isOn = true;
		ui_toggle_myship_iowa.isOn = false;

		myship_select = 0;
		enemyship_select = 1;

		// The manual overlay starts hidden, and Update is allowed to toggle it until a launch
		// handler clears manual_display_mode_ena.
		manual_display_mode = 0;
		manual_display_mode_ena = 1;

		input_selection_enable = 0;

		ui_timer = 0.0f;
		ui_timer2 = 0.0f;
		all_time = 0.0f;

		recent_5_winpoint_average = 0.0f;
		recent_7_winpoint_average = 0.0f;
		recent_10_winpoint_average = 0.0f;

		bonus_stage_1_enable = 0;
		bonus_stage_2_enable = 0;
		myads_timer = 0.0f;

		// Shows gamegod_bonus_nextgame_stage plus one, so a stored 0 reads LEVEL = 1. The Japanese
		// branch below writes over this title with its own text using the same formula.
		ui_text_bonus_stage_title.text = "BATTLESHIP\nSTRIKES BACK\n LEVEL = " 
				+ (game_manager.gamegod_bonus_nextgame_stage+1).ToString();

		// Language code 1 selects Japanese. Any other value keeps the English labels from the
		// scene. Each button label is the child object named Text under the button, found through
		// transform.Find.
		if(game_manager.gamegod_systemlanguage == 1)
		{
			//ここに日本語表示のための記述を設置
			Text text_newgame = ui_button_newgame.transform.Find("Text").GetComponent<Text>();
			text_newgame.text = "新規スタート";	
			Text text_continue = ui_button_continue.transform.Find("Text").GetComponent<Text>();
			text_continue.text = "継続スタート";	
			Text text_manual = ui_button_manual.transform.Find("Text").GetComponent<Text>();
			text_manual.text = "操艦説明";	
			Text text_alarm_ok = ui_button_alarm_ok.transform.Find("Text").GetComponent<Text>();
			text_alarm_ok.text = "新規スタート";	
			Text text_alarm_back = ui_button_alarm_back.transform.Find("Text").GetComponent<Text>();
			text_alarm_back.text = "キャンセル";	
			Text text_explanation_back = ui_button_explanation_back.transform.Find("Text").GetComponent<Text>();
			text_explanation_back.text = "戻る";	
			Text text_explanation = ui_button_explanation.transform.Find("Text").GetComponent<Text>();
			text_explanation.text = "アプリ\n説明";
			// Confirmation text for the overwrite prompt that OnNewGameButtonPush shows when a
			// save exists.
			ui_text_alarm_explanation.text = "新規スタート： \n \n"
				+ "砲弾数以外のデータはすべて消去されます。\n"
				+ "よろしいですか？";
			// Only one of the two long explanation texts stays active. Update's quarter-second
			// redraw sets the same pair again from the current language.
			ui_text_explanation_long_en.gameObject.SetActive(false);
			ui_text_explanation_long_jp.gameObject.SetActive(true);


			// The five privilege rows are numbered 1 to 5 here but correspond to
			// gamegod_ads_privilege0 through gamegod_ads_privilege4 in the rest of this class.
			ui_text_ads_privilege_name1.text = "支給砲弾数\n増加";
			ui_text_ads_privilege_name2.text = "戦闘時間\n延長";
			ui_text_ads_privilege_name3.text = "戦艦特性\n攻撃力増強";
			ui_text_ads_privilege_name4.text = "戦艦特性\n防御力増強";
			ui_text_ads_privilege_name5.text = "特別ステージ\n優先公開";

			// The 24 to 48 figure in this label matches the floor load that OnStartGame raises to
			// 48 when ads privilege0 holds 72 and houdan_up is 0.
			ui_text_ads_privilege_explanation1.text = "支給砲弾数増加\n24発 → 48発";
			ui_text_ads_privilege_explanation2.text = "戦闘時間延長\n300秒 → 600秒";
			ui_text_ads_privilege_explanation3.text = "戦艦攻撃力30%強化\n射撃精度＋砲弾威力";
			ui_text_ads_privilege_explanation4.text = "戦艦防御力30%強化\n装甲＋ダメージコントロール";
			ui_text_ads_privilege_explanation5.text = "特別戦闘ステージ公開\n通常L３勝者 → L１〜２";


			ui_text_ads_title.text = "広告ビデオを視聴することにより、下記の消費型戦闘特典を獲得することが可能です。";

			ui_text_bonus_stage_detail_explanation.text = "特別戦闘ボーナスステージ：　「戦艦の逆襲」"
				+ "\n\n"
				+ "敵の空母機動部隊を打ち倒す千載一遇のチャンスです。"
				+ "\n"
				+ "彼らは台風を避けるために島かげに停泊中です。"
				+ "\n"
				+ "敵飛行部隊が来る前に撃沈して下さい！"
				+ "\n\n"
				+ "本ボーナス進行条件："
				+ "下記条件のどちらかをクリアする。"
				+ "\n"
				+ " 1) レベル２またはレベル３で敵戦艦に勝利する。"
				+ "\n"
				+ " 2) 該当するビデオ広告を視聴する。"
				+ "\n\n"
				+ "注意：戦闘開始直後の危険な水路には注意して下さい。"
				+ "\n" 
				+ "高度な操船技術を使う必要があります。";

			ui_text_bonus_stage_title.text = "戦艦の逆襲\n「空母部隊壊滅」\n レベル = " 
				+ (game_manager.gamegod_bonus_nextgame_stage+1).ToString();
			
			// These buttons have no fields, so they are found by name here. Because only this
			// Japanese branch looks them up, renaming one in the scene throws only when the
			// language is 1.
			Transform ui_button_EXITGAME = GameObject.Find("button_EXITGAME").transform;
			Text text_EXITGAME = ui_button_EXITGAME.Find ("Text").gameObject.GetComponent<Text>();
			text_EXITGAME.text = "ゲーム\n終了";
			
			Transform ui_button_datadisp = GameObject.Find("button_datadisp").transform;
			Text text_datadisp = ui_button_datadisp.Find ("Text").gameObject.GetComponent<Text>();
			text_datadisp.text = "過去戦績\nデータ表示";
			
			Transform ui_button_STARTGAME = GameObject.Find("button_STARTGAME").transform;
			Text text_STARTGAME = ui_button_STARTGAME.Find ("Text").gameObject.GetComponent<Text>();
			text_STARTGAME.text = "戦艦決闘\n開始";

			Transform ui_button_Training_battle = GameObject.Find("button_Training_battle").transform;
			Text text_Training_battle = ui_button_Training_battle.Find ("Text").gameObject.GetComponent<Text>();
			text_Training_battle.text = "訓練戦闘\n開始";

			Transform ui_button_show_myads = GameObject.Find("button_show_myads").transform;
			Text text_show_myads = ui_button_show_myads.Find ("Text").gameObject.GetComponent<Text>();
			text_show_myads.text = "他決闘アプリ";

			Transform ui_button_purchase_shell = GameObject.Find("Button Purchase Shell").transform;
			Text text_purchase_shell = ui_button_purchase_shell.Find ("Text").gameObject.GetComponent<Text>();
			text_purchase_shell.text = "アプリ内ショップで\n主砲砲弾を購入する";

			Transform ui_button_ads = GameObject.Find("Button ads").transform;
			Text text_ads = ui_button_ads.Find ("Text").gameObject.GetComponent<Text>();
			text_ads.text = "広告ビデオ視聴して\n戦闘特典を獲得する";

			Transform ui_button_myads_unit1 = GameObject.Find("button_ads_unit1").transform;
			Text text_myads_unit1 = ui_button_myads_unit1.Find ("Text").gameObject.GetComponent<Text>();
			text_myads_unit1.text = "広告ビデオ\n視聴する";

			Transform ui_button_myads_unit2 = GameObject.Find("button_ads_unit2").transform;
			Text text_myads_unit2 = ui_button_myads_unit2.Find ("Text").gameObject.GetComponent<Text>();
			text_myads_unit2.text = "広告ビデオ\n視聴する";

			Transform ui_button_myads_unit3 = GameObject.Find("button_ads_unit3").transform;
			Text text_myads_unit3 = ui_button_myads_unit3.Find ("Text").gameObject.GetComponent<Text>();
			text_myads_unit3.text = "広告ビデオ\n視聴する";

			Transform ui_button_myads_unit4 = GameObject.Find("button_ads_unit4").transform;
			Text text_myads_unit4 = ui_button_myads_unit4.Find ("Text").gameObject.GetComponent<Text>();
			text_myads_unit4.text = "広告ビデオ\n視聴する";

			Transform ui_button_myads_unit5 = GameObject.Find("button_ads_unit5").transform;
			Text text_myads_unit5 = ui_button_myads_unit5.Find ("Text").gameObject.GetComponent<Text>();
			text_myads_unit5.text = "広告ビデオ\n視聴する";

			Transform ui_button_goto_mainmenu1 = GameObject.Find("button_goto_mainmenu1").transform;
			Text text_goto_mainmenu1 = ui_button_goto_mainmenu1.Find ("Text").gameObject.GetComponent<Text>();
			text_goto_mainmenu1.text = "次へ";

			Transform ui_button_goto_mainmenu2 = GameObject.Find("button_goto_mainmenu2").transform;
			Text text_goto_mainmenu2 = ui_button_goto_mainmenu2.Find ("Text").gameObject.GetComponent<Text>();
			text_goto_mainmenu2.text = "戻る";

			Transform ui_button_goto_mainmenu3 = GameObject.Find("button_goto_mainmenu3").transform;
			Text text_goto_mainmenu3 = ui_button_goto_mainmenu3.Find ("Text").gameObject.GetComponent<Text>();
			text_goto_mainmenu3.text = "戻る";

			Transform ui_button_goto_bonus_stage1 = GameObject.Find("Button_goto_bonus_stage1").transform;
			Text text_goto_bonus_stage1 = ui_button_goto_bonus_stage1.Find ("Text").gameObject.GetComponent<Text>();
			text_goto_bonus_stage1.text = "特別作戦1\nへ緊急出動";

			Transform ui_button_goto_bonus_stage2 = GameObject.Find("Button_goto_bonus_stage2").transform;
			Text text_goto_bonus_stage2 = ui_button_goto_bonus_stage2.Find ("Text").gameObject.GetComponent<Text>();
			text_goto_bonus_stage2.text = "特別作戦2\nへ緊急出動";
		}
		else
		{
			// English keeps the scene's own button labels, so this branch only chooses the English
			// long explanation and blanks one purchase label.
			ui_text_explanation_long_en.gameObject.SetActive(true);
			ui_text_explanation_long_jp.gameObject.SetActive(false);

			Text text_tokutei_shoutorihiki = GameObject.Find("text_purchase_tokutei_shoutorihiki").GetComponent<Text>();
			text_tokutei_shoutorihiki.text = string.Empty;
		}

		ui_button_manual.gameObject.SetActive(true);
		ui_button_manual_return.gameObject.SetActive(false);

		// Title-screen visibility: the name entry, ship toggles, start buttons, statistics texts,
		// sprites and select box are all hidden. OnNewGameStart, OnContinueGameStart and the
		// post-battle block below each re-show the subset they need.
		ui_inputfield_nameinput.gameObject.SetActive(false);
		ui_inputfield_magicword.gameObject.SetActive(false);
		ui_text_enter_information.gameObject.SetActive(false);
		ui_button_startgame.gameObject.SetActive(false);
		ui_button_training_battle.gameObject.SetActive(false);
		ui_toggle_myship_iowa.gameObject.SetActive(false);
		ui_toggle_myship_yamato.gameObject.SetActive(false);
		
		ui_text_yourname.gameObject.SetActive(false);
		ui_text_master.gameObject.SetActive(false);
		ui_text_profinent.gameObject.SetActive(false);
		ui_text_beginner.gameObject.SetActive(false);
		ui_text_master_ship.gameObject.SetActive(false);
		ui_text_profinent_ship.gameObject.SetActive(false);
		ui_text_beginner_ship.gameObject.SetActive(false);
		ui_text_1st_battle.gameObject.SetActive(false);
		ui_text_2nd_battle.gameObject.SetActive(false);
		ui_text_3rd_battle.gameObject.SetActive(false);
		ui_text_current_mydata.gameObject.SetActive(false);
		ui_text_current_mydata2.gameObject.SetActive(false);
		ui_text_current_mydata3.gameObject.SetActive(false);
		ui_text_level1_mydata.gameObject.SetActive(false);
		ui_text_level2_mydata.gameObject.SetActive(false);
		ui_text_level3_mydata.gameObject.SetActive(false);
		ui_text_historical_data.gameObject.SetActive(false);
		ui_image_beginner.gameObject.SetActive(false);
		ui_image_profinent.gameObject.SetActive(false);
		ui_image_master.gameObject.SetActive(false);
		ui_image_game_history_back.gameObject.SetActive(false);
		
		ui_yamato_side_sprite.gameObject.SetActive(false);
		ui_iowa_side_sprite.gameObject.SetActive(false);	
		ui_yamato_side_sprite2.gameObject.SetActive(false);
		ui_iowa_side_sprite2.gameObject.SetActive(false);	
		
		ui_image_select_box.gameObject.SetActive(false);
		
		ui_image_wait_transfer.gameObject.SetActive(false);
		ui_image_wait_transfer_japanese.gameObject.SetActive(false);
		ui_image_game_start.gameObject.SetActive(false);
		ui_image_game_start_en.gameObject.SetActive(false);
		// The logo and the language-matched cover picture below are the only images visible on the
		// plain title screen.
		ui_image_wellato_logo.gameObject.SetActive(true);

		if(game_manager.gamegod_systemlanguage == 1)
		{
			ui_image_cover.gameObject.SetActive(false);
			ui_image_cover_japanese.gameObject.SetActive(true);
		}
		else
		{
			ui_image_cover.gameObject.SetActive(true);
			ui_image_cover_japanese.gameObject.SetActive(false);
		}

		// The shop starts in state 0 at y -1070, the same point where Update's move-up branch
		// stops, so the first slide down starts from rest.
		ui_shoppanel_move_timer = 0.0f;
		ui_shoppanel_position_y = -1070.0f;
		ui_shoppanel_move_status = 0;








		// The alarm panel waits at y 1000 and the explanation panel at x -2000. The button
		// handlers move them to the origin to show them and back here to hide them.
		g_ui_alarm_panel.transform.localPosition = new Vector3(0f,1000f,0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000f,0f,0f);

		g_ui_panel_title_display.transform.localPosition = new Vector3(0f,0f,0f);
		g_ui_panel_top_display.transform.localPosition = new Vector3(0f,0f,0f);
		// On-screen spots used by the panel handlers. The initial-input panel sits at the origin,
		// the data panel at y 3 and the ads panel at y 11. All three start at the shared
		// off-screen position.
		ui_panel_initial_game_input_position = new Vector3(0f,0f,0f);
		ui_panel_data_display_position = new Vector3(0f,3f,0f);
		ui_panel_ads_video_position = new Vector3(0f,11f,0f);
		ui_panel_off_display = new Vector3(0f,10000f,0f);
		g_ui_panel_initial_game_input.transform.localPosition = ui_panel_off_display;
		g_ui_panel_data_display.transform.localPosition = ui_panel_off_display;
		g_ui_panel_ads_video.transform.localPosition = ui_panel_off_display;

		// The ad panel starts closed, so Update keeps it off screen until OnAdsDisplay opens it.
		ads_video_panel_display_enable = 0;

		// OnParameterSave writes this marker. Only an exact match shows Continue and sets
		// gamegod_savedata_ready to 1, and OnNewGameButtonPush reads that flag to decide whether
		// to ask before starting over.
		if(PlayerPrefs.GetString("check") == "BOB_SAVEDATA_READY"){
			game_manager.gamegod_savedata_ready = 1;
			ui_button_continue.gameObject.SetActive(true);	
		}
		else{
			game_manager.gamegod_savedata_ready = 0;
			ui_button_continue.gameObject.SetActive(false);	
		}

		input_selection_enable = 0;
		// The stock is read from key 40 only when keys 40 and 43 add up to 6298, the pair that
		// OnSaveTotalHoudanStock writes. For example, 120 is stored with 6178. On a first launch
		// both keys read PlayerPrefs' default of 0, the sum fails, and the stock starts at 400.
		if((PlayerPrefs.GetInt("40") + PlayerPrefs.GetInt("43")) == 6298)
		{
			game_manager.gamegod_total_houdan_stock = PlayerPrefs.GetInt("40");
		}
		else
		{
			// Also reached after the 'destroy' magic word or OnParameterClear, because both leave
			// a pair that no longer adds to 6298.
			game_manager.gamegod_total_houdan_stock = 400;
		}

		// Clears every shared counter before the player chooses New or Continue.
		// OnContinueGameStart then overwrites them from PlayerPrefs, so this reset matters only
		// for a new game.
		if(game_manager.gamegod_startmode == 1)
		{
			//
			// ** game_manager.gamegod_startmode == 1 means  start menu game start **
			//
			sound_title_music.PlayOneShot(sound_title_music.clip);
			Debug.Log("***** gamegod_parameter initialize ***");
			game_manager.gamegod_myship_select = 0;
			game_manager.gamegod_enemyship_select = 1;
			game_manager.gamegod_my_level = 0;
			game_manager.gamegod_enemy_level = 0;
			game_manager.gamegod_accumlated_my_level = 0;
			game_manager.gamegod_current_stage_level = 0;
			game_manager.gamegod_next_stage_level = 0;
			game_manager.gamegod_lastgame_result = 0;
			game_manager.gamegod_game_num = 0;
			game_manager.gamegod_win_point = 0;
			game_manager.gamegod_win_num = 0;
			game_manager.gamegod_draw_num = 0;
			game_manager.gamegod_kowin_num = 0;
			game_manager.gamegod_kolose_num = 0;
			game_manager.gamegod_lose_num = 0;
			game_manager.gamegod_fire_num = 0;
			game_manager.gamegod_hit_num = 0;
			game_manager.gamegod_critical_num = 0;
			// Default player name, kept until the name field holds text during a poll in Update.
			game_manager.gamegod_myname = "you";
			game_manager.gamegod_s0_game_num = 0;
			game_manager.gamegod_s0_win_point = 0;
			game_manager.gamegod_s0_win_num = 0;
			game_manager.gamegod_s0_draw_num = 0;
			game_manager.gamegod_s0_kowin_num = 0;
			game_manager.gamegod_s0_kolose_num = 0;
			game_manager.gamegod_s0_lose_num = 0;
			game_manager.gamegod_s1_game_num = 0;
			game_manager.gamegod_s1_win_point = 0;
			game_manager.gamegod_s1_win_num = 0;
			game_manager.gamegod_s1_draw_num = 0;
			game_manager.gamegod_s1_kowin_num = 0;
			game_manager.gamegod_s1_kolose_num = 0;
			game_manager.gamegod_s1_lose_num = 0;
			game_manager.gamegod_s2_game_num = 0;
			game_manager.gamegod_s2_win_point = 0;
			game_manager.gamegod_s2_win_num = 0;
			game_manager.gamegod_s2_draw_num = 0;
			game_manager.gamegod_s2_kowin_num = 0;
			game_manager.gamegod_s2_kolose_num = 0;
			game_manager.gamegod_s2_lose_num = 0;
			game_manager.gamegod_this_battle_houdan = 0;
			game_manager.gamegod_this_battle_bonus_houdan = 0;
			// -100 marks an empty history slot. Update's history list stops at the first slot
			// holding it.
			game_manager.gamegod_pre10_win_point = -100;
			game_manager.gamegod_pre9_win_point = -100;
			game_manager.gamegod_pre8_win_point = -100;
			game_manager.gamegod_pre7_win_point = -100;
			game_manager.gamegod_pre6_win_point = -100;
			game_manager.gamegod_pre5_win_point = -100;
			game_manager.gamegod_pre4_win_point = -100;
			game_manager.gamegod_pre3_win_point = -100;
			game_manager.gamegod_pre2_win_point = -100;
			game_manager.gamegod_pre1_win_point = -100;
			game_manager.gamegod_meichu_up = 0;
			game_manager.gamegod_bougyo_up1 = 0;		
			game_manager.gamegod_bougyo_up2 = 0;		
			game_manager.gamegod_houdan_up = 0;			
			game_manager.gamegod_seisha_enable = 0;
			game_manager.gamegod_debug_bigdamage = 0;
			game_manager.gamegod_debug_shorttime  = 0;
			game_manager.gamegod_debug_mynodamage = 0;
			game_manager.gamegod_debug_debugmode = 0;
			input_selection_enable = 0;

			// Bonus level and ad privileges also return to zero. A new game starts with no
			// privileges even if a previous save had them, until that save is loaded by Continue.
			game_manager.gamegod_bonus_nextgame_stage=0;
			game_manager.gamegod_ads_privilege0 = 0;
			game_manager.gamegod_ads_privilege1 = 0;
			game_manager.gamegod_ads_privilege2 = 0;
			game_manager.gamegod_ads_privilege3 = 0;
			game_manager.gamegod_ads_privilege4 = 0;

		}
		else
		{
			//
			// ** startmode == 0 means game continue, but enter from outside **
			//

			ui_button_continue.gameObject.SetActive(false);
			// When the scene is entered from another scene, New and Continue stay hidden. With
			// startmode 2 or 20, the block below builds the post-battle menu instead.
			ui_button_newgame.gameObject.SetActive(false);

			ui_image_wait_transfer.gameObject.SetActive(false);
			ui_image_wait_transfer_japanese.gameObject.SetActive(false);
		}

		// 20 is turned into 2 only after the reset check above has already treated it as not 1. It
		// therefore takes the same post-battle path as 2, without the New/Continue buttons.
		if(game_manager.gamegod_startmode == 20)
		{
			game_manager.gamegod_startmode = 2;
		}

		if(game_manager.gamegod_startmode == 2)
		{
			//
			// ** game_manager.gamegod_startmode == 2 means game continue **
			//
			//
			// battle terminated and transit to start scene for next game 


			// *** write analytics event *** battle ended
			string my_battle_id = string.Empty;
			// The analytics id is chosen by bonus_stage band: under 9 is a regular battle, 10-12
			// goes to "carriers", and 30-32 (set by On_Bonus_Stage2_start) to "manyship".
			// Training takes priority over the band.
			if(game_manager.gamegod_training_battle_mode != 0)
			{
				my_battle_id = "training";
			}
			else if(game_manager.gamegod_bonus_stage < 9)
			{
				// Level bonus class one
				my_battle_id = "battleship" + game_manager.gamegod_bonus_stage.ToString();
			}
			else if(game_manager.gamegod_bonus_stage < 19)
			{
				// Level bonus class two
				my_battle_id = "carriers" + game_manager.gamegod_bonus_stage.ToString();
			}
			else if(game_manager.gamegod_bonus_stage < 39)
			{
				// Level bonus class three
				my_battle_id = "manyship" + game_manager.gamegod_bonus_stage.ToString();
			}

			// The event is sent before the level change below, so my_level and enemy_level in it
			// are the levels the battle was fought at. The totals are whatever the battle scene
			// left in game_manager.
			string key_battle_ended = "BATTLE_END";
			Dictionary<string,object> value_battle_ended = new Dictionary<string,object>();
			value_battle_ended.Add("battle_id",my_battle_id);
			value_battle_ended.Add("myship_select",game_manager.gamegod_myship_select.ToString());
			value_battle_ended.Add("enemyship_select",game_manager.gamegod_enemyship_select.ToString());
			value_battle_ended.Add("my_level",game_manager.gamegod_my_level.ToString());
			value_battle_ended.Add("enemy_level",game_manager.gamegod_enemy_level.ToString());
			// The ship and level fields are sent as strings, while the counts are sent as boxed
			// ints.
			value_battle_ended.Add("win_point",game_manager.gamegod_win_point);
			value_battle_ended.Add("battle_num",game_manager.gamegod_game_num);
			value_battle_ended.Add("win_num",game_manager.gamegod_win_num);
			value_battle_ended.Add("draw_num",game_manager.gamegod_draw_num);
			value_battle_ended.Add("lose_num",game_manager.gamegod_lose_num);
			value_battle_ended.Add("kowin_num",game_manager.gamegod_kowin_num);
			value_battle_ended.Add("kolose_num",game_manager.gamegod_kolose_num);

			Analytics.CustomEvent(key_battle_ended, value_battle_ended);


			// The title music plays again on every return from a battle, as it does in new-game
			// mode.
			sound_title_music.PlayOneShot(sound_title_music.clip);

			// Only regular battles, with bonus_stage under 9, can change the history and level.
			// Training skips both even in this band, and bonus battles take the else branch.
			if(game_manager.gamegod_bonus_stage < 9)
			{
				if(game_manager.gamegod_training_battle_mode == 0)
				{
					// This must run before the level changes. OnCreateHistoricalData scores the
					// battle from the level it was fought at and from lastgame_result.
					OnCreateHistoricalData();

					Debug.Log(game_manager.gamegod_my_level);
					// At level 0, the 100s and 10s parts of lastgame_result are taken off once
					// each, and what is left is added to the level, clamped to 0..1. Result 101
					// becomes 1 and promotes to level 1. Results 100 and 110 both become 0 and
					// stay at level 0. The stored lastgame_result keeps the reduced value.
					if(game_manager.gamegod_my_level == 0)
					{
						if(game_manager.gamegod_lastgame_result >= 100)
						{
							game_manager.gamegod_lastgame_result -= 100;
						}
						if(game_manager.gamegod_lastgame_result >= 10)
						{
							game_manager.gamegod_lastgame_result -= 10;
						}
						game_manager.gamegod_my_level += game_manager.gamegod_lastgame_result;
						if(game_manager.gamegod_my_level > 1)
						{
							game_manager.gamegod_my_level = 1;
						}
						if(game_manager.gamegod_my_level < 0)
						{
							game_manager.gamegod_my_level = 0;
						}
					}
					else
					{
						// From level 1 up: 100 or more promotes, 10 to 99 holds, below 10 demotes,
						// clamped to 0..2. For example, level 1 with result 5 drops to 0, and
						// level 2 with result 150 stays at the cap of 2.
						if(game_manager.gamegod_lastgame_result >= 100)
						{
							game_manager.gamegod_my_level += 1;
						}
						else if(game_manager.gamegod_lastgame_result >= 10)
						{
							game_manager.gamegod_my_level = game_manager.gamegod_my_level;
						}
						else
						{
							game_manager.gamegod_my_level -= 1;
						}
						if(game_manager.gamegod_my_level > 2)
						{
							game_manager.gamegod_my_level = 2;
						}
						if(game_manager.gamegod_my_level < 0)
						{
							game_manager.gamegod_my_level = 0;
						}
					}
					// The enemy always fights at the player's new level. battle_stage and
					// current_stage_level copy it so the stage table and the save agree.
					game_manager.gamegod_enemy_level = game_manager.gamegod_my_level;
					battle_stage = game_manager.gamegod_my_level;
					game_manager.gamegod_current_stage_level = battle_stage;
					Debug.Log(game_manager.gamegod_my_level);
					Debug.Log("battle_stage = / lastgame_result");
					Debug.Log(battle_stage);
					Debug.Log(game_manager.gamegod_lastgame_result);
					
					// Weighted enemy pick: a draw above 0.4, about 60 percent of draws since
					// Random.value lies in 0..1, switches to the other ship. With Yamato at stage
					// 1, or Iowa at stage 0 or 2, the enemy is Yamato 60 percent of the time. In
					// every other case the enemy is Iowa 60 percent of the time.
					myship_select = game_manager.gamegod_myship_select;
					if(myship_select == 0 && battle_stage == 1)
					{
						enemyship_select = 1;
						if(Random.value > 0.4f)
						{
							enemyship_select = 0;
						}
					}
					else if(myship_select == 1 && (battle_stage == 0 || battle_stage == 2))
					{
						enemyship_select = 1;
						if(Random.value > 0.4f)
						{
							enemyship_select = 0;
						}
					}
					else
					{
						enemyship_select = 0;
						if(Random.value > 0.4f)
						{
							enemyship_select = 1;
						}
					}
					// Only this regular branch stores the pick in game_manager right away. The
					// bonus branch leaves it local until a launch handler copies it.
					game_manager.gamegod_enemyship_select = enemyship_select;
				}
			}
			else
			{
				// After a bonus battle, bonus_stage is overwritten with my_level (0 to 2), which
				// brings it back below 9 so later code and the next save treat it as regular. The
				// level itself does not change, and no history slot is shifted.
				game_manager.gamegod_bonus_stage = game_manager.gamegod_my_level;
				game_manager.gamegod_enemy_level = game_manager.gamegod_my_level;
				battle_stage = game_manager.gamegod_my_level;
				game_manager.gamegod_current_stage_level = battle_stage;
				Debug.Log(game_manager.gamegod_my_level);
				Debug.Log("battle_stage = / lastgame_result");
				Debug.Log(battle_stage);
				Debug.Log(game_manager.gamegod_lastgame_result);
				
				// Same weighted draw as the regular branch, but the result goes only into
				// enemyship_select.
				myship_select = game_manager.gamegod_myship_select;
				if(myship_select == 0 && battle_stage == 1)
				{
					enemyship_select = 1;
					if(Random.value > 0.4f)
					{
						enemyship_select = 0;
					}
				}
				else if(myship_select == 1 && (battle_stage == 0 || battle_stage == 2))
				{
					enemyship_select = 1;
					if(Random.value > 0.4f)
					{
						enemyship_select = 0;
					}
				}
				else
				{
					enemyship_select = 0;
					if(Random.value > 0.4f)
					{
						enemyship_select = 1;
					}
				}

			}


			// Outside training, whatever this_battle_houdan and this_battle_bonus_houdan hold on
			// return goes back to the stock, followed by a fixed grant of 24 (48 with houdan_up).
			// For example, stock 0 with 30 and 5 left gives 0 + 35 + 24 = 59. Both battle counters
			// are then zeroed so a later Continue cannot add them twice.
			if(game_manager.gamegod_training_battle_mode == 0)
			{
				game_manager.gamegod_total_houdan_stock += game_manager.gamegod_this_battle_houdan + game_manager.gamegod_this_battle_bonus_houdan;
				game_manager.gamegod_this_battle_houdan = 0;
				game_manager.gamegod_this_battle_bonus_houdan = 0;
				if(game_manager.gamegod_houdan_up == 0)
				{
					game_manager.gamegod_total_houdan_stock += 24;
				}
				else
				{
					game_manager.gamegod_total_houdan_stock += 48;
				}
				// The new stock is saved right away with its matching key 43 value.
				OnSaveTotalHoudanStock();
			}
			else
			{
				// Training leaves the stock and battle counters as they were and only clears the
				// flag, so the next launch defaults to a regular battle.
				game_manager.gamegod_training_battle_mode = 0;
			}
		
			// Builds the post-battle menu: the covers and entry widgets are hidden, and the start
			// buttons, stage table, side sprites and all statistics texts are shown. The ship
			// toggles stay hidden, so the ship choice is fixed from now on.
			ui_image_cover.gameObject.SetActive(false);
			ui_image_cover_japanese.gameObject.SetActive(false);
			ui_image_wait_transfer.gameObject.SetActive(false);
			ui_image_wait_transfer_japanese.gameObject.SetActive(false);
			ui_image_wellato_logo.gameObject.SetActive(false);
			ui_image_game_history_back.gameObject.SetActive(true);
			ui_inputfield_nameinput.gameObject.SetActive(false);
			ui_inputfield_magicword.gameObject.SetActive(false);
			ui_button_startgame.gameObject.SetActive(true);
			ui_button_training_battle.gameObject.SetActive(true);
			ui_toggle_myship_iowa.gameObject.SetActive(false);
			ui_toggle_myship_yamato.gameObject.SetActive(false);
			ui_text_enter_information.gameObject.SetActive(false);
			ui_button_continue.gameObject.SetActive(false);
			ui_button_newgame.gameObject.SetActive(false);
			
			ui_text_yourname.gameObject.SetActive(true);
			ui_text_master.gameObject.SetActive(true);
			ui_text_profinent.gameObject.SetActive(true);
			ui_text_beginner.gameObject.SetActive(true);
			ui_text_master_ship.gameObject.SetActive(true);
			ui_text_profinent_ship.gameObject.SetActive(true);
			ui_text_beginner_ship.gameObject.SetActive(true);
			ui_text_1st_battle.gameObject.SetActive(true);
			ui_text_2nd_battle.gameObject.SetActive(true);
			ui_text_3rd_battle.gameObject.SetActive(true);
			ui_text_current_mydata.gameObject.SetActive(true);
			ui_text_current_mydata2.gameObject.SetActive(true);
			ui_text_current_mydata3.gameObject.SetActive(true);
			ui_text_level1_mydata.gameObject.SetActive(true);
			ui_text_level2_mydata.gameObject.SetActive(true);
			ui_text_level3_mydata.gameObject.SetActive(true);
			ui_text_historical_data.gameObject.SetActive(true);
			ui_image_beginner.gameObject.SetActive(true);
			ui_image_profinent.gameObject.SetActive(true);
			ui_image_master.gameObject.SetActive(true);
			
			ui_yamato_side_sprite.gameObject.SetActive(true);
			ui_iowa_side_sprite.gameObject.SetActive(true);
			ui_yamato_side_sprite2.gameObject.SetActive(true);
			ui_iowa_side_sprite2.gameObject.SetActive(true);
			ui_image_select_box.gameObject.SetActive(true);

			// Saves after the level and stock updates, so a Continue on a later launch restores
			// this post-battle state and marker.
			OnParameterSave();
			input_selection_enable = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Polls at most once per second. While input_selection_enable is 0 the timer keeps
		// growing, so the first poll after enabling runs on the next frame.
		ui_timer += Time.deltaTime;
		if(input_selection_enable == 1 && ui_timer > 1.0f)
		{
			ui_timer = 0.0f;

			// Name and magic-word handling runs only during new-game entry, not in the post-battle
			// menu.
			if(game_manager.gamegod_startmode == 1)
			{
				// The name is copied on each poll while the field is non-empty. Clearing the field
				// keeps the last accepted name in gamegod_myname.
				if(ui_inputfield_nameinput.text != string.Empty)
				{
					ui_text_yourname.text = ui_inputfield_nameinput.text;

					// One specific name is not kept as a name. It reveals the magic-word field and
					// clears the name field, the label and gamegod_myname.
					if(ui_text_yourname.text == "72sdo89xqsspioy8")
					{
						ui_inputfield_magicword.gameObject.SetActive(true);
						ui_inputfield_nameinput.text = string.Empty;
						ui_text_yourname.text = string.Empty;
						game_manager.gamegod_myname = string.Empty;
					}
					else
					{
						game_manager.gamegod_myname = ui_inputfield_nameinput.text;
					}
				}
				// Magic words are compared exactly and applied again on every poll while they
				// remain in the field. 'normal' and 'clear' undo flags that the other words set.
				// Only the two PlayerPrefs commands replace the field text with 'done', so they
				// take effect once.
				if(ui_inputfield_magicword.text == "normal")
				{
					game_manager.gamegod_debug_bigdamage = 0;
					game_manager.gamegod_debug_mynodamage = 0;
					game_manager.gamegod_debug_shorttime  = 0;
					game_manager.gamegod_debug_debugmode = 0;
				}
				else if(ui_inputfield_magicword.text == "debug")
				{
					game_manager.gamegod_debug_debugmode = 1;
				}
				else if(ui_inputfield_magicword.text == "short")
				{
					game_manager.gamegod_debug_bigdamage = 1;
					game_manager.gamegod_debug_shorttime  = 1;
				}
				else if(ui_inputfield_magicword.text == "strong")
				{
					game_manager.gamegod_debug_mynodamage = 1;
				}
				else if(ui_inputfield_magicword.text == "houdan0")
				{
					game_manager.gamegod_total_houdan_stock = 0;
				}
				else if(ui_inputfield_magicword.text == "houdan33")
				{
					game_manager.gamegod_total_houdan_stock = 33;
				}
				else if(ui_inputfield_magicword.text == "houdan100")
				{
					game_manager.gamegod_total_houdan_stock = 100;
				}
				else if(ui_inputfield_magicword.text == "houdan200")
				{
					game_manager.gamegod_total_houdan_stock = 200;
				}
				else if(ui_inputfield_magicword.text == "houdan300")
				{
					game_manager.gamegod_total_houdan_stock = 300;
				}
				else if(ui_inputfield_magicword.text == "bougyo1")
				{
					game_manager.gamegod_bougyo_up1 = 1;
				}
				else if(ui_inputfield_magicword.text == "bougyo2")
				{
					game_manager.gamegod_bougyo_up2 = 1;
				}
				else if(ui_inputfield_magicword.text == "seisha")
				{
					game_manager.gamegod_seisha_enable = 1;
				}
				else if(ui_inputfield_magicword.text == "meichu")
				{
					game_manager.gamegod_meichu_up = 1;
				}
				else if(ui_inputfield_magicword.text == "houdanup")
				{
					game_manager.gamegod_houdan_up = 1;
				}
				else if(ui_inputfield_magicword.text == "japanese")
				{
					// The language switch reaches only the texts that Update redraws. Labels
					// localized in Start keep their language until the scene starts again.
					game_manager.gamegod_systemlanguage = 1;
				}
				else if(ui_inputfield_magicword.text == "english")
				{
					game_manager.gamegod_systemlanguage = 0;
				}
				else if(ui_inputfield_magicword.text == "clear")
				{
					game_manager.gamegod_debug_debugmode = 0;
					game_manager.gamegod_debug_bigdamage = 0;
					game_manager.gamegod_debug_mynodamage = 0;
					game_manager.gamegod_debug_shorttime  = 0;
					game_manager.gamegod_debug_bigdamage = 0;
					game_manager.gamegod_debug_shorttime = 0;
					game_manager.gamegod_bougyo_up1 = 0;		
					game_manager.gamegod_bougyo_up2 = 0;		
					game_manager.gamegod_seisha_enable = 0;
					game_manager.gamegod_meichu_up = 0;
					game_manager.gamegod_houdan_up = 0;			
				}
				else if(ui_inputfield_magicword.text == "destroy")
				{
					// Overwrites the save marker, so Continue is hidden at the next Start. It also
					// writes a pair that adds up to 48271, not 6298, so that Start falls back to
					// 400 shells. The game_manager values in memory are left unchanged.
					PlayerPrefs.SetString("check","xcsivnflkjdnsldk");	
					PlayerPrefs.SetInt("40", -1232);
					PlayerPrefs.SetInt("43", 49503);
					ui_inputfield_magicword.text = "done";
				}
				else if(ui_inputfield_magicword.text == "prefcrear")
				{
					// Removes every PlayerPrefs key, including the save marker and both stock
					// keys, with the same effect at the next Start as a first launch.
					PlayerPrefs.DeleteAll();
					ui_inputfield_magicword.text = "done";
				}
			}


			// In debug mode, the first-battle label shows the flags in order, for example
			// 'b1n0s1g0g0s0m0h0' after 'short'. Otherwise the label is blanked on every poll while
			// input is enabled.
			if(game_manager.gamegod_debug_debugmode ==1)
			{
				ui_text_1st_battle.text = "b" + game_manager.gamegod_debug_bigdamage.ToString()
										+ "n" + game_manager.gamegod_debug_mynodamage.ToString()
										+ "s" + game_manager.gamegod_debug_shorttime.ToString()
										+ "g" + game_manager.gamegod_bougyo_up1.ToString()
										+ "g" + game_manager.gamegod_bougyo_up2.ToString()
										+ "s" + game_manager.gamegod_seisha_enable.ToString()
										+ "m" + game_manager.gamegod_meichu_up.ToString()
										+ "h" + game_manager.gamegod_houdan_up.ToString();
			}
			else
			{
				ui_text_1st_battle.text = string.Empty;
			}
		}	

///////////////////////////////////////////////////
		if(myads_timer > 0.0f)
		{
			// The start banner and loading cover are forced on every frame while time remains. On
			// the frame the timer reaches zero, both banners are hidden, the cover is disabled and
			// the backdrop goes back to y 10000.
			myads_timer -= Time.deltaTime;
			if(myads_timer <= 0.0f)
			{
				if(game_manager.gamegod_systemlanguage == 1)
				{
					ui_image_game_start.gameObject.SetActive(false);
					ui_image_game_start_en.gameObject.SetActive(false);
				}
				else
				{
					ui_image_game_start.gameObject.SetActive(false);
					ui_image_game_start_en.gameObject.SetActive(false);
				}
				// Only the Image component of the loading cover is toggled. Its GameObject stays
				// active throughout.
				ui_image_game_start_loading_cover.enabled = false;
				ui_image_top_display_background.rectTransform.localPosition = new Vector3(0f,10000f,0f);
			}
			else
			{
				if(game_manager.gamegod_systemlanguage == 1)
				{
					ui_image_game_start.gameObject.SetActive(true);
					ui_image_game_start_en.gameObject.SetActive(false);
				}
				else
				{
					ui_image_game_start.gameObject.SetActive(false);
					ui_image_game_start_en.gameObject.SetActive(true);
				}
				// The language decides which banner is visible. The cover and backdrop are the
				// same for both languages.
				ui_image_game_start_loading_cover.enabled = true;
				ui_image_top_display_background.rectTransform.localPosition = new Vector3(0f,0f,0f);
			}
		}

///////////////////////////////////////////////////

		if(input_selection_enable == 1)
		{
			//purchase panel
			if(ui_shoppanel_move_status == 1)
			{
				//move down
				if(ui_shoppanel_position_y >= 0.0f)
				{
					// Snaps to exactly 0 on the frame the panel passes it, so the shown position
					// does not depend on frame timing.
					ui_shoppanel_position_y = 0.0f;
					ui_shoppanel_move_status = 2;
				}
				else if(ui_shoppanel_position_y < -200.0f)
				{
					// Speed drops as the panel nears the end. The first 870 units from -1070 take
					// about 0.2 s at 4400 units/s, the next 150 take 0.15 s at 1000, and the last
					// 50 take 0.1 s at 500.
					ui_shoppanel_position_y += (4400.0f * Time.deltaTime);
				}
				else if(ui_shoppanel_position_y < -50.0f)
				{
					ui_shoppanel_position_y += (1000.0f * Time.deltaTime);
				}
				else
				{
					ui_shoppanel_position_y += (500.0f * Time.deltaTime);
				}
			}
			else if(ui_shoppanel_move_status == 3)
			{
				//move up
				if(ui_shoppanel_position_y <= -1070.0f)
				{
					// Snaps to -1070, the hidden position set in Start, and returns to state 0 so
					// the purchase button can open the shop again.
					ui_shoppanel_position_y = -1070.0f;
					ui_shoppanel_move_status = 0;
				}
				else if(ui_shoppanel_position_y > -800.0f)
				{
					// Moving up mirrors the slide down: 4400 units/s until -800, 1000 until -1000,
					// then 500 for the last 70 units.
					ui_shoppanel_position_y -= (4400.0f * Time.deltaTime);
				}
				else if(ui_shoppanel_position_y > -1000f)
				{
					ui_shoppanel_position_y -= (1000.0f * Time.deltaTime);
				}
				else
				{
					ui_shoppanel_position_y -= (500.0f * Time.deltaTime);
				}
			}


			// The position is written every frame while input is enabled, even when the panel is
			// still, so states 0 and 2 hold it in place.
			g_ui_purchase_panel.transform.localPosition = new Vector3(0f,ui_shoppanel_position_y,0f);
		}

		//
		// main contents update
		//
		ui_timer2 += Time.deltaTime;
		// Text redraw at most four times a second, again only once input is enabled.
		if(input_selection_enable == 1 && ui_timer2 > 0.25f)
		{
			ui_timer2 = 0.0f; 

			// Below 24 shells the stock itself is not shown. The label states the minimum
			// distribution of 24 instead.
			if(game_manager.gamegod_total_houdan_stock >= 24)
			{
				if(game_manager.gamegod_systemlanguage == 1)
				{
					ui_text_total_houdan_num.text = "主砲砲弾総所持数: " + game_manager.gamegod_total_houdan_stock.ToString();
				}
				else
				{
					ui_text_total_houdan_num.text = "Stocked Shells: " + game_manager.gamegod_total_houdan_stock.ToString();
				}
			}
			else if(game_manager.gamegod_systemlanguage == 1)
			{
				// This label gives 24 even when houdan_up raises the floor load to 48. The next
				// label shows the 48 figure.
				ui_text_total_houdan_num.text = "主砲砲弾総所持数24発以下: - 配給砲弾24発入手";
			}
			else
			{
				ui_text_total_houdan_num.text = "Stocked Shells: < 24 ,use Minimum Distribution; 24 shells";
			}
///////////////			
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_explanation_purchase.text = "戦艦主砲砲弾はアプリ内購入が可能です";
				ui_text_enter_information.text = "名前を入力して戦艦を選択して下さい";
				ui_text_free_shell_explanation.text = "戦艦の主砲砲弾搭載数は最大90発です。\n"
					                                 +"注意:砲弾数ゼロの場合、24発の主砲砲弾が無償供給されます（広告ビデオ視聴で48発へ）";
				ui_text_explanation_long_en.gameObject.SetActive(false);
				ui_text_explanation_long_jp.gameObject.SetActive(true);


				// Preview of the launch draw: capped at 90 (150 with houdan_up) and floored at 24
				// (48), matching the thresholds in OnStartGame. For example, stock 60 shows 60,
				// and stock 200 shows 90. The raise that ads privilege0 gives to the floor load is
				// not part of the preview.
				if(game_manager.gamegod_houdan_up == 0)
				{
					if(game_manager.gamegod_total_houdan_stock > 90)
					{
						ui_text_this_battle_houdan_num.text = "次回戦闘搭載砲弾: 90 (最大搭載)";
					}
					else if(game_manager.gamegod_total_houdan_stock > 24)
					{
						ui_text_this_battle_houdan_num.text = "次回戦闘搭載砲弾数: " + game_manager.gamegod_total_houdan_stock.ToString();
					}
					else
					{
						ui_text_this_battle_houdan_num.text = "次回戦闘搭載砲弾: 24 (最小搭載)";
					}
				}
				else
				{
					if(game_manager.gamegod_total_houdan_stock > 150)
					{
						ui_text_this_battle_houdan_num.text = "次回戦闘搭載砲弾数: 150 (最大搭載)";
					}
					else if(game_manager.gamegod_total_houdan_stock > 48)
					{
						ui_text_this_battle_houdan_num.text = "次回戦闘搭載砲弾数: " + game_manager.gamegod_total_houdan_stock.ToString();
					}
					else
					{
						ui_text_this_battle_houdan_num.text = "次回戦闘搭載砲弾数: 48 (最小搭載)";
					}
				}
			}
			else
			{
				ui_text_explanation_purchase.text = "You can purchase shells from \n In-APP-Purchase Store";
				ui_text_enter_information.text = "Enter Your Name & Select Your Battleship.";
				ui_text_free_shell_explanation.text = "NOTE: If you have no shell,\n      24 SHELLS are supplied \n      free of charge per each battle.";
				ui_text_explanation_long_en.gameObject.SetActive(true);
				ui_text_explanation_long_jp.gameObject.SetActive(false);

				if(game_manager.gamegod_houdan_up == 0)
				{
					if(game_manager.gamegod_total_houdan_stock > 90)
					{
						ui_text_this_battle_houdan_num.text = "Next Battle Shells: 90 (Full)";
					}
					else if(game_manager.gamegod_total_houdan_stock > 24)
					{
						ui_text_this_battle_houdan_num.text = "Next Battle Shells: " + game_manager.gamegod_total_houdan_stock.ToString();
					}
					else
					{
						ui_text_this_battle_houdan_num.text = "Next Battle Shells: 24 (Min)";
					}
				}
				else
				{
					if(game_manager.gamegod_total_houdan_stock > 150)
					{
						ui_text_this_battle_houdan_num.text = "Nect Battle Shells: 150 (Full)";
					}
					else if(game_manager.gamegod_total_houdan_stock > 48)
					{
						ui_text_this_battle_houdan_num.text = "Next Battle Shells: " + game_manager.gamegod_total_houdan_stock.ToString();
					}
					else
					{
						ui_text_this_battle_houdan_num.text = "Next Battle Shells: 48 (Min)";
					}
				}
			}

////////////
				ui_text_yourname.text = game_manager.gamegod_myname;

				// New-game entry (startmode 1) draws the stage table from local selections that
				// the toggles can still change.
				if(game_manager.gamegod_startmode == 1)
				{
					// The toggles swap ships only before the first battle. Turning on the other
					// ship's toggle clears the current one and swaps both selections, so with
					// Yamato selected, switching Iowa on gives my ship 1 and enemy 0.
					if(game_manager.gamegod_game_num == 0)
					{
						if((myship_select == 0) && ui_toggle_myship_iowa.isOn == true)
						{
							ui_toggle_myship_yamato.isOn = false;
							myship_select = 1;
							enemyship_select = 0;
						}
						else if((myship_select == 1) && ui_toggle_myship_yamato.isOn == true)
						{
							ui_toggle_myship_iowa.isOn = false;
							myship_select = 0;
							enemyship_select = 1;
						}
					}
					// The enemy name appears in the current stage's column. Earlier stages show
					// '-' and later ones '?'.
					if(battle_stage == 0)
					{
						if(enemyship_select == 0)
						{
							ui_text_beginner_ship.text = "YAMATO";
							ui_text_profinent_ship.text = "?";
							ui_text_master_ship.text = "?";
						}
						else
						{
							ui_text_beginner_ship.text = "IOWA";
							ui_text_profinent_ship.text = "?";
							ui_text_master_ship.text = "?";
						}
						
					}
					else if(battle_stage == 1)
					{
						if(enemyship_select == 0)
						{
							ui_text_beginner_ship.text = "-";
							ui_text_profinent_ship.text = "YAMATO";
							ui_text_master_ship.text = "?";
						}
						else
						{
							ui_text_beginner_ship.text = "-";
							ui_text_profinent_ship.text = "IOWA";
							ui_text_master_ship.text = "?";
						}
					}
					else
					{
						if(enemyship_select == 0)
						{
							ui_text_beginner_ship.text = "-";
							ui_text_profinent_ship.text = "-";
							ui_text_master_ship.text = "YAMATO";
						}
						else
						{
							ui_text_beginner_ship.text = "-";
							ui_text_profinent_ship.text = "-";
							ui_text_master_ship.text = "IOWA";
						}
					}


					// The first sprite pair shows my ship and the second pair shows the enemy.
					// Exactly one sprite of each pair is active for the values 0 and 1.
					if(myship_select == 0)
					{
						ui_yamato_side_sprite.gameObject.SetActive(true);
						ui_iowa_side_sprite.gameObject.SetActive(false);
					}
					else if(myship_select == 1)
					{
						ui_yamato_side_sprite.gameObject.SetActive(false);
						ui_iowa_side_sprite.gameObject.SetActive(true);
					}

					if(enemyship_select == 0)
					{
						ui_yamato_side_sprite2.gameObject.SetActive(true);
						ui_iowa_side_sprite2.gameObject.SetActive(false);
					}
					else if(enemyship_select == 1)
					{
						ui_yamato_side_sprite2.gameObject.SetActive(false);
						ui_iowa_side_sprite2.gameObject.SetActive(true);
					}

					// The select box x is 67 + 157 * stage, giving 67, 224 and 381 for stages 0, 1
					// and 2, at a fixed y of 298.
					ui_image_select_box.rectTransform.localPosition = new Vector2(67+(battle_stage*157),298);

					// The current stage's cover is hidden and the other two are shown. Any
					// battle_stage outside 0 and 1 is drawn as stage 2.
					if(battle_stage == 0)
					{
						ui_image_alpha_cover.enabled = false;
						ui_image_delta_cover.enabled = true;
						ui_image_omega_cover.enabled = true;
					}
					else if(battle_stage == 1)
					{
						ui_image_alpha_cover.enabled = true;
						ui_image_delta_cover.enabled = false;
						ui_image_omega_cover.enabled = true;
					}
					else
					{
						ui_image_alpha_cover.enabled = true;
						ui_image_delta_cover.enabled = true;
						ui_image_omega_cover.enabled = false;
					}
				}


				//
				// *** startmode == 2
				// 
				if(game_manager.gamegod_startmode == 2)
				{
					// Post-battle mode draws the same table, sprites and covers as new-game mode,
					// without the toggle swap, and then adds the statistics texts.
					if(battle_stage == 0)
					{
						if(enemyship_select == 0)
						{
							ui_text_beginner_ship.text = "YAMATO";
							ui_text_profinent_ship.text = "?";
							ui_text_master_ship.text = "?";
						}
						else
						{
							ui_text_beginner_ship.text = "IOWA";
							ui_text_profinent_ship.text = "?";
							ui_text_master_ship.text = "?";
						}
						
					}
					else if(battle_stage == 1)
					{
						if(enemyship_select == 0)
						{
							ui_text_beginner_ship.text = "-";
							ui_text_profinent_ship.text = "YAMATO";
							ui_text_master_ship.text = "?";
						}
						else
						{
							ui_text_beginner_ship.text = "-";
							ui_text_profinent_ship.text = "IOWA";
							ui_text_master_ship.text = "?";
						}
					}
					else
					{
						if(enemyship_select == 0)
						{
							ui_text_beginner_ship.text = "-";
							ui_text_profinent_ship.text = "-";
							ui_text_master_ship.text = "YAMATO";
						}
						else
						{
							ui_text_beginner_ship.text = "-";
							ui_text_profinent_ship.text = "-";
							ui_text_master_ship.text = "IOWA";
						}
					}

					
					if(myship_select == 0)
					{
						ui_yamato_side_sprite.gameObject.SetActive(true);
						ui_iowa_side_sprite.gameObject.SetActive(false);
					}
					else if(myship_select == 1)
					{
						ui_yamato_side_sprite.gameObject.SetActive(false);
						ui_iowa_side_sprite.gameObject.SetActive(true);
					}
					
					if(enemyship_select == 0)
					{
						ui_yamato_side_sprite2.gameObject.SetActive(true);
						ui_iowa_side_sprite2.gameObject.SetActive(false);
					}
					else if(enemyship_select == 1)
					{
						ui_yamato_side_sprite2.gameObject.SetActive(false);
						ui_iowa_side_sprite2.gameObject.SetActive(true);
					}
					
					ui_image_select_box.rectTransform.localPosition = new Vector2(67+(battle_stage*157),298);
					
					if(battle_stage == 0)
					{
						ui_image_alpha_cover.enabled = false;
						ui_image_delta_cover.enabled = true;
						ui_image_omega_cover.enabled = true;
					}
					else if(battle_stage == 1)
					{
						ui_image_alpha_cover.enabled = true;
						ui_image_delta_cover.enabled = false;
						ui_image_omega_cover.enabled = true;
					}
					else
					{
						ui_image_alpha_cover.enabled = true;
						ui_image_delta_cover.enabled = true;
						ui_image_omega_cover.enabled = false;
					}


					// The sum of the last five points is divided by 50, one tenth of their mean.
					// For example, 30, 20, 20, 10 and 20 add to 100 and show 2.00. Results under
					// -10 are replaced by -100. The ten-slot figure below divides by 100 in the
					// same way.
					float recent_5_work = (game_manager.gamegod_pre1_win_point + game_manager.gamegod_pre2_win_point + game_manager.gamegod_pre3_win_point + game_manager.gamegod_pre4_win_point + game_manager.gamegod_pre5_win_point)/50.0f;
					if(recent_5_work < -10f)
					{
						recent_5_work = -100f;
					}
					float recent_10_work = (    game_manager.gamegod_pre1_win_point 
					                                       + game_manager.gamegod_pre2_win_point 
					                                       + game_manager.gamegod_pre3_win_point 
					                                       + game_manager.gamegod_pre4_win_point 
					                                       + game_manager.gamegod_pre5_win_point
					                                       + game_manager.gamegod_pre6_win_point
					                                       + game_manager.gamegod_pre7_win_point
					                                       + game_manager.gamegod_pre8_win_point
					                                       + game_manager.gamegod_pre9_win_point
					                                       + game_manager.gamegod_pre10_win_point)/100.0f;
					if(recent_10_work < -10f)
					{
						recent_10_work = -100f;
					}

					// Avg.Level adds 1, so stored levels 0..2 read as 1..3. The BWSDL line lists
					// battles, wins, wins on sink, draws and losses, in that order, separated by
					// slashes.
					ui_text_current_mydata.text = "PLAYER : " + game_manager.gamegod_myname.ToString() + "  " +
					                            "\nBWSDL         : " + game_manager.gamegod_game_num.ToString() 
					                            + "/" + game_manager.gamegod_win_num.ToString()
					                            + "/" + game_manager.gamegod_kowin_num.ToString()
					                            + "/" + game_manager.gamegod_draw_num.ToString()
					                            + "/" + game_manager.gamegod_lose_num.ToString()
					                            + " " +
					                            "\nTotal Battles = " + game_manager.gamegod_game_num.ToString() + " " +
					                            "\nWin Point     = " + game_manager.gamegod_win_point.ToString() + " " +
					                            "\nAvg.Win Point = " + ((float)game_manager.gamegod_win_point / game_manager.gamegod_game_num).ToString("F1") + " "  +
								                "\nAvg.Level     = " + (1f + (float)game_manager.gamegod_accumlated_my_level / game_manager.gamegod_game_num).ToString("F2");

					// The recent-average lines are added only after 5 and 10 battles in total.
					if(game_manager.gamegod_game_num >= 5)
					{
						ui_text_current_mydata.text +=    "\nRecent 5 BP Avg = " + recent_5_work.ToString("F2");
					}
					if(game_manager.gamegod_game_num >= 10)
					{
						ui_text_current_mydata.text += "\nRecent10 BP Avg = " + recent_10_work.ToString("F2");
					}
					// Shows lastgame_result and my_level as stored: the reduced result from the
					// level-0 path, and a level counted from 0.
					ui_text_current_mydata2.text = "Wins         = " + game_manager.gamegod_win_num.ToString() + " " +
					                                "\nWins on Sink = " + game_manager.gamegod_kowin_num.ToString() + " " +
					                                "\nLoses        = " + game_manager.gamegod_lose_num.ToString() +
					                                "\nDraws        = " + game_manager.gamegod_draw_num.ToString() +
					                                "\nLast Battle  = " + game_manager.gamegod_lastgame_result.ToString() +
					                                "\nBattle Stage = " + game_manager.gamegod_my_level.ToString();
					// Putting 100f first makes each rate a float division. For example, 40 hits
					// from 160 fires gives 25.0.
					ui_text_current_mydata3.text = "Fires            = " + game_manager.gamegod_fire_num.ToString() + " " +
					                                "\nHits             = " + game_manager.gamegod_hit_num.ToString() + " " +
					                                "\nCritical Hits    = " + game_manager.gamegod_critical_num.ToString() + " " +
													"\nHit Rate(%)      = " + (100f * game_manager.gamegod_hit_num/ game_manager.gamegod_fire_num).ToString("F1") + " " +
					                                "\nCritical Rate(%) = " + (100f * game_manager.gamegod_critical_num/ game_manager.gamegod_fire_num).ToString("F1");

					// Lists history from the newest slot (pre1), stopping at the first slot that
					// still holds the -100 marker. Each point is divided by 10, so 20 shows as
					// 2.00.
					if(game_manager.gamegod_pre1_win_point != -100)
					{
						ui_text_historical_data.text = " 1: " + (game_manager.gamegod_pre1_win_point / 10f).ToString("F2");
						if(game_manager.gamegod_pre2_win_point != -100)
						{
							ui_text_historical_data.text += "\n 2: " + (game_manager.gamegod_pre2_win_point / 10f).ToString("F2");
							if(game_manager.gamegod_pre3_win_point != -100)
							{
								ui_text_historical_data.text += "\n 3: " + (game_manager.gamegod_pre3_win_point / 10f).ToString("F2");
								if(game_manager.gamegod_pre4_win_point != -100)
								{
									ui_text_historical_data.text += "\n 4: " + (game_manager.gamegod_pre4_win_point / 10f).ToString("F2");
									if(game_manager.gamegod_pre5_win_point != -100)
									{
										ui_text_historical_data.text += "\n 5: " + (game_manager.gamegod_pre5_win_point / 10f).ToString("F2");
										if(game_manager.gamegod_pre6_win_point != -100)
										{
											ui_text_historical_data.text += "\n 6: " + (game_manager.gamegod_pre6_win_point / 10f).ToString("F2");
											if(game_manager.gamegod_pre7_win_point != -100)
											{
												ui_text_historical_data.text += "\n 7: " + (game_manager.gamegod_pre7_win_point / 10f).ToString("F2");
												if(game_manager.gamegod_pre8_win_point != -100)
												{
													ui_text_historical_data.text += "\n 8: " + (game_manager.gamegod_pre8_win_point / 10f).ToString("F2");
													if(game_manager.gamegod_pre9_win_point != -100)
													{
														ui_text_historical_data.text += "\n 9: " + (game_manager.gamegod_pre9_win_point / 10f).ToString("F2");
														if(game_manager.gamegod_pre10_win_point != -100)
														{
															ui_text_historical_data.text += "\n10: " + (game_manager.gamegod_pre10_win_point / 10f).ToString("F2");
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}

					// Each level falls back to its 'No Lx Battle' text while its battle count is
					// 0, which also keeps its divisions from running with a zero count. s0, s1 and
					// s2 feed the L1, L2 and L3 labels.
					ui_text_level1_mydata.text = "No L1 Battle";
					ui_text_level2_mydata.text = "No L2 Battle";
					ui_text_level3_mydata.text = "No L3 Battle";

					// Ratios are percentages of that level's battles. For example, 3 wins from 4
					// battles gives 75.0%.
					if(game_manager.gamegod_s0_game_num != 0)
					{
						ui_text_level1_mydata.text = "BWSDL  : " + game_manager.gamegod_s0_game_num.ToString()
													+ "/" + game_manager.gamegod_s0_win_num.ToString()
													+ "/" + game_manager.gamegod_s0_kowin_num.ToString()
													+ "/" + game_manager.gamegod_s0_draw_num.ToString()
													+ "/" + game_manager.gamegod_s0_lose_num.ToString()
													+ " " +
													"\nBattles: " + game_manager.gamegod_s0_game_num.ToString() + " " +
													"\nAve WinPnt : " + ((float)game_manager.gamegod_s0_win_point / game_manager.gamegod_s0_game_num).ToString("F1") + " " +
													"\nWin Ratio " + (100f * game_manager.gamegod_s0_win_num / game_manager.gamegod_s0_game_num).ToString("F1") + "% " +
													"\nWinOnSink R: " + (100f * game_manager.gamegod_s0_kowin_num / game_manager.gamegod_s0_game_num).ToString("F1") + "%";
					}
					if(game_manager.gamegod_s1_game_num != 0)
					{
						ui_text_level2_mydata.text = "BWSDL  : " + game_manager.gamegod_s1_game_num.ToString()
													+ "/" + game_manager.gamegod_s1_win_num.ToString()
													+ "/" + game_manager.gamegod_s1_kowin_num.ToString()
													+ "/" + game_manager.gamegod_s1_draw_num.ToString()
													+ "/" + game_manager.gamegod_s1_lose_num.ToString()
													+ " " +
													"\nBattles: " + game_manager.gamegod_s1_game_num.ToString() + " " +
													"\nAve WinPnt : " + ((float)game_manager.gamegod_s1_win_point / game_manager.gamegod_s1_game_num).ToString("F1") + " " +
													"\nWin Ratio " + (100f * game_manager.gamegod_s1_win_num / game_manager.gamegod_s1_game_num).ToString("F1") + "% " +
													"\nWinOnSink R: " + (100f * game_manager.gamegod_s1_kowin_num / game_manager.gamegod_s1_game_num).ToString("F1") + "%";
					}
					if(game_manager.gamegod_s2_game_num != 0)
					{
						ui_text_level3_mydata.text = "BWSDL  : " + game_manager.gamegod_s2_game_num.ToString()
													+ "/" + game_manager.gamegod_s2_win_num.ToString()
													+ "/" + game_manager.gamegod_s2_kowin_num.ToString()
													+ "/" + game_manager.gamegod_s2_draw_num.ToString()
													+ "/" + game_manager.gamegod_s2_lose_num.ToString()
													+ " " +
													"\nBattles: " + game_manager.gamegod_s2_game_num.ToString() + " " +
													"\nAve WinPnt : " + ((float)game_manager.gamegod_s2_win_point / game_manager.gamegod_s2_game_num).ToString("F1") + " " +
													"\nWin Ratio " + (100f * game_manager.gamegod_s2_win_num / game_manager.gamegod_s2_game_num).ToString("F1") + "% " +
													"\nWinOnSink R: " + (100f * game_manager.gamegod_s2_kowin_num / game_manager.gamegod_s2_game_num).ToString("F1") + "%";
					}
					

					
				}
		}//if(input_selection_enable == 1)
		//attention on/off


		if(game_manager.gamegod_ticket_to_bonus_stage != 0)
		{
			// Either a bonus ticket or ads privilege4 unlocks bonus stage 1. The latch stays set
			// for the rest of the scene.
			bonus_stage_1_enable = 1;
		}
		else if(game_manager.gamegod_ads_privilege4 != 0)
		{
			bonus_stage_1_enable = 1;
		}

		// When unlocked, the cover and the condition text over the bonus button are hidden. When
		// locked, both are shown again every frame.
		if(bonus_stage_1_enable == 1)
		{
			ui_image_bonus_stage1_cover.enabled = false;
			ui_text_bonus_stage_detail_explanation.enabled = false;
		}
		else
		{
			ui_image_bonus_stage1_cover.enabled = true;
			ui_text_bonus_stage_detail_explanation.enabled = true;
		}



		// Runs every frame regardless of input_selection_enable. The Japanese and English overlay
		// images are chosen by language, and the return button is shown with either.
		if(manual_display_mode == 1 && manual_display_mode_ena == 1)
		{
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_image_wait_transfer_japanese.gameObject.SetActive(true);
			}	
			else
			{
				ui_image_wait_transfer.gameObject.SetActive(true);
			}
			ui_button_manual_return.gameObject.SetActive(true);
		}
		else if(manual_display_mode == 0 && manual_display_mode_ena == 1)
		{
			// Mode 0 hides both language variants, so switching language while the overlay is open
			// cannot leave one of them behind.
			ui_image_wait_transfer.gameObject.SetActive(false);
			ui_image_wait_transfer_japanese.gameObject.SetActive(false);
			ui_button_manual_return.gameObject.SetActive(false);
		}

		// The pulse factor is 0.3 cos(8t) + 0.7, which swings between 0.4 and 1.0 about every 0.79
		// s. Button images tint from white toward red, and their labels tint toward green.
		all_time += Time.deltaTime;
		if(game_manager.gamegod_startmode == 2 || game_manager.gamegod_startmode == 1)
		{
			// The start button is looked up by name every frame. The null check skips the pulse
			// while that button is inactive, since Find ignores inactive objects, as on the title
			// screen before New or Continue.
			if(GameObject.Find("button_STARTGAME") != null)
			{
				float cos_work;
				cos_work = 0.3f * Mathf.Cos(8f*all_time)+0.7f;
				
				GameObject.Find("button_STARTGAME").GetComponent<Image>().color = new Color(1f,cos_work,cos_work);
				GameObject.Find("button_STARTGAME").transform.Find("Text").gameObject.GetComponent<Text>().color = new Color(cos_work,1f,cos_work);


				GameObject.Find("button_Training_battle").GetComponent<Image>().color = new Color(1f,cos_work,cos_work);
				GameObject.Find("button_Training_battle").transform.Find("Text").gameObject.GetComponent<Text>().color = new Color(cos_work,1f,cos_work);
			}
		}
		// Both bonus buttons pulse on one condition, the stage-1 cover being disabled, and each is
		// looked up by name every frame.
		if(ui_image_bonus_stage1_cover.enabled == false)
		{
			float cos_work_11;
			cos_work_11 = 0.3f * Mathf.Cos(8f*all_time)+0.7f;
			
			GameObject.Find("Button_goto_bonus_stage1").GetComponent<Image>().color = new Color(1f,cos_work_11,cos_work_11);
			GameObject.Find("Button_goto_bonus_stage1").transform.Find("Text").gameObject.GetComponent<Text>().color = new Color(cos_work_11,1f,cos_work_11);
		}

		if(ui_image_bonus_stage1_cover.enabled == false)
		{
			float cos_work_22;
			cos_work_22 = 0.3f * Mathf.Cos(8f*all_time)+0.7f;
			
			GameObject.Find("Button_goto_bonus_stage2").GetComponent<Image>().color = new Color(1f,cos_work_22,cos_work_22);
			GameObject.Find("Button_goto_bonus_stage2").transform.Find("Text").gameObject.GetComponent<Text>().color = new Color(cos_work_22,1f,cos_work_22);
		}

		//myads_panel
		if(ads_video_panel_display_enable == 1)
		{
			// Status from the ad controller on the panel, read every frame: 2, 4 and 5 raise the
			// cover with a message in the current language, 3 clears the cover and message, and 0
			// and 1 leave them alone. This code does not reset the controller's value, so a
			// message is written again each frame until the status changes.
			int ads_status_work;
			ads_status_work = g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().current_ads_status;
			if(ads_status_work == 0)
			{}
			else if(ads_status_work == 1)
			{
				//loading
				ads_status_work = 0;
			}
			else if(ads_status_work == 2)
			{
				ui_image_ads_cover.enabled = true;
				ui_text_ads_wait_message.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1)
				{
					ui_text_ads_wait_message.text = "広告ビデオサービスが停止中 \n 後ほど再試行願います";
				}
				else
				{
					ui_text_ads_wait_message.text = "Ads Function is not Ready. \n Please Retry Later";
				}
				ads_status_work = 0;
			}
			else if(ads_status_work == 3)
			{
				//normal end
				ads_status_work = 0;
				Debug.Log("Ads Video normal finished **** ");
				ui_text_ads_wait_message.text = string.Empty;
				ui_image_ads_cover.enabled = false;
				ui_text_ads_wait_message.enabled = false;
			}
			else if(ads_status_work == 4)
			{
				ui_image_ads_cover.enabled = true;
				ui_text_ads_wait_message.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1)
				{
					ui_text_ads_wait_message.text = "広告ビデオが中断されました。 \n 緊急支援能力を獲得できません";
				}
				else
				{
					ui_text_ads_wait_message.text = "Video Play was skipped. \n You cannot get Rescue Ability";
				}
				ads_status_work = 0;
			}
			else if(ads_status_work == 5)
			{
				ui_image_ads_cover.enabled = true;
				ui_text_ads_wait_message.enabled = true;
				if(game_manager.gamegod_systemlanguage == 1)
				{
					ui_text_ads_wait_message.text = "広告ビデオ再生に失敗しました \n 後ほど再試行願います";
				}
				else
				{
					ui_text_ads_wait_message.text = "Video Play was failed. \n Please Retry Later";
				}
				ads_status_work = 0;
			}

			// The privilege rows are redrawn every frame while the panel is open, so a privilege
			// granted by the controller shows on the next frame.
			On_update_Adspanel_display();
		}
		else
		{
			// While closed, the ad panel is forced to the off-screen position every frame.
			g_ui_panel_ads_video.transform.localPosition = ui_panel_off_display;
		}

		//ads result check
		if(game_manager.gamegod_ads_privilege0 != 0)
		{
			// The green markers outside the ad panel follow the five privilege flags every frame,
			// whether or not the panel is open.
			ui_image_ads_privilege_green1.enabled = true;
		}
		else
		{
			ui_image_ads_privilege_green1.enabled = false;
		}
		if(game_manager.gamegod_ads_privilege1 != 0)
		{
			ui_image_ads_privilege_green2.enabled = true;
		}
		else
		{
			ui_image_ads_privilege_green2.enabled = false;
		}
		if(game_manager.gamegod_ads_privilege2 != 0)
		{
			ui_image_ads_privilege_green3.enabled = true;
		}
		else
		{
			ui_image_ads_privilege_green3.enabled = false;
		}
		if(game_manager.gamegod_ads_privilege3 != 0)
		{
			ui_image_ads_privilege_green4.enabled = true;
		}
		else
		{
			ui_image_ads_privilege_green4.enabled = false;
		}
		if(game_manager.gamegod_ads_privilege4 != 0)
		{
			ui_image_ads_privilege_green5.enabled = true;
		}
		else
		{
			ui_image_ads_privilege_green5.enabled = false;
		}
	}

	/// <summary>
	/// Redraws the five privilege rows from gamegod_ads_privilege0..4. A nonzero flag lights the
	/// green lamp, hides the red one, covers that row's watch button and shows an owned message.
	/// Zero does the reverse and offers the video. Update calls it every frame while the panel is
	/// open, and each play handler calls it before its request.
	/// </summary>
	void On_update_Adspanel_display()
	{
		//ability#1
		if(game_manager.gamegod_ads_privilege0 != 0)
		{
			ui_image_green_light1.enabled = true;
			ui_image_red_light1.enabled = false;
			ui_image_ads_unit1_cover.enabled = true;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status1.text = "既に所有しています";
			}
			else
			{
				ui_text_rescue_status1.text = "You already have this Function";
			}
		}
		else
		{
			ui_image_green_light1.enabled = false;
			ui_image_red_light1.enabled = true;
			ui_image_ads_unit1_cover.enabled = false;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status1.text = "ビデオ視聴により\n獲得可能です";
			}
			else
			{
				ui_text_rescue_status1.text = "You can get this Function";
			}
		}
		//ability#2
		if(game_manager.gamegod_ads_privilege1 != 0)
		{
			ui_image_green_light2.enabled = true;
			ui_image_red_light2.enabled = false;
			ui_image_ads_unit2_cover.enabled = true;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status2.text = "既に所有しています";
			}
			else
			{
				ui_text_rescue_status2.text = "You already have this Function";
			}
		}
		else
		{
			ui_image_green_light2.enabled = false;
			ui_image_red_light2.enabled = true;
			ui_image_ads_unit2_cover.enabled = false;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status2.text = "ビデオ視聴により\n獲得可能です";
			}
			else
			{
				ui_text_rescue_status2.text = "You can get this Function";
			}
		}

		//ability#3
		if(game_manager.gamegod_ads_privilege2 != 0)
		{
			ui_image_green_light3.enabled = true;
			ui_image_red_light3.enabled = false;
			ui_image_ads_unit3_cover.enabled = true;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status3.text = "既に所有しています";
			}
			else
			{
				ui_text_rescue_status3.text = "You already have this Function";
			}
		}
		else
		{
			ui_image_green_light3.enabled = false;
			ui_image_red_light3.enabled = true;
			ui_image_ads_unit3_cover.enabled = false;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status3.text = "ビデオ視聴により\n獲得可能です";
			}
			else
			{
				ui_text_rescue_status3.text = "You can get this Function";
			}
		}

		//ability#4
		if(game_manager.gamegod_ads_privilege3 != 0)
		{
			ui_image_green_light4.enabled = true;
			ui_image_red_light4.enabled = false;
			ui_image_ads_unit4_cover.enabled = true;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status4.text = "既に所有しています";
			}
			else
			{
				ui_text_rescue_status4.text = "You already have this Function";
			}
		}
		else
		{
			ui_image_green_light4.enabled = false;
			ui_image_red_light4.enabled = true;
			ui_image_ads_unit4_cover.enabled = false;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status4.text = "ビデオ視聴により\n獲得可能です";
			}
			else
			{
				ui_text_rescue_status4.text = "You can get this Function";
			}
		}

		//ability#5
		if(game_manager.gamegod_ads_privilege4 != 0)
		{
			ui_image_green_light5.enabled = true;
			ui_image_red_light5.enabled = false;
			ui_image_ads_unit5_cover.enabled = true;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status5.text = "既に所有しています";
			}
			else
			{
				ui_text_rescue_status5.text = "You already have this Function";
			}
		}
		else
		{
			ui_image_green_light5.enabled = false;
			ui_image_red_light5.enabled = true;
			ui_image_ads_unit5_cover.enabled = false;
			if(game_manager.gamegod_systemlanguage == 1)
			{
				ui_text_rescue_status5.text = "ビデオ視聴により\n獲得可能です";
			}
			else
			{
				ui_text_rescue_status5.text = "You can get this Function";
			}
		}

	}

	/// <summary>
	/// The explanation panel is shown by moving it to the origin and hidden by moving it back to x
	/// -2000.
	/// </summary>
	public void OnExplanationPanelON()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_explanation_panel.transform.localPosition = new Vector3(0f,0f,0f);
	}
	public void OnExplanationPanelOFF()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000f,0f,0f);
	}

	/// <summary>
	/// Without a save, the new game starts at once. With a save, the alarm panel asks first, and
	/// its OK and back buttons lead to OnNewGameButtonOKPush or OnNewGameButtonCancelPush.
	/// </summary>
	public void OnNewGameButtonPush()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		// gamegod_savedata_ready is set only in Start, from the PlayerPrefs marker.
		if(game_manager.gamegod_savedata_ready != 1)
		{
			OnNewGameStart();
		}
		else
		{
			g_ui_alarm_panel.transform.localPosition = new Vector3(0f,0f,0f);
		}
	}
	/// <summary>
	/// Cancel parks both the alarm and explanation panels and leaves the title screen as it was.
	/// </summary>
	public void OnNewGameButtonCancelPush()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_alarm_panel.transform.localPosition = new Vector3(0f,1000f,0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000f,0f,0f);
	}
	/// <summary>
	/// OK does not delete the old save. It stays in PlayerPrefs until the first launch handler
	/// writes over it through OnParameterSave.
	/// </summary>
	public void OnNewGameButtonOKPush()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_alarm_panel.transform.localPosition = new Vector3(0f,1000f,0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000f,0f,0f);
		OnNewGameStart();
	}


	/// <summary>
	/// Turns the title screen into name and ship entry. The counters were already reset in Start in
	/// mode 1, and nothing is saved until a launch handler runs. Setting input_selection_enable to
	/// 1 last starts Update's name polling, toggle swap and text redraw.
	/// </summary>
	public void OnNewGameStart()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_alarm_panel.transform.localPosition = new Vector3(0f,1000f,0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000f,0f,0f);
		// The initial-input panel is moved on screen. OnReturnInitialSet moves it back off.
		g_ui_panel_initial_game_input.transform.localPosition = ui_panel_initial_game_input_position;

		// Title music stops for name entry. It plays again only when Start runs in mode 1 or after
		// a battle.
		sound_title_music.Stop();

		ui_image_cover.gameObject.SetActive(false);
		ui_image_cover_japanese.gameObject.SetActive(false);
		ui_image_wellato_logo.gameObject.SetActive(false);
		ui_image_wait_transfer.gameObject.SetActive(false);
		ui_image_wait_transfer_japanese.gameObject.SetActive(false);
		ui_button_continue.gameObject.SetActive(false);
		ui_button_newgame.gameObject.SetActive(false);
		
		ui_text_enter_information.gameObject.SetActive(true);
		ui_image_game_history_back.gameObject.SetActive(true);
		ui_inputfield_nameinput.gameObject.SetActive(true);
		ui_inputfield_magicword.gameObject.SetActive(false);
		ui_button_startgame.gameObject.SetActive(true);
		ui_button_training_battle.gameObject.SetActive(true);
		ui_toggle_myship_iowa.gameObject.SetActive(true);
		ui_toggle_myship_yamato.gameObject.SetActive(true);
		
		ui_text_yourname.gameObject.SetActive(true);
		ui_text_master.gameObject.SetActive(true);
		ui_text_profinent.gameObject.SetActive(true);
		ui_text_beginner.gameObject.SetActive(true);
		ui_text_master_ship.gameObject.SetActive(true);
		ui_text_profinent_ship.gameObject.SetActive(true);
		ui_text_beginner_ship.gameObject.SetActive(true);
		ui_text_1st_battle.gameObject.SetActive(true);
		ui_text_2nd_battle.gameObject.SetActive(true);
		ui_text_3rd_battle.gameObject.SetActive(true);
		ui_image_beginner.gameObject.SetActive(true);
		ui_image_profinent.gameObject.SetActive(true);
		ui_image_master.gameObject.SetActive(true);
		
		ui_yamato_side_sprite.gameObject.SetActive(true);
		ui_iowa_side_sprite.gameObject.SetActive(true);
		ui_yamato_side_sprite2.gameObject.SetActive(true);
		ui_iowa_side_sprite2.gameObject.SetActive(true);
		ui_image_select_box.gameObject.SetActive(true);

		ui_text_current_mydata.gameObject.SetActive(false);
		ui_text_current_mydata2.gameObject.SetActive(false);
		ui_text_current_mydata3.gameObject.SetActive(false);
		ui_text_level1_mydata.gameObject.SetActive(false);
		ui_text_level2_mydata.gameObject.SetActive(false);
		ui_text_level3_mydata.gameObject.SetActive(false);
		ui_text_historical_data.gameObject.SetActive(false);

		// The statistics texts stay hidden during new-game entry. Update's mode-1 path draws only
		// the stage table and sprites.
		input_selection_enable = 1;
	}
	/// <summary>
	/// Restores a saved run. The stock comes from the checked PlayerPrefs pair, then every counter
	/// from OnParameterLoad, then any shells recorded for the last battle are added back. startmode
	/// becomes 2 at the end, so Update draws the post-battle tables from then on.
	/// </summary>
	public void OnContinueGameStart()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);

		// Unlike Start, a pair that does not add up to 6298 gives 0 shells here, not 400.
		if((PlayerPrefs.GetInt("40") + PlayerPrefs.GetInt("43")) == 6298)
		{
			game_manager.gamegod_total_houdan_stock = PlayerPrefs.GetInt("40");
		}
		else
		{
			game_manager.gamegod_total_houdan_stock = 0;
		}

		g_ui_alarm_panel.transform.localPosition = new Vector3(0f,1000f,0f);
		g_ui_explanation_panel.transform.localPosition = new Vector3(-2000f,0f,0f);

		// The load must come before the local copies below, which read the loaded level and ships.
		OnParameterLoad();
		// The enemy ship is taken from the save rather than drawn again, so Continue faces the
		// same pairing that was stored.
		battle_stage = game_manager.gamegod_my_level;
		myship_select = game_manager.gamegod_myship_select;
		enemyship_select = game_manager.gamegod_enemyship_select;
		// Only positive values are added. For example, saved stock 50 with 90 recorded for the
		// battle gives 140.
		if(game_manager.gamegod_this_battle_houdan > 0)
		{
				game_manager.gamegod_total_houdan_stock += game_manager.gamegod_this_battle_houdan;
		}

		ui_image_cover.gameObject.SetActive(false);
		ui_image_cover_japanese.gameObject.SetActive(false);
		ui_image_wellato_logo.gameObject.SetActive(false);
		ui_image_wait_transfer.gameObject.SetActive(false);
		ui_image_wait_transfer_japanese.gameObject.SetActive(false);
		ui_button_continue.gameObject.SetActive(false);
		ui_button_newgame.gameObject.SetActive(false);
		ui_image_game_history_back.gameObject.SetActive(true);
		ui_inputfield_nameinput.gameObject.SetActive(false);
		ui_text_enter_information.gameObject.SetActive(false);
		ui_button_startgame.gameObject.SetActive(true);
		ui_button_training_battle.gameObject.SetActive(true);
		ui_toggle_myship_iowa.gameObject.SetActive(false);
		ui_toggle_myship_yamato.gameObject.SetActive(false);
		
		ui_text_yourname.gameObject.SetActive(true);
		ui_text_master.gameObject.SetActive(true);
		ui_text_profinent.gameObject.SetActive(true);
		ui_text_beginner.gameObject.SetActive(true);
		ui_text_master_ship.gameObject.SetActive(true);
		ui_text_profinent_ship.gameObject.SetActive(true);
		ui_text_beginner_ship.gameObject.SetActive(true);
		ui_text_1st_battle.gameObject.SetActive(true);
		ui_text_2nd_battle.gameObject.SetActive(true);
		ui_text_3rd_battle.gameObject.SetActive(true);
		ui_image_beginner.gameObject.SetActive(true);
		ui_image_profinent.gameObject.SetActive(true);
		ui_image_master.gameObject.SetActive(true);
		
		ui_yamato_side_sprite.gameObject.SetActive(true);
		ui_iowa_side_sprite.gameObject.SetActive(true);
		ui_yamato_side_sprite2.gameObject.SetActive(true);
		ui_iowa_side_sprite2.gameObject.SetActive(true);
		ui_image_select_box.gameObject.SetActive(true);
		ui_text_current_mydata.gameObject.SetActive(true);
		ui_text_current_mydata2.gameObject.SetActive(true);
		ui_text_current_mydata3.gameObject.SetActive(true);
		ui_text_level1_mydata.gameObject.SetActive(true);
		ui_text_level2_mydata.gameObject.SetActive(true);
		ui_text_level3_mydata.gameObject.SetActive(true);
		ui_text_historical_data.gameObject.SetActive(true);
		// These texts are filled once here. Update's quarter-second redraw writes most of them
		// again without the ship line once startmode is 2.
		ui_text_current_mydata.text = "PLAYER : " + game_manager.gamegod_myname.ToString() + "  " +
			"\nBWSDL         : " + game_manager.gamegod_game_num.ToString() 
			+ "/" + game_manager.gamegod_win_num.ToString()
			+ "/" + game_manager.gamegod_kowin_num.ToString()
			+ "/" + game_manager.gamegod_draw_num.ToString()
			+ "/" + game_manager.gamegod_lose_num.ToString()
			+ " " +
			"\nTotal Battles = " + game_manager.gamegod_game_num.ToString() + " " +
				"\nWin Point     = " + game_manager.gamegod_win_point.ToString() + " " +
					"\nAvg.Win Point = " + ((float)game_manager.gamegod_win_point / game_manager.gamegod_game_num).ToString("F1") + " "  +
					"\nAvg.Level     = " + (1f + (float)game_manager.gamegod_accumlated_my_level / game_manager.gamegod_game_num).ToString("F2");
				ui_text_current_mydata2.text = "Wins         = " + game_manager.gamegod_win_num.ToString() + " " +
						"\nWins on Sink = " + game_manager.gamegod_kowin_num.ToString() + " " +
							"\nLoses        = " + game_manager.gamegod_lose_num.ToString() +
								"\nDraws        = " + game_manager.gamegod_draw_num.ToString() +
									"\nLast Battle  = " + game_manager.gamegod_lastgame_result.ToString() +
									"\nBattle Stage = " + game_manager.gamegod_my_level.ToString();
				ui_text_current_mydata3.text = "Fires            = " + game_manager.gamegod_fire_num.ToString() + " " +
						"\nHits             = " + game_manager.gamegod_hit_num.ToString() + " " +
								"\nCritical Hits    = " + game_manager.gamegod_critical_num.ToString() + " " +
									"\nHit Rate(%)      = " + (100f * game_manager.gamegod_hit_num/ game_manager.gamegod_fire_num).ToString("F1") + " " +
									"\nCritical Rate(%) = " + (100f * game_manager.gamegod_critical_num/ game_manager.gamegod_fire_num).ToString("F1") + " " +
										"\nmy battleship(2) = " + game_manager.gamegod_myship_select.ToString();
									
									// All ten slots are printed here, including empty -100
									// markers, which show as -10.00.
									ui_text_historical_data.text = (game_manager.gamegod_pre1_win_point / 10f).ToString("F2")
										+ "\n" + (game_manager.gamegod_pre2_win_point / 10f).ToString("F2")
									            + "\n" + (game_manager.gamegod_pre3_win_point / 10f).ToString("F2")
										            + "\n" + (game_manager.gamegod_pre4_win_point / 10f).ToString("F2")
									            	+ "\n" + (game_manager.gamegod_pre5_win_point / 10f).ToString("F2")
										            + "\n" + (game_manager.gamegod_pre6_win_point / 10f).ToString("F2")
									            	+ "\n" + (game_manager.gamegod_pre7_win_point / 10f).ToString("F2")
										            + "\n" + (game_manager.gamegod_pre8_win_point / 10f).ToString("F2")
									            	+ "\n" + (game_manager.gamegod_pre9_win_point / 10f).ToString("F2")
										            + "\n" + (game_manager.gamegod_pre10_win_point / 10f).ToString("F2");

		// Same per-level fallback as in Update: a level with no battles keeps its 'No Lx Battle'
		// text.
		ui_text_level1_mydata.text = "No L1 Battle";
		ui_text_level2_mydata.text = "No L2 Battle";
		ui_text_level3_mydata.text = "No L3 Battle";
		
		if(game_manager.gamegod_s0_game_num != 0)
		{
			ui_text_level1_mydata.text = "BWSDL  : " + game_manager.gamegod_s0_game_num.ToString()
				+ "/" + game_manager.gamegod_s0_win_num.ToString()
					+ "/" + game_manager.gamegod_s0_kowin_num.ToString()
					        + "/" + game_manager.gamegod_s0_draw_num.ToString()
							        + "/" + game_manager.gamegod_s0_lose_num.ToString()
									        + " " +
									        "\nBattles: " + game_manager.gamegod_s0_game_num.ToString() + " " +
											        "\nAve WinPnt : " + ((float)game_manager.gamegod_s0_win_point / game_manager.gamegod_s0_game_num).ToString("F1") + " " +
												        "\nWin Ratio " + (100f * game_manager.gamegod_s0_win_num / game_manager.gamegod_s0_game_num).ToString("F1") + "% " +
														        "\nWinOnSink R: " + (100f * game_manager.gamegod_s0_kowin_num / game_manager.gamegod_s0_game_num).ToString("F1") + "%";
		}
		if(game_manager.gamegod_s1_game_num != 0)
		{
			ui_text_level2_mydata.text = "BWSDL  : " + game_manager.gamegod_s1_game_num.ToString()
				+ "/" + game_manager.gamegod_s1_win_num.ToString()
					+ "/" + game_manager.gamegod_s1_kowin_num.ToString()
					        + "/" + game_manager.gamegod_s1_draw_num.ToString()
							        + "/" + game_manager.gamegod_s1_lose_num.ToString()
									        + " " +
									        "\nBattles: " + game_manager.gamegod_s1_game_num.ToString() + " " +
											        "\nAve WinPnt : " + ((float)game_manager.gamegod_s1_win_point / game_manager.gamegod_s1_game_num).ToString("F1") + " " +
												        "\nWin Ratio " + (100f * game_manager.gamegod_s1_win_num / game_manager.gamegod_s1_game_num).ToString("F1") + "% " +
														        "\nWinOnSink R: " + (100f * game_manager.gamegod_s1_kowin_num / game_manager.gamegod_s1_game_num).ToString("F1") + "%";
		}
		if(game_manager.gamegod_s2_game_num != 0)
		{
			ui_text_level3_mydata.text = "BWSDL  : " + game_manager.gamegod_s2_game_num.ToString()
				+ "/" + game_manager.gamegod_s2_win_num.ToString()
					+ "/" + game_manager.gamegod_s2_kowin_num.ToString()
					        + "/" + game_manager.gamegod_s2_draw_num.ToString()
							        + "/" + game_manager.gamegod_s2_lose_num.ToString()
									        + " " +
									        "\nBattles: " + game_manager.gamegod_s2_game_num.ToString() + " " +
											        "\nAve WinPnt : " + ((float)game_manager.gamegod_s2_win_point / game_manager.gamegod_s2_game_num).ToString("F1") + " " +
												        "\nWin Ratio " + (100f * game_manager.gamegod_s2_win_num / game_manager.gamegod_s2_game_num).ToString("F1") + "% " +
														        "\nWinOnSink R: " + (100f * game_manager.gamegod_s2_kowin_num / game_manager.gamegod_s2_game_num).ToString("F1") + "%";
		}
		
									        // These two assignments come last, so Update does not
									        // draw post-battle tables before the loaded values are
									        // in place.
									        game_manager.gamegod_startmode = 2;
											        input_selection_enable = 1;
}

	/// <summary>
	/// Writes every game_manager counter under numeric string keys that OnParameterLoad reads back,
	/// so a key must change in both places. The stock pair, keys 40 and 43, is written only by
	/// OnSaveTotalHoudanStock.
	/// </summary>
	public void OnParameterSave()
	{
		Debug.Log("*** ParameterSave Done ***");
		PlayerPrefs.SetInt("1", game_manager.gamegod_myship_select);
		PlayerPrefs.SetInt("2", game_manager.gamegod_enemyship_select);
		PlayerPrefs.SetInt("3", game_manager.gamegod_my_level);
		PlayerPrefs.SetInt("4", game_manager.gamegod_enemy_level);
		PlayerPrefs.SetInt("5", game_manager.gamegod_accumlated_my_level);
		PlayerPrefs.SetInt("10", game_manager.gamegod_current_stage_level);
		PlayerPrefs.SetInt("11", game_manager.gamegod_next_stage_level);
		PlayerPrefs.SetInt("12", game_manager.gamegod_lastgame_result);
		PlayerPrefs.SetInt("13", game_manager.gamegod_lastgame_win_point);
		
		
		
		PlayerPrefs.SetInt("20", game_manager.gamegod_game_num);
		PlayerPrefs.SetInt("21", game_manager.gamegod_win_point);
		PlayerPrefs.SetInt("30", game_manager.gamegod_win_num);
		PlayerPrefs.SetInt("31", game_manager.gamegod_kowin_num);
		PlayerPrefs.SetInt("32", game_manager.gamegod_kolose_num);
		PlayerPrefs.SetInt("33", game_manager.gamegod_draw_num);
		PlayerPrefs.SetInt("34", game_manager.gamegod_lose_num);
		// Key 41 holds the shells loaded for the current battle and key 42 the bonus shells.
		// OnContinueGameStart adds key 41 back to the stock.
		PlayerPrefs.SetInt("41", game_manager.gamegod_this_battle_houdan);
		PlayerPrefs.SetInt("42", game_manager.gamegod_this_battle_bonus_houdan);
		
		PlayerPrefs.SetInt("50", game_manager.gamegod_fire_num);
		PlayerPrefs.SetInt("51", game_manager.gamegod_hit_num);
		PlayerPrefs.SetInt("52", game_manager.gamegod_critical_num);
		
		// The debug and upgrade flags set by magic words are saved too, so they remain in force
		// after a Continue.
		PlayerPrefs.SetInt("60", game_manager.gamegod_debug_bigdamage);
		PlayerPrefs.SetInt("61", game_manager.gamegod_debug_shorttime);
		PlayerPrefs.SetInt("62", game_manager.gamegod_debug_mynodamage);
		PlayerPrefs.SetInt("63", game_manager.gamegod_debug_debugmode);
		PlayerPrefs.SetInt("64", game_manager.gamegod_meichu_up);
		PlayerPrefs.SetInt("65", game_manager.gamegod_bougyo_up1);
		PlayerPrefs.SetInt("66", game_manager.gamegod_bougyo_up2);
		PlayerPrefs.SetInt("67", game_manager.gamegod_houdan_up);
		PlayerPrefs.SetInt("68", game_manager.gamegod_seisha_enable);
		PlayerPrefs.SetInt("69", game_manager.gamegod_enemy_chakudan_disable);
		
		
		
		// The name and the save marker are the only string keys.
		PlayerPrefs.SetString("myname", game_manager.gamegod_myname);
		// Start compares this key with exactly this text. After 'destroy' or OnParameterClear, the
		// next save writes the marker again.
		PlayerPrefs.SetString("check","BOB_SAVEDATA_READY");	//only create state
		
		PlayerPrefs.SetInt("70", game_manager.gamegod_s0_game_num);
		PlayerPrefs.SetInt("71", game_manager.gamegod_s0_win_point);
		PlayerPrefs.SetInt("72", game_manager.gamegod_s0_win_num);
		PlayerPrefs.SetInt("73", game_manager.gamegod_s0_kowin_num);
		PlayerPrefs.SetInt("74", game_manager.gamegod_s0_kolose_num);
		PlayerPrefs.SetInt("75", game_manager.gamegod_s0_draw_num);
		PlayerPrefs.SetInt("76", game_manager.gamegod_s0_lose_num);
		
		PlayerPrefs.SetInt("80", game_manager.gamegod_s1_game_num);
		PlayerPrefs.SetInt("81", game_manager.gamegod_s1_win_point);
		PlayerPrefs.SetInt("82", game_manager.gamegod_s1_win_num);
		PlayerPrefs.SetInt("83", game_manager.gamegod_s1_kowin_num);
		PlayerPrefs.SetInt("84", game_manager.gamegod_s1_kolose_num);
		PlayerPrefs.SetInt("85", game_manager.gamegod_s1_draw_num);
		PlayerPrefs.SetInt("86", game_manager.gamegod_s1_lose_num);
		
		PlayerPrefs.SetInt("90", game_manager.gamegod_s2_game_num);
		PlayerPrefs.SetInt("91", game_manager.gamegod_s2_win_point);
		PlayerPrefs.SetInt("92", game_manager.gamegod_s2_win_num);
		PlayerPrefs.SetInt("93", game_manager.gamegod_s2_kowin_num);
		PlayerPrefs.SetInt("94", game_manager.gamegod_s2_kolose_num);
		PlayerPrefs.SetInt("95", game_manager.gamegod_s2_draw_num);
		PlayerPrefs.SetInt("96", game_manager.gamegod_s2_lose_num);
		
		// History is written in reverse, pre10 under key 100 and pre1 under key 109.
		// OnParameterLoad uses the same mapping.
		PlayerPrefs.SetInt("100", game_manager.gamegod_pre10_win_point);
		PlayerPrefs.SetInt("101", game_manager.gamegod_pre9_win_point);
		PlayerPrefs.SetInt("102", game_manager.gamegod_pre8_win_point);
		PlayerPrefs.SetInt("103", game_manager.gamegod_pre7_win_point);
		PlayerPrefs.SetInt("104", game_manager.gamegod_pre6_win_point);
		PlayerPrefs.SetInt("105", game_manager.gamegod_pre5_win_point);
		PlayerPrefs.SetInt("106", game_manager.gamegod_pre4_win_point);
		PlayerPrefs.SetInt("107", game_manager.gamegod_pre3_win_point);
		PlayerPrefs.SetInt("108", game_manager.gamegod_pre2_win_point);
		PlayerPrefs.SetInt("109", game_manager.gamegod_pre1_win_point);


		PlayerPrefs.SetInt("120", game_manager.gamegod_chakudan_view_disable);
		PlayerPrefs.SetInt("130", game_manager.gamegod_ads_privilege0);
		PlayerPrefs.SetInt("131", game_manager.gamegod_ads_privilege1);
		PlayerPrefs.SetInt("132", game_manager.gamegod_ads_privilege2);
		PlayerPrefs.SetInt("133", game_manager.gamegod_ads_privilege3);
		PlayerPrefs.SetInt("134", game_manager.gamegod_ads_privilege4);

		// bonus_stage is saved after a launch handler sets it, so Continue restores the value set
		// by the last launch.
		PlayerPrefs.SetInt("140", game_manager.gamegod_bonus_stage);
		PlayerPrefs.SetInt("141", game_manager.gamegod_bonus_lastgame_result);
		PlayerPrefs.SetInt("142", game_manager.gamegod_bonus_nextgame_stage);
		PlayerPrefs.SetInt("143", game_manager.gamegod_bonus_level1_number);
		PlayerPrefs.SetInt("144", game_manager.gamegod_bonus_level2_number);
		PlayerPrefs.SetInt("145", game_manager.gamegod_bonus_level3_number);
		PlayerPrefs.SetInt("146", game_manager.gamegod_bonus_level1_win_number);
		PlayerPrefs.SetInt("147", game_manager.gamegod_bonus_level2_win_number);
		PlayerPrefs.SetInt("148", game_manager.gamegod_bonus_level3_win_number);

		PlayerPrefs.SetInt("151", game_manager.gamegod_bonus2_lastgame_result);
		PlayerPrefs.SetInt("152", game_manager.gamegod_bonus2_nextgame_stage);
		PlayerPrefs.SetInt("153", game_manager.gamegod_bonus2_level1_number);
		PlayerPrefs.SetInt("154", game_manager.gamegod_bonus2_level2_number);
		PlayerPrefs.SetInt("155", game_manager.gamegod_bonus2_level3_number);
		PlayerPrefs.SetInt("156", game_manager.gamegod_bonus2_level1_win_number);
		PlayerPrefs.SetInt("157", game_manager.gamegod_bonus2_level2_win_number);
		PlayerPrefs.SetInt("158", game_manager.gamegod_bonus2_level3_win_number);
}

	/// <summary>
	/// The reverse of OnParameterSave. Missing keys read as 0, and the name as an empty string, so
	/// a load without a prior save zeroes every counter, including history slots that would
	/// otherwise hold -100.
	/// </summary>
	public void OnParameterLoad()
	{
		Debug.Log("*** ParameterLoad Done ***");
		game_manager.gamegod_myship_select = PlayerPrefs.GetInt("1");
		game_manager.gamegod_enemyship_select = PlayerPrefs.GetInt("2");
		game_manager.gamegod_my_level = PlayerPrefs.GetInt("3");
		game_manager.gamegod_enemy_level = PlayerPrefs.GetInt("4");
		game_manager.gamegod_accumlated_my_level = PlayerPrefs.GetInt("5");
		game_manager.gamegod_current_stage_level = PlayerPrefs.GetInt("10");
		game_manager.gamegod_next_stage_level = PlayerPrefs.GetInt("11");
		game_manager.gamegod_lastgame_result = PlayerPrefs.GetInt("12");
		game_manager.gamegod_lastgame_win_point = PlayerPrefs.GetInt("13");
		
		
		game_manager.gamegod_game_num = PlayerPrefs.GetInt("20");
		game_manager.gamegod_win_point = PlayerPrefs.GetInt("21");
		game_manager.gamegod_win_num = PlayerPrefs.GetInt("30");
		game_manager.gamegod_kowin_num = PlayerPrefs.GetInt("31");
		game_manager.gamegod_kolose_num = PlayerPrefs.GetInt("32");
		game_manager.gamegod_draw_num = PlayerPrefs.GetInt("33");
		game_manager.gamegod_lose_num = PlayerPrefs.GetInt("34");
		game_manager.gamegod_this_battle_houdan = PlayerPrefs.GetInt("41");
		game_manager.gamegod_this_battle_bonus_houdan = PlayerPrefs.GetInt("42");
		
		game_manager.gamegod_fire_num = PlayerPrefs.GetInt("50");
		game_manager.gamegod_hit_num = PlayerPrefs.GetInt("51");
		game_manager.gamegod_critical_num = PlayerPrefs.GetInt("52");
		
		game_manager.gamegod_debug_bigdamage = PlayerPrefs.GetInt("60");
		game_manager.gamegod_debug_shorttime = PlayerPrefs.GetInt("61");
		game_manager.gamegod_debug_mynodamage = PlayerPrefs.GetInt("62");
		game_manager.gamegod_debug_debugmode = PlayerPrefs.GetInt("63");
		game_manager.gamegod_meichu_up = PlayerPrefs.GetInt("64");
		game_manager.gamegod_bougyo_up1 = PlayerPrefs.GetInt("65");
		game_manager.gamegod_bougyo_up2 = PlayerPrefs.GetInt("66");
		game_manager.gamegod_houdan_up = PlayerPrefs.GetInt("67");
		game_manager.gamegod_seisha_enable = PlayerPrefs.GetInt("68");
		game_manager.gamegod_enemy_chakudan_disable = PlayerPrefs.GetInt("69");
		
		game_manager.gamegod_myname = PlayerPrefs.GetString("myname");
		
		game_manager.gamegod_s0_game_num = PlayerPrefs.GetInt("70");
		game_manager.gamegod_s0_win_point = PlayerPrefs.GetInt("71");
		game_manager.gamegod_s0_win_num = PlayerPrefs.GetInt("72");
		game_manager.gamegod_s0_kowin_num = PlayerPrefs.GetInt("73");
		game_manager.gamegod_s0_kolose_num = PlayerPrefs.GetInt("74");
		game_manager.gamegod_s0_draw_num = PlayerPrefs.GetInt("75");
		game_manager.gamegod_s0_lose_num = PlayerPrefs.GetInt("76");
		
		game_manager.gamegod_s1_game_num = PlayerPrefs.GetInt("80");
		game_manager.gamegod_s1_win_point = PlayerPrefs.GetInt("81");
		game_manager.gamegod_s1_win_num = PlayerPrefs.GetInt("82");
		game_manager.gamegod_s1_kowin_num = PlayerPrefs.GetInt("83");
		game_manager.gamegod_s1_kolose_num = PlayerPrefs.GetInt("84");
		game_manager.gamegod_s1_draw_num = PlayerPrefs.GetInt("85");
		game_manager.gamegod_s1_lose_num = PlayerPrefs.GetInt("86");
		
		game_manager.gamegod_s2_game_num = PlayerPrefs.GetInt("90");
		game_manager.gamegod_s2_win_point = PlayerPrefs.GetInt("91");
		game_manager.gamegod_s2_win_num = PlayerPrefs.GetInt("92");
		game_manager.gamegod_s2_kowin_num = PlayerPrefs.GetInt("93");
		game_manager.gamegod_s2_kolose_num = PlayerPrefs.GetInt("94");
		game_manager.gamegod_s2_draw_num = PlayerPrefs.GetInt("95");
		game_manager.gamegod_s2_lose_num = PlayerPrefs.GetInt("96");
		
		// Keys 100..109 go back into pre10..pre1, matching the order used when saving.
		game_manager.gamegod_pre10_win_point = PlayerPrefs.GetInt("100");
		game_manager.gamegod_pre9_win_point = PlayerPrefs.GetInt("101");
		game_manager.gamegod_pre8_win_point = PlayerPrefs.GetInt("102");
		game_manager.gamegod_pre7_win_point = PlayerPrefs.GetInt("103");
		game_manager.gamegod_pre6_win_point = PlayerPrefs.GetInt("104");
		game_manager.gamegod_pre5_win_point = PlayerPrefs.GetInt("105");
		game_manager.gamegod_pre4_win_point = PlayerPrefs.GetInt("106");
		game_manager.gamegod_pre3_win_point = PlayerPrefs.GetInt("107");
		game_manager.gamegod_pre2_win_point = PlayerPrefs.GetInt("108");
		game_manager.gamegod_pre1_win_point = PlayerPrefs.GetInt("109");

		game_manager.gamegod_chakudan_view_disable = PlayerPrefs.GetInt("120");
		game_manager.gamegod_ads_privilege0 = PlayerPrefs.GetInt("130");
		game_manager.gamegod_ads_privilege1 = PlayerPrefs.GetInt("131");
		game_manager.gamegod_ads_privilege2 = PlayerPrefs.GetInt("132");
		game_manager.gamegod_ads_privilege3 = PlayerPrefs.GetInt("133");
		game_manager.gamegod_ads_privilege4 = PlayerPrefs.GetInt("134");

		game_manager.gamegod_bonus_stage = PlayerPrefs.GetInt("140");
		game_manager.gamegod_bonus_lastgame_result = PlayerPrefs.GetInt("141");
		game_manager.gamegod_bonus_nextgame_stage = PlayerPrefs.GetInt("142");
		game_manager.gamegod_bonus_level1_number = PlayerPrefs.GetInt("143");
		game_manager.gamegod_bonus_level2_number = PlayerPrefs.GetInt("144");
		game_manager.gamegod_bonus_level3_number = PlayerPrefs.GetInt("145");
		game_manager.gamegod_bonus_level1_win_number = PlayerPrefs.GetInt("146");
		game_manager.gamegod_bonus_level2_win_number = PlayerPrefs.GetInt("147");
		game_manager.gamegod_bonus_level3_win_number = PlayerPrefs.GetInt("148");

		game_manager.gamegod_bonus2_lastgame_result = PlayerPrefs.GetInt("151");
		game_manager.gamegod_bonus2_nextgame_stage = PlayerPrefs.GetInt("152");
		game_manager.gamegod_bonus2_level1_number = PlayerPrefs.GetInt("153");
		game_manager.gamegod_bonus2_level2_number = PlayerPrefs.GetInt("154");
		game_manager.gamegod_bonus2_level3_number = PlayerPrefs.GetInt("155");
		game_manager.gamegod_bonus2_level1_win_number = PlayerPrefs.GetInt("156");
		game_manager.gamegod_bonus2_level2_win_number = PlayerPrefs.GetInt("157");
		game_manager.gamegod_bonus2_level3_win_number = PlayerPrefs.GetInt("158");
	}

	/// <summary>
	/// Launches the main battle in training mode. No shells are drawn and this_battle_houdan is
	/// left as it was. On return, startmode 2 sends Start down the post-battle path, where the
	/// training flag skips the history, the level change and the shell grant.
	/// </summary>
	public void OnTrainingBattle()
	{
		if(game_manager.gamegod_systemlanguage == 1)
		{
			ui_image_game_start.gameObject.SetActive(true);
			ui_image_game_start_en.gameObject.SetActive(false);
		}
		else
		{
			ui_image_game_start.gameObject.SetActive(false);
			ui_image_game_start_en.gameObject.SetActive(true);
		}
		ui_image_game_start_loading_cover.enabled = false;
		ui_image_top_display_background.rectTransform.localPosition = new Vector3(0f,0f,0f);



		// Start also checks this flag to label the analytics event as training.
		game_manager.gamegod_training_battle_mode = 1;
		game_manager.gamegod_myship_select = myship_select;
		game_manager.gamegod_enemyship_select = enemyship_select;
		game_manager.gamegod_startmode = 2;

		OnSaveTotalHoudanStock();
		OnParameterSave();
		// The scene is loaded by name, so it must be in the build under exactly this name.
		// Everything that has to survive the load is saved above.
		Application.LoadLevel("main v0 r0");
	}

	/// <summary>
	/// Launches a regular battle. It shows the start banner, copies the local ship choices into
	/// game_manager, draws shells for the battle, marks it as regular and saves before loading the
	/// main scene.
	/// </summary>
	public void OnStartGame()
	{
		game_manager.gamegod_training_battle_mode = 0;
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);

		// From here on Update leaves the manual overlay as it is.
		manual_display_mode_ena = 0;
		if(game_manager.gamegod_systemlanguage == 1)
		{
			ui_image_game_start.gameObject.SetActive(true);
			ui_image_game_start_en.gameObject.SetActive(false);
		}
		else
		{
			ui_image_game_start.gameObject.SetActive(false);
			ui_image_game_start_en.gameObject.SetActive(true);
		}
		ui_image_game_start_loading_cover.enabled = false;
		ui_image_top_display_background.rectTransform.localPosition = new Vector3(0f,0f,0f);
		ui_button_continue.gameObject.SetActive(false);
		ui_button_newgame.gameObject.SetActive(false);
		ui_button_manual.gameObject.SetActive(false);

		game_manager.gamegod_myship_select = myship_select;
		game_manager.gamegod_enemyship_select = enemyship_select;

		game_manager.gamegod_startmode = 2;

		// Shell draw: at or above the cap (90, or 150 with houdan_up) the cap is taken. At or
		// below the floor (24, or 48) the stock is emptied and the floor is loaded anyway. In
		// between, the whole stock is loaded. For example, stock 200 gives 90 loaded and 110 left,
		// and stock 10 gives 24 loaded and 0 left.
		if(game_manager.gamegod_houdan_up == 0)
		{
			if(game_manager.gamegod_total_houdan_stock >= 90)
			{
				game_manager.gamegod_total_houdan_stock -= 90;
				game_manager.gamegod_this_battle_houdan = 90;
			}
			else if(game_manager.gamegod_total_houdan_stock <= 24)
			{
				game_manager.gamegod_total_houdan_stock = 0;
				game_manager.gamegod_this_battle_houdan = 24;
				// Only in the floor case, and only when ads privilege0 holds exactly 72, the load
				// rises from 24 to 48 and the privilege is used up.
				if(game_manager.gamegod_ads_privilege0 == 72)
				{
					game_manager.gamegod_this_battle_houdan = 48;
					game_manager.gamegod_ads_privilege0 = 0;
				}
			}
			else
			{
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		}
		else
		{
			if(game_manager.gamegod_total_houdan_stock >= 150)
			{
				game_manager.gamegod_total_houdan_stock -= 150;
				game_manager.gamegod_this_battle_houdan = 150;
			}
			else if(game_manager.gamegod_total_houdan_stock <= 48)
			{
				game_manager.gamegod_total_houdan_stock = 0;
				game_manager.gamegod_this_battle_houdan = 48;
				// With houdan_up, the same privilege raises the floor load from 48 to 60.
				if(game_manager.gamegod_ads_privilege0 == 72)
				{
					game_manager.gamegod_this_battle_houdan = 60;
					game_manager.gamegod_ads_privilege0 = 0;
				}
			}
			else
			{
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		}

		// 0 puts the battle in the regular band that Start checks (under 9) when the player
		// returns.
		game_manager.gamegod_bonus_stage = 0;


		// The stock pair is saved before the counters, and both before the synchronous scene load.
		OnSaveTotalHoudanStock();
		OnParameterSave();
		Application.LoadLevel("main v0 r0");
	}
	/// <summary>
	/// Quits without saving. Progress is whatever was last written by a launch handler or by
	/// Start's post-battle path.
	/// </summary>
	public void OnExitGame()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		Application.Quit();
	}

	/// <summary>
	/// Removes every key, including the save marker and stock pair, so the next Start treats the
	/// device as a first launch with 400 shells.
	/// </summary>
	public void OnParameterClear()
	{
		PlayerPrefs.DeleteAll();
	}
	/// <summary>
	/// Only the mode changes here. Update shows the overlay on its next frame while
	/// manual_display_mode_ena is 1.
	/// </summary>
	public void OnManualButton()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		manual_display_mode = 1;
	}
	public void OnManulaReturnButton()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		manual_display_mode = 0;
	}

	/// <summary>
	/// Writes the stock together with its complement so the two add up to 6298, the condition Start
	/// and OnContinueGameStart check before reading key 40. For example, 59 is stored with 6239.
	/// </summary>
	public void OnSaveTotalHoudanStock()
	{
		PlayerPrefs.SetInt("40", game_manager.gamegod_total_houdan_stock);
		PlayerPrefs.SetInt("43", 6298 - game_manager.gamegod_total_houdan_stock);
	}
	/// <summary>
	/// Opens the shop only from the fully hidden state. A tap during a slide or while the shop is
	/// shown is ignored.
	/// </summary>
	public void OnPurchaseShellsButton()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		if(ui_shoppanel_move_status == 0)
		{
			//shoppanel down
			ui_shoppanel_move_status = 1;
		}
	}
	public void OnExitPurchaseShellButon()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		// Closes the shop only once it is fully shown.
		if(ui_shoppanel_move_status == 2)
		{
			ui_shoppanel_move_status = 3;
		}
	}
	
	/// <summary>
	/// Moves the ten-slot history one place toward pre10, dropping the oldest value, and writes
	/// this battle's score into pre1. Start calls it only after regular, non-training battles and
	/// before the level change.
	/// </summary>
	public void OnCreateHistoricalData()
	{
		game_manager.gamegod_pre10_win_point = game_manager.gamegod_pre9_win_point;
		game_manager.gamegod_pre9_win_point = game_manager.gamegod_pre8_win_point;
		game_manager.gamegod_pre8_win_point = game_manager.gamegod_pre7_win_point;
		game_manager.gamegod_pre7_win_point = game_manager.gamegod_pre6_win_point;
		game_manager.gamegod_pre6_win_point = game_manager.gamegod_pre5_win_point;
		game_manager.gamegod_pre5_win_point = game_manager.gamegod_pre4_win_point;
		game_manager.gamegod_pre4_win_point = game_manager.gamegod_pre3_win_point;
		game_manager.gamegod_pre3_win_point = game_manager.gamegod_pre2_win_point;
		game_manager.gamegod_pre2_win_point = game_manager.gamegod_pre1_win_point;


		int calc_temppoint;
		// At level 0 the battle keeps the score the battle scene left in lastgame_win_point.
		calc_temppoint = game_manager.gamegod_lastgame_win_point;
		// At level 1 or 2 the score is fixed by the result: (level+1)*10 for 100 or more, level*10
		// for 10..99, and (level-1)*10 below 10. For example, level 2 with result 105 scores 30,
		// and level 1 with result 3 scores 0.
		if(game_manager.gamegod_my_level >= 1)
		{
			if(game_manager.gamegod_lastgame_result >= 100)
			{
				calc_temppoint = (game_manager.gamegod_my_level + 1) * 10;
			}
			else if(game_manager.gamegod_lastgame_result >= 10)
			{
				calc_temppoint = (game_manager.gamegod_my_level) * 10;
			}
			else
			{
				calc_temppoint = (game_manager.gamegod_my_level - 1) * 10;
			}
		}
		game_manager.gamegod_pre1_win_point = calc_temppoint;





		// Empty -100 markers are included in the sums. With only two real scores of 20, the
		// ten-slot average is (40 - 800) / 10 = -76.
		recent_10_winpoint_average = (game_manager.gamegod_pre10_win_point
		                + game_manager.gamegod_pre9_win_point
		                + game_manager.gamegod_pre8_win_point
		                + game_manager.gamegod_pre7_win_point
		                + game_manager.gamegod_pre6_win_point
		                + game_manager.gamegod_pre5_win_point
		                + game_manager.gamegod_pre4_win_point
		                + game_manager.gamegod_pre3_win_point
		                + game_manager.gamegod_pre2_win_point
		                + game_manager.gamegod_pre1_win_point)/10.0f;
		recent_5_winpoint_average = (game_manager.gamegod_pre5_win_point
		                          + game_manager.gamegod_pre4_win_point
		                          + game_manager.gamegod_pre3_win_point
		                          + game_manager.gamegod_pre2_win_point
		                          + game_manager.gamegod_pre1_win_point)/5.0f;
	}

	/// <summary>
	/// The data panel is shown at y 3 and hidden at the shared off-screen position.
	/// </summary>
	public void OnDataDisplay()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_panel_data_display.transform.localPosition = ui_panel_data_display_position;
	}
	public void OnReturnDataDisplay()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_panel_data_display.transform.localPosition = ui_panel_off_display;
	}
	/// <summary>
	/// Moves the initial-input panel off screen. It does not change input_selection_enable or any
	/// selection.
	/// </summary>
	public void OnReturnInitialSet()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		g_ui_panel_initial_game_input.transform.localPosition = ui_panel_off_display;
	}

	/// <summary>
	/// Opening the ad panel clears any earlier message. Update then starts reading the controller
	/// status and redrawing the rows.
	/// </summary>
	public void OnAdsDisplay()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		ads_video_panel_display_enable = 1;
		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		g_ui_panel_ads_video.transform.localPosition = ui_panel_ads_video_position;
	}
	/// <summary>
	/// Closing the panel stops the status reading. Update keeps it parked off screen from now on.
	/// </summary>
	public void OnReturnAdsDisplay()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		ads_video_panel_display_enable = 0;
		g_ui_panel_ads_video.transform.localPosition = ui_panel_off_display;

	}

	/// <summary>
	/// Redraws the rows and hides any earlier message, then asks the ad controller for command 1.
	/// The play methods 0..4 send commands 1..5. A return of 1 is only logged. The outcome arrives
	/// later through current_ads_status, which Update reads.
	/// </summary>
	public void On_AdsVideoPlay0()	//command #1
	{
		On_update_Adspanel_display();

		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;

		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(1) == 1)
		{
			Debug.Log ("Ads_command1_accepted");
		}
	}
	public void On_AdsVideoPlay1()	//command #2
	{
		On_update_Adspanel_display();

		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(2) == 1)
		{
			Debug.Log ("Ads_command2_accepted");
		}
	}
	public void On_AdsVideoPlay2()	//command #3
	{
		On_update_Adspanel_display();

		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(3) == 1)
		{
			Debug.Log ("Ads_command3_accepted");
		}
	}
	public void On_AdsVideoPlay3()	//command #4
	{
		On_update_Adspanel_display();

		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(4) == 1)
		{
			Debug.Log ("Ads_command4_accepted");
		}
	}
	public void On_AdsVideoPlay4()	//command #5
	{
		On_update_Adspanel_display();

		ui_image_ads_cover.enabled = false;
		ui_text_ads_wait_message.enabled = false;
		if(g_ui_panel_ads_video.GetComponent<Ads_video_bob_control>().ShowRewardedAd(5) == 1)
		{
			Debug.Log ("Ads_command5_accepted");
		}
	}


	/// <summary>
	/// Launches bonus stage 1. A ticket is used first when present, and ads privilege4 is kept.
	/// Otherwise privilege4 is used up. No unlock check happens here, so the button cover set in
	/// Update is what blocks entry. The shell draw is the same as in OnStartGame.
	/// </summary>
	public void On_Bonus_Stage1_start()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		if(game_manager.gamegod_ticket_to_bonus_stage == 0)
		{
			if(game_manager.gamegod_ads_privilege4 != 0)
			{
				game_manager.gamegod_ads_privilege4 = 0;
			}
		}
		else
		{
			game_manager.gamegod_ticket_to_bonus_stage = 0;
		}

		// Freezes manual overlay handling for the rest of this scene, as OnStartGame does.
		manual_display_mode_ena = 0;
		if(game_manager.gamegod_systemlanguage == 1)
		{
			ui_image_game_start.gameObject.SetActive(true);
			ui_image_game_start_en.gameObject.SetActive(false);
		}
		else
		{
			ui_image_game_start.gameObject.SetActive(false);
			ui_image_game_start_en.gameObject.SetActive(true);
		}
		ui_image_game_start_loading_cover.enabled = false;
		ui_image_top_display_background.rectTransform.localPosition = new Vector3(0f,0f,0f);
		ui_button_continue.gameObject.SetActive(false);
		ui_button_newgame.gameObject.SetActive(false);
		ui_button_manual.gameObject.SetActive(false);

		game_manager.gamegod_myship_select = myship_select;
		game_manager.gamegod_enemyship_select = enemyship_select;

		game_manager.gamegod_startmode = 2;

		if(game_manager.gamegod_houdan_up == 0)
		{
			if(game_manager.gamegod_total_houdan_stock >= 90)
			{
				game_manager.gamegod_total_houdan_stock -= 90;
				game_manager.gamegod_this_battle_houdan = 90;
			}
			else if(game_manager.gamegod_total_houdan_stock <= 24)
			{
				game_manager.gamegod_total_houdan_stock = 0;
				game_manager.gamegod_this_battle_houdan = 24;
				if(game_manager.gamegod_ads_privilege0 == 72)
				{
					game_manager.gamegod_this_battle_houdan = 48;
					game_manager.gamegod_ads_privilege0 = 0;
				}
			}
			else
			{
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		}
		else
		{
			if(game_manager.gamegod_total_houdan_stock >= 150)
			{
				game_manager.gamegod_total_houdan_stock -= 150;
				game_manager.gamegod_this_battle_houdan = 150;
			}
			else if(game_manager.gamegod_total_houdan_stock <= 48)
			{
				game_manager.gamegod_total_houdan_stock = 0;
				game_manager.gamegod_this_battle_houdan = 48;
				if(game_manager.gamegod_ads_privilege0 == 72)
				{
					game_manager.gamegod_this_battle_houdan = 60;
					game_manager.gamegod_ads_privilege0 = 0;
				}
			}
			else
			{
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		}

		// gamegod_bonus_nextgame_stage 0 and 1 map to 10 and 11, and any other value to 12. All
		// three fall in Start's non-regular branch (9 or above) and in its 'carriers' analytics
		// band, and the matching play counter goes up before the save.
		if(game_manager.gamegod_bonus_nextgame_stage == 0)
		{
			game_manager.gamegod_bonus_stage = 10;
			game_manager.gamegod_bonus_level1_number += 1;
		}
		else if(game_manager.gamegod_bonus_nextgame_stage == 1)
		{
			game_manager.gamegod_bonus_stage = 11;
			game_manager.gamegod_bonus_level2_number += 1;
		}
		else
		{
			game_manager.gamegod_bonus_stage = 12;
			game_manager.gamegod_bonus_level3_number += 1;
		}

		// The save must come after bonus_stage and the counter change, so the return trip and a
		// later Continue see the bonus marker.
		OnSaveTotalHoudanStock();
		OnParameterSave();
		Application.LoadLevel("bonus_battle_1");

	}

	/// <summary>
	/// Launches bonus stage 2 with the same payment, banner and shell draw as bonus stage 1. It
	/// uses the bonus2 level counters and bonus_stage 30..32 instead, and loads a different scene.
	/// </summary>
	public void On_Bonus_Stage2_start()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);
		if(game_manager.gamegod_ticket_to_bonus_stage == 0)
		{
			if(game_manager.gamegod_ads_privilege4 != 0)
			{
				game_manager.gamegod_ads_privilege4 = 0;
			}
		}
		else
		{
			game_manager.gamegod_ticket_to_bonus_stage = 0;
		}
		manual_display_mode_ena = 0;
		if(game_manager.gamegod_systemlanguage == 1)
		{
			ui_image_game_start.gameObject.SetActive(true);
			ui_image_game_start_en.gameObject.SetActive(false);
		}
		else
		{
			ui_image_game_start.gameObject.SetActive(false);
			ui_image_game_start_en.gameObject.SetActive(true);
		}
		ui_image_game_start_loading_cover.enabled = false;
		ui_image_top_display_background.rectTransform.localPosition = new Vector3(0f,0f,0f);
		ui_button_continue.gameObject.SetActive(false);
		ui_button_newgame.gameObject.SetActive(false);
		ui_button_manual.gameObject.SetActive(false);

		game_manager.gamegod_myship_select = myship_select;
		game_manager.gamegod_enemyship_select = enemyship_select;

		game_manager.gamegod_startmode = 2;

		if(game_manager.gamegod_houdan_up == 0)
		{
			if(game_manager.gamegod_total_houdan_stock >= 90)
			{
				game_manager.gamegod_total_houdan_stock -= 90;
				game_manager.gamegod_this_battle_houdan = 90;
			}
			else if(game_manager.gamegod_total_houdan_stock <= 24)
			{
				game_manager.gamegod_total_houdan_stock = 0;
				game_manager.gamegod_this_battle_houdan = 24;
				if(game_manager.gamegod_ads_privilege0 == 72)
				{
					game_manager.gamegod_this_battle_houdan = 48;
					game_manager.gamegod_ads_privilege0 = 0;
				}
			}
			else
			{
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		}
		else
		{
			if(game_manager.gamegod_total_houdan_stock >= 150)
			{
				game_manager.gamegod_total_houdan_stock -= 150;
				game_manager.gamegod_this_battle_houdan = 150;
			}
			else if(game_manager.gamegod_total_houdan_stock <= 48)
			{
				game_manager.gamegod_total_houdan_stock = 0;
				game_manager.gamegod_this_battle_houdan = 48;
				if(game_manager.gamegod_ads_privilege0 == 72)
				{
					game_manager.gamegod_this_battle_houdan = 60;
					game_manager.gamegod_ads_privilege0 = 0;
				}
			}
			else
			{
				game_manager.gamegod_this_battle_houdan = game_manager.gamegod_total_houdan_stock;
				game_manager.gamegod_total_houdan_stock = 0;
			}
		}

		// 30, 31 and 32 fall in Start's 'manyship' band (19..38) and in its non-regular branch.
		if(game_manager.gamegod_bonus2_nextgame_stage == 0)
		{
			game_manager.gamegod_bonus_stage = 30;
			game_manager.gamegod_bonus2_level1_number += 1;
		}
		else if(game_manager.gamegod_bonus2_nextgame_stage == 1)
		{
			game_manager.gamegod_bonus_stage = 31;
			game_manager.gamegod_bonus2_level2_number += 1;
		}
		else
		{
			game_manager.gamegod_bonus_stage = 32;
			game_manager.gamegod_bonus2_level3_number += 1;
		}

		OnSaveTotalHoudanStock();
		OnParameterSave();
		Application.LoadLevel("bonus2_battle");

	}

	/// <summary>
	/// Shows the start banner for 10 seconds through Update's countdown. Calling it again restarts
	/// the full 10 seconds.
	/// </summary>
	public void OnMyadsDisplay()
	{
		sound_acknoledge.PlayOneShot(sound_acknoledge.clip);

		myads_timer = 10.0f;
	}
}
