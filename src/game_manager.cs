using UnityEngine;

/// <summary>
/// Holds all shared game state as static fields so any scene can read and write them without
/// finding this object; the instance only exists to run the first-launch setup and to remove
/// duplicates.
/// </summary>
public class game_manager : MonoBehaviour {

	//二重生成防止フラグ
	public static bool gamegod_doubledOBJ;

	//スタートモード
	//gamegod_startmode
	//0
	//1
	public static int gamegod_startmode;

	//セーブデータ存在チェック
	//gamegod_savedata_ready
	//0
	//1
	public static int gamegod_savedata_ready;

	//選択した機体
	//gamegod_myship_select
	//0
	//1
	//2
	public static int gamegod_myship_select;

	//MyShipのレベル
	//gamegod_my_level
	//1-5
	public static int gamegod_my_level;

	//EnemyShipのレベル
	//gamegod_enemy_level
	//1-5
	public static int gamegod_enemy_level;

	//このゲームまでの累計戦歴レベル
	//gamegod_accumlated_my_level
	//12-14
	public static int gamegod_accumlated_my_level;

	//出撃する機体の戦歴レベル
	//gamegod_current_stage_level
	//1-5
	public static int gamegod_current_stage_level;

	//前回戦闘の結果
	//gamegod_lastgame_result
	//-1=敗北 0=ドロー 1=勝利
	public static int gamegod_lastgame_result;

	//敗が「-1」 SP勝が「2」　Sが1.5倍
	//gamegod_lastgame_win_point 2 3 4 5
	public static int gamegod_lastgame_win_point;

	//全戦歴
	//gamegod_game_num
	public static int gamegod_game_num;
	//gamegod_win_point
	public static int gamegod_win_point;
	//gamegod_win_num
	public static int gamegod_win_num;
	//gamegod_draw_num
	public static int gamegod_draw_num;
	//gamegod_kowin_num
	public static int gamegod_kowin_num;
	//gamegod_kolose_num
	public static int gamegod_kolose_num;
	//gamegod_lose_num
	public static int gamegod_lose_num;


	//レベル0親機体戦歴初期
	//gamegod_s0_game_num
	public static int gamegod_s0_game_num;
	//gamegod_s0_win_point
	public static int gamegod_s0_win_point;
	//gamegod_s0_win_num
	public static int gamegod_s0_win_num;
	//gamegod_s0_draw_num
	public static int gamegod_s0_draw_num;
	//gamegod_s0_kowin_num
	public static int gamegod_s0_kowin_num;
	//gamegod_s0_kolose_num
	public static int gamegod_s0_kolose_num;
	//gamegod_s0_lose_num
	public static int gamegod_s0_lose_num;

	//レベル1中戦歴初期
	//gamegod_s1_game_num
	public static int gamegod_s1_game_num;
	//gamegod_s1_win_point
	public static int gamegod_s1_win_point;
	//gamegod_s1_win_num
	public static int gamegod_s1_win_num;
	//gamegod_s1_draw_num
	public static int gamegod_s1_draw_num;
	//gamegod_s1_kowin_num
	public static int gamegod_s1_kowin_num;
	//gamegod_s1_kolose_num
	public static int gamegod_s1_kolose_num;
	//gamegod_s1_lose_num
	public static int gamegod_s1_lose_num;

	//レベル2大戦歴初期
	//gamegod_s2_game_num
	public static int gamegod_s2_game_num;
	//gamegod_s2_win_point
	public static int gamegod_s2_win_point;
	//gamegod_s2_win_num
	public static int gamegod_s2_win_num;
	//gamegod_s2_draw_num
	public static int gamegod_s2_draw_num;
	//gamegod_s2_kowin_num
	public static int gamegod_s2_kowin_num;
	//gamegod_s2_kolose_num
	public static int gamegod_s2_kolose_num;
	//gamegod_s2_lose_num
	public static int gamegod_s2_lose_num;

	//ゲーム中の戦績
	//gamegod_fire_num
	public static int gamegod_fire_num;
	//gamegod_hit_num
	public static int gamegod_hit_num;
	//gamegod_critical_num
	public static int gamegod_critical_num;

	//防弾板獲得
	//gamegod_total_houdan_stock
	public static int gamegod_total_houdan_stock;
	//gamegod_this_battle_houdan
	public static int gamegod_this_battle_houdan;
	//gamegod_this_battle_bonus_houdan
	public static int gamegod_this_battle_bonus_houdan;

	//デバッグ中を知らせる
	public static int gamegod_debug_bigdamage;
	/// <summary>
	/// Like the other debug switches, these start at 0 unless another script sets them.
	/// </summary>
	public static int gamegod_debug_shorttime;
	public static int gamegod_debug_mynodamage;
	public static int gamegod_debug_debugmode;

	//アップグレード情報
	//gamegod_meichu_up
	//0 1 2
	public static int gamegod_meichu_up;
	//gamegod_bougyo_up1
	//0 1 2
	public static int gamegod_bougyo_up1;
	//gamegod_bougyo_up2
	//0 1 2
	public static int gamegod_bougyo_up2;
	//gamegod_houdan_up
	//0 1 2
	public static int gamegod_houdan_up;

	//聖者モード
	//gamegod_seisha_enable
	//0 1
	public static int gamegod_seisha_enable;

	//ステージ３
	//gamegod_enemy_chakudan_disable
	//0 1
	public static int gamegod_enemy_chakudan_disable;

	//OSセッティング
	//gamegod_systemlanguage
	//0　それ以外
	//1 日本語
	public static int gamegod_systemlanguage;

	//ボーナスステージカウンター
	//gamegod_bonus_stage
	//0-2
	public static int gamegod_bonus_stage;

	//ボーナスステージ前回の結果
	//gamegod_bonus_lastgame_result
	//-1=負け 0=ドロー 1=勝ち
	public static int gamegod_bonus_lastgame_result;

	//ボーナスステージ次回ステージカウンター
	//gamegod_bonus_nextgame_stage
	//0 1 2
	public static int gamegod_bonus_nextgame_stage;

	//ボーナスステージ１勝敗状況
	//gamegod_bonus_level1_number
	//gamegod_bonus_level2_number
	//gamegod_bonus_level3_number
	public static int gamegod_bonus_level1_number;
	/// <summary>
	/// Level 2 and 3 counts start at 0, the same as level 1.
	/// </summary>
	public static int gamegod_bonus_level2_number;
	public static int gamegod_bonus_level3_number;

	//ボーナスステージ１勝利数
	//gamegod_bonus_level1_win_number
	//gamegod_bonus_level2_win_number
	//gamegod_bonus_level3_win_number
	public static int gamegod_bonus_level1_win_number;
	/// <summary>
	/// Win counts for levels 2 and 3 start at 0.
	/// </summary>
	public static int gamegod_bonus_level2_win_number;
	public static int gamegod_bonus_level3_win_number;

	//ボーナスステージ２より．．

	//ボーナスステージ２前回の結果
	//gamegod_bonus2_lastgame_result
	//-1=負け 0=ドロー 1=勝ち
	public static int gamegod_bonus2_lastgame_result;

	//ボーナスステージ次回ステージカウンター
	//gamegod_bonus2_nextgame_stage
	//0 1 2
	public static int gamegod_bonus2_nextgame_stage;

	//敵対戦機袋の数
	//gamegod_bonus2_level1_number
	//gamegod_bonus2_level2_number
	//gamegod_bonus2_level3_number
	public static int gamegod_bonus2_level1_number;
	/// <summary>
	/// Bonus stage 2 counts for levels 2 and 3 start at 0.
	/// </summary>
	public static int gamegod_bonus2_level2_number;
	public static int gamegod_bonus2_level3_number;

	//倒した戦機
	//gamegod_bonus2_level1_win_number
	//gamegod_bonus2_level2_win_number
	//gamegod_bonus2_level3_win_number
	public static int gamegod_bonus2_level1_win_number;
	/// <summary>
	/// Bonus stage 2 win counts for levels 2 and 3 start at 0.
	/// </summary>
	public static int gamegod_bonus2_level2_win_number;
	public static int gamegod_bonus2_level3_win_number;

	//敵輸送機袋の数
	//gamegod_bonus_plane_number
	public static int gamegod_bonus_plane_number;

	//敵輸送機を倒した数
	//gamegod_bonus_plane_attacked_number
	public static int gamegod_bonus_plane_attacked_number;


	//着弾非表示フラグ
	//gamegod_chakudan_view_disable
	//0 1
	public static int gamegod_chakudan_view_disable;

	//ボーナスチケットをつかって...
	//gamegod_ticket_to_bonus_stage
	public static int gamegod_ticket_to_bonus_stage;


	//広告フィルター
	//gamegod_ads_privilege0
	//gamegod_ads_privilege1
	//gamegod_ads_privilege2
	//gamegod_ads_privilege3
	//gamegod_ads_privilege4
	public static int gamegod_ads_privilege0;
	/// <summary>
	/// The privilege counters all start at 0 when the process starts.
	/// </summary>
	public static int gamegod_ads_privilege1;
	public static int gamegod_ads_privilege2;
	public static int gamegod_ads_privilege3;
	public static int gamegod_ads_privilege4;

	//敵機体選択
	//gamegod_enemyship_select
	public static int gamegod_enemyship_select = 1;

	//練習モード
	//gamegod_training_battle_mode
	//0
	//1
	public static int gamegod_training_battle_mode;

	//ゲームへんこう次のステージレベル
	//gamegod_next_stage_level
	public static int gamegod_next_stage_level = 1;

	//プリ１０勝ちポイント
	//gamegod_pre10_win_point
	public static int gamegod_pre10_win_point = -100;

	//プリ９勝ちポイント
	//gamegod_pre9_win_point
	public static int gamegod_pre9_win_point = -100;

	//プリ８勝ちポイント
	//gamegod_pre8_win_point
	public static int gamegod_pre8_win_point = -100;

	//プリ７勝ちポイント
	//gamegod_pre7_win_point
	public static int gamegod_pre7_win_point = -100;

	//プリ６勝ちポイント
	//gamegod_pre6_win_point
	public static int gamegod_pre6_win_point = -100;

	//プリ５勝ちポイント
	//gamegod_pre5_win_point
	public static int gamegod_pre5_win_point = -100;

	//プリ４勝ちポイント
	//gamegod_pre4_win_point
	public static int gamegod_pre4_win_point = -100;

	//プリ３勝ちポイント
	//gamegod_pre3_win_point
	public static int gamegod_pre3_win_point = -100;

	//プリ２勝ちポイント
	//gamegod_pre2_win_point
	public static int gamegod_pre2_win_point = -100;

	//プリ１勝ちポイント
	//gamegod_pre1_win_point
	public static int gamegod_pre1_win_point = -100;

	//自分の名前
	public static string gamegod_myname = "test";


	//広告のばあい。５回で回数リセット、各５回に一度画面を表示、3回に一度表示
	//広告見た一を見た回数になおす
	//１５回に一度
	//gamegod_ads_battle_result_10
	//７回毎
	//gamegod_ads_battle_result_11
	//３回目
	//gamegod_ads_battle_result_12
	//毎回
	//gamegod_ads_battle_result_13
	public static int gamegod_ads_battle_result_10;
	/// <summary>
	/// These counters also start at 0 on every launch, because nothing in this class loads them
	/// from storage.
	/// </summary>
	public static int gamegod_ads_battle_result_11;
	public static int gamegod_ads_battle_result_12;
	public static int gamegod_ads_battle_result_13;

	/// <summary>
	/// Runs once per instance before Start. The static flag, not the instance, decides which copy
	/// survives, so it must be set before any other game_manager in a later scene wakes up.
	/// </summary>
	void Awake () {

		if (gamegod_doubledOBJ == false) {

			// Without this the surviving object would be unloaded on the next scene change and the
			// flag would stay true, so no copy would exist any more.
			DontDestroyOnLoad (gameObject);

			// Set only on the first copy, and nothing in this class ever clears it, so the
			// language check below runs once per process.
			gamegod_doubledOBJ = true;

			// Only the first copy sets start mode to 1; until then the field holds the int default
			// of 0.
			gamegod_startmode = 1;

			// The enum name is compared as text, so only the exact "Japanese" value gives 1; every
			// other language, including Unknown, gives 0.
			string lang = Application.systemLanguage.ToString ();
			if (lang == "Japanese") {
				gamegod_systemlanguage = 1;
			} else {
				gamegod_systemlanguage = 0;
			}




		} else {

			// A later scene that also contains this object gets a second copy here; destroying it
			// keeps a single holder of the shared state, and the static fields keep their values
			// because they never belong to an instance.
			Destroy (gameObject);

		}
	
	}

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
