/*
 * Fills the per-step data for a guided training battle and provides three in-battle recovery
 * routines that refill shells, repair damage and add battle time. training_info_initialize writes
 * one entry per step into parallel arrays: panel position, arrow position, arrow z angle and
 * explanation text. Index i is the same step in every array, so step screens can read them
 * together up to training_step_last. The other three methods change values on this ship's three
 * turret children, on the ship's own damage and HP fields, and on two GameMaster components under
 * the camera. None of them depends on another, so they can be called in any order.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ship_navigate : MonoBehaviour {

	/// <summary>
	/// Builds 25 training steps, indices 0 to 24, in fixed order. Japanese text is written first
	/// and overwritten with English when gamegod_systemlanguage is 0. The per-step arrays must hold
	/// at least 25 entries and training_data_status at least 30, or an assignment throws
	/// IndexOutOfRangeException.
	/// </summary>
	void training_info_initialize (){

		int    i ;
		// Marks all 30 status slots as -1 before any step is built. This covers more slots than
		// the 25 steps filled below, so slots 25 to 29 also start at -1.
		for ( i=0; i<30; i++ ){ training_data_status[i] = -1 ; }

		// Each block sets training_step_last to the index it fills. After the last block it holds
		// 24, the final valid step index, not the step count of 25.
		i = 0 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 0f, 0f, 0f ) ;
		// The arrow position (100, 10000, 100) with angle 100 appears on steps whose text points
		// at no single control: indices 0, 1, 7 and 24, and index 17 with a z of 0.
		training_arrow_position[i] = new Vector3 ( 100f, 10000f, 100f ) ;
		training_arrou_eulerangle_z[i] = 100f ;
		// The visible step number is i+1, so index 0 is shown as 1 and index 24 as 25. Every
		// language value other than 0 keeps this Japanese string.
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === はじめに\n\nただいまから訓練戦闘を始めます。この中で戦艦の操作の基本を訓練します。操艦、砲撃、監視等を順番に説明して行きますのでしっかりとマスターして下さい。" ;
		// Replaces the Japanese text wholesale. Any edit to a step's wording must be made in both
		// strings to keep the languages in step.
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": GENERAL\n\nNow Training Battle starts. In this training, the basic operation of the battleship will be explained.Please master them firmly.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 0f, 0f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 100f, 10000f, 100f ) ;
		training_arrou_eulerangle_z[i] = 100f ;
		// The 290 seconds and 90 shells appear only in this text. This method sets no timer or
		// shell count, so the real limits must be kept in line elsewhere.
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === はじめに(続)\n\nなお訓練時間は290秒、訓練中の砲弾は毎回90発となります。また何回でも訓練戦闘が可能です。訓練を繰り返してあなたの戦艦スキルを上げましょう。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": GENERAL 2\n\nTraining Time is 290 Seconds. You have 90 shells. And you can try this training as many as you want.Let's raise your battleship skill by repeating training.";}
		i += 1 ; training_step_last = i ;
		// From here each step places the panel and aims the arrow at a control. The panel's y
		// offset moves per step, and the arrow's z angle turns it toward the target, for example
		// -13 for the speed knob here and -33 for the steering knob next.
		training_panel_position[i] = new Vector3 ( 0f, -22f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 189f, 1f, 0f ) ;
		training_arrou_eulerangle_z[i] = -13f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " ===  機関加速減速\n\n最初は戦艦の加速減速です。このつまみを上下に動かすことで戦艦の機関の加速減速ができます。左側の赤いバーが現在の速度を示します。この操作は簡単です。少し動かしてみて下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": SPEED CONTROL\n\nThe first is the acceleration deceleration of the battleship. By moving this knob up and down, you can accelerate and decelerate the battleship's engine.The red bar on the left shows the current speed. This operation is easy. Please move a little.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 0f, -84f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 189f, 1f, 0f ) ;
		training_arrou_eulerangle_z[i] = -33f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 操舵\n\n続いて戦艦の操舵を行います。このつまみを左右に動かすことで戦艦の進行方向を変えることができます。上にある赤い針は現在の舵の位置を示しています。つまみの位置ではなく舵の位置に従って船の方向が決まりますので注意して下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": STEERING CONTROL\n\nNext You will do training of battleship steering. You can change the direction of battleship by moving this knob left or right.The red needle on the top shows the current rudder position. Please note that the direction of the ship will be determined according to the position of the rudder instead of the position of the knob.";}
		i += 1 ; training_step_last = i ;
		// The ship-direction indicator step uses a positive angle of 10. The surrounding steps
		// sweep the same arrow origin (189, 1) through -33, 10, 33 and 45 to reach different
		// controls on one side.
		training_panel_position[i] = new Vector3 ( 0f, 26f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 189f, 1f, 0f ) ;
		training_arrou_eulerangle_z[i] = 10f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 対敵艦船体方向表示\n\nこの表示器は敵船に対する戦艦の向きを示しています。画面の上側が敵艦がいる方向を示します。前後の主砲は船体の角度によって射撃可能かどうかが決まります。操船にあたっては常にそれを意識して行う必要があります。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": SHIP DIRECTION TOWARD ENEMY\n\nThis indicator shows the direction of the battleship against the enemy ship. The upper part of the screen shows the direction of the enemy ship.The front and rear main guns determine whether or not shooting is possible depending on the angle of the hull. In ship maneuvering you must constantly be aware of it.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 0f, 63f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 189f, 1f, 0f ) ;
		training_arrou_eulerangle_z[i] = 33f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 海域マップ表示\n\n戦闘海域のマップ表示です。まあほとんど使うことはないと思います。当面忘れて下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": SEA MAP VIEW\n\nThis is map display of battle area. Well I think that there is not much to use. Forget for the time being.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 0f, -45f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 189f, 1f, 0f ) ;
		training_arrou_eulerangle_z[i] = 45f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 戦闘時間\n\nついでに右側でひとつ残った機能として、戦闘時間表示があります。この数字がゼロとなると戦闘終了となります。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": BATTLE TIME\n\nThis is a battle time display. When this figure becomes zero, the battle is over.";}
		i += 1 ; training_step_last = i ;
		// Section break before the main-gun steps, so the arrow is parked and the panel is
		// centred.
		training_panel_position[i] = new Vector3 ( 0f, 0f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 100f, 10000f, 100f ) ;
		training_arrou_eulerangle_z[i] = 100f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 主砲砲撃制御\n\nさて、次からはいよいよ戦艦で最も重要な主砲砲撃の制御トレーニングです。しっかりとマスターして下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": MAIN GUN CONTROL\n\nWell, the next is finally the control training of the battleship's most important main gunfire.Please master firmly.";}
		i += 1 ; training_step_last = i ;
		// The main-gun steps switch the arrow origin to x of about -188 with angles near 160 to
		// 195, pointing toward the opposite side from the earlier steps at x 189.
		training_panel_position[i] = new Vector3 ( 35f, -135f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -188f, -25f, 0f ) ;
		training_arrou_eulerangle_z[i] = 195f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 主砲塔旋回制御\n\nまずは主砲塔を旋回させてみましょう。このつまみを左右に動かして主砲塔を旋回させてみて下さい。視線が主砲塔旋回に追従することがわかります。主砲の照準調整は次に説明する「主砲照準監視盤」と合わせて理解して下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": MAIN GUN TURRET TURN\n\nLet's first turn the main gun turret. Please move this knob to the left and right and turn the main gun turret. You can see that the line of sight follows the main gun turret turn.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 8f, 90f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -188f, 0f, 0f ) ;
		training_arrou_eulerangle_z[i] = 160f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 主砲照準制御盤\n\n主砲塔を旋回させると、この丸い大きな矢印が回転しているはずです。この矢印は主砲の現在の主砲照準位置に対しての敵艦の位置を示しています。基本はこの矢印が左側を示してれば主砲を左に旋回、逆なら右に旋回して矢印が上かまたは下向きになるように主砲を旋回させて下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": MAIN GUN SIGHTING CONTROL\n\nWhen turning the main turret, this round large arrow should rotate. This arrow shows the position of the enemy ship against the main gun sighting position of the main gun.Basically, if this arrow shows the left side, turn the main gun to the left, turn it to the right to turn the main gun so that the arrow is upwards or downwards.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( -2f, -58f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -188f, 0f, 0f ) ;
		training_arrou_eulerangle_z[i] = 190f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 主砲射程距離制御\n\n次に主砲の仰角を制御して射程照準を合わせます。このつまみを上下に動かして主砲仰角を制御して下さい。次に説明する射程距離表示を確認しながら敵艦への射程距離を合わせて下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": MAIN GUN RANGE CONTROL\n\nNext, adjust the elevation angle of the main gun to match the aiming range. Please move this knob up and down to control the main gun elevation angle.Please match the range to the enemy ship while confirming the range range described in next step.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 96f, -142f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -181f, 48f, 0f ) ;
		training_arrou_eulerangle_z[i] = 60f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 射程距離表示\n\nこの画面中央の射程距離表示器の左側に敵艦への距離、右側に現在の主砲仰角による照準距離が示されます。素早く敵艦距離に主砲照準距離を合わせられるように訓練して下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": MAIN GUN RANGE DISPLAY\n\nThe distance to the enemy ship is shown on the left side of the range range indicator in the center of this screen, and the aiming distance by the current main gun elevation angle is shown on the right side.Please train so that you can quickly match main ship sighting distance to enemy ship distance.";}
		i += 1 ; training_step_last = i ;
		// Indices 12 and 13 share the same panel, arrow position and angle. Moving from one to the
		// other changes only the text, because both explain the same sighting display.
		training_panel_position[i] = new Vector3 ( 28f, 90f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -188f, 0f, 0f ) ;
		training_arrou_eulerangle_z[i] = 160f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 主砲照準監視盤：詳細照準表示\n\n主砲塔を旋回して敵艦の方向と一致して、更に主砲仰角を調整して砲撃距離照準が敵艦距離に一致すると、この主砲標準監視盤は詳細標準表示となります。旋回制御と仰角制御を素早く行って「詳細照準表示」をさせて下さい。これは主砲砲撃の重要な第一ステップです。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": SIGHTING: DETAILED DISPLAY\n\nWhen turning the turret to coincide with the direction of the enemy ship, and adjust the shooting distance aiming coincides with the enemy ship distance, this <SIGHTING CONTROL> will be <DETALIED DISPLAY>.Please do control quickly to make <DETAILED AIM DISPLAY>. This is an important first step of <MAIN GUN FIRE>.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 28f, 90f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -188f, 0f, 0f ) ;
		training_arrou_eulerangle_z[i] = 160f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 主砲照準監視盤：詳細照準表示<2>\nこの「詳細照準表示」による主砲照準こそがこのアプリで最も重要な操作となります。主砲砲弾が敵艦に到着するまでにどの方向にどれだけ敵が移動するかを予測して照準して下さい。下記の図を参考にして敵戦艦の進行方向を照準します。距離によって砲弾到着時間が変化することを良く考慮して狙いを定めて下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": SIGHTING: DETAILED DISP<2>\nThe main gun sight by this <DETAILED DISPLAY> is the most important operation in this application. Predict and aim the enemy in which direction the enemy moves in the main gun shell arriving at the enemy ship.Refer to the figure below and aim the enemy battleship's direction of travel. Please take into consideration that the arrival time of the shell depends on the distance and aim.";}
		i += 1 ; training_step_last = i ;
		// Indices 14 and 15 share arrow position and angle and differ only in panel x, -10 versus
		// 71.
		training_panel_position[i] = new Vector3 ( -10f, 3f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -185f, -9f, 0f ) ;
		training_arrou_eulerangle_z[i] = 175f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 主砲射撃指令ボタン\n\n照準が終わりいよいよ主砲砲撃です。砲撃可能な各主砲から同時に砲撃します。砲撃後に砲弾装填のために一定時間発射不可となりますので注意願います。なお、各砲塔一斉射撃（９主砲一斉射撃）は後で説明する一斉射撃制御で設定されます。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": MAIN GUN FIRE CONTROL\nThe sighting is over and the main gun shot is at last. We fire at the same time from each cannon capable main gun. Please beware that it will be impossible to launch for a certain period of time for ammunition loading after bombardment.In addition, each turret simultaneous shooting (9 main gun shooting) is set by simultaneous shooting control which will be described in next step.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 71f, 3f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -185f, -9f, 0f ) ;
		training_arrou_eulerangle_z[i] = 175f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 主砲一斉射撃制御\n\n巨大戦艦の９門の主砲の一斉射撃が可能です（実際には難しかったようですが）。または各砲塔１門の３門同時射撃となります。主砲砲弾数が限られてる場合には一斉射撃は避けるのが良いかと思います。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": MAIN GUN SALVO CONTROL\n\nIt is possible to shoot simultaneous(SALVO) fire of the main guns of the giant battleship. Or you can fire three buns at each turret 1 gun at the same time.If the number of gun shells is limited, I think that it is better to avoid simultaneous (SALVO) fire.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 73f, -22f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -185f, -9f, 0f ) ;
		training_arrou_eulerangle_z[i] = 195f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 各砲塔状態表示\n\n３つある各主砲砲塔の状態を表示しています。示されている数字は各砲塔の所有砲弾数です。数字の左側の小さな赤いランプ表示は敵艦に対して砲撃可能な角度にあることを示します。敵攻撃によって砲塔に被害が生じると数字の変わりにFAIL表示が出ます。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": MAIN GUN TURRET STATUS\n\nThe status of each of the three main gun turrets is shown. The number shown is the number of shells each turret holds. The small red lamp on the left of the number shows that the turret is at an angle from which it can fire at the enemy ship. When a turret is damaged by an enemy attack, FAIL is shown instead of the number.";}
		i += 1 ; training_step_last = i ;
		// Index 17 closes the main-gun section, and its panel sits low at y -147.
		training_panel_position[i] = new Vector3 ( 0f, -147f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 100f, 10000f, 0f ) ;
		training_arrou_eulerangle_z[i] = 100f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === その他の機能\n\n主砲砲撃に関する説明が終了しました。続いてその他の機能の説明をします。\n\nまたはこの状態で少し主砲砲撃特訓をしても良いでしょう。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": OTHER FUNCTIONS\n\nExplanation about main gunfire has ended. Next, I will explain other functions.\n\nOr you can do a special skill training in this state a bit.";}
		i += 1 ; training_step_last = i ;
		// The remaining-function steps use arrow origins at x ±160 to 180 with angles from -40 to
		// 200.
		training_panel_position[i] = new Vector3 ( -115f, -37f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 180f, -30f, 0f ) ;
		training_arrou_eulerangle_z[i] = -40f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 戦艦周囲監視機能\n\nこのスティックを操作することで戦艦の周囲をすばやく視認確認することが可能です。ゲーム開始時にいち早く敵艦の位置を確認するためには必須の機能となります。操作はスティック上方で前方のズーム、左右で周囲海域、下方で戦艦監視となります。使ってみて慣れるしかありません。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": SIGHT CONTROL ARROUND\nBy manipulating this stick, it is possible to quickly confirm the surroundings of the battleship. It is an indispensable function to quickly confirm the position of the enemy ship at the start of the game.The operation is the front zoom at the top of the stick, the surrounding sea area on the right and left, and the battleship monitor at the bottom. It only has to get used to using it.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( -81f, 12f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 180f, 30f, 0f ) ;
		training_arrou_eulerangle_z[i] = 40f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 自戦艦視認ボタン\n\n自分の戦艦の映像を表示します。ボタンを押す毎にいろいろな視点からの映像に切り替わります。本ボタンを活用することで迫力ある戦闘映像を確認願います。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": WATCH YOUR BATTLESHIP\n\nYou can see your battleship. Every time you press the button, it switches to views from various perspectives.Please witness the spectaclous battle scene by utilizing this button.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 107f, 42f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -160f, 30f, 0f ) ;
		training_arrou_eulerangle_z[i] = 150f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 敵戦艦視認ボタン\n\n敵戦艦の映像を表示します。ボタンを押す毎にいろいろな視点からの映像に切り替わります。本ボタンを活用することで迫力ある戦闘映像を確認願います。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": WATCH ENEMY BATTLESHIP\n\nYou can see enemy battleship. Every time you press the button, it switches to views from various perspectives.Please witness the spectaclous battle scene by utilizing this button.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 107f, 4f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -180f, 30f, 0f ) ;
		training_arrou_eulerangle_z[i] = 110f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 敵戦艦状態表示\n\n敵戦艦の情報が表示されます。上部のバー表示には敵戦艦のHPが表示されます。その下の文字情報には敵戦艦の被害状況が示されます。敵戦艦の被害状況を良く理解して優位な戦いを展開して下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": ENEMY STATUS DISPLAY\n\nStatus of the enemy battleship is displayed. The upper bar display shows the HP of the enemy battleship. The character information below it shows the damage situation of the enemy battleship.Please understand the damage situation of the enemy battleship well and develop a dominant battle.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( -140f, -19f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 180f, 30f, 0f ) ;
		training_arrou_eulerangle_z[i] = 60f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 自戦艦状態表示\n\n自戦艦の情報が表示されます。上部のバー表示には自戦艦のHPが表示されます。その下の文字情報には自戦艦の被害状況が示されます。舵の被弾、スクリュー被弾、主砲砲塔故障の状況を正しく理解して的確に敵との戦闘を遂行して下さい。自戦艦の被害状況を良く理解して優位な戦いを展開して下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": YOUR SHIP STATUS DISPLAY\n\nStatus of your battleship is displayed. The upper bar display shows the HP of your battleship. The character information below it shows the damage situation of your battleship.Please understand the damage situation of your battleship well and develop a dominant battle.";}
		i += 1 ; training_step_last = i ;
		training_panel_position[i] = new Vector3 ( 71f, -41f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( -180f, -30f, 0f ) ;
		training_arrou_eulerangle_z[i] = 200f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === 敵砲弾監視設定\n\n敵戦艦が主砲を撃ってきた際にその砲弾が自戦艦に近づいた際にその砲弾を視線トレース追尾するかどうかを指定します。チェック有で敵砲弾トレースを行います。不要であればチェックを外して下さい。なお、デフォルト設定はオンとなっています。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": ENEMY FLYING SHELL MONITOR\n\nSet whether or not to track flying enemy shells with gaze trace when the enemy battleship shoots the main gun.Flying enemy shells tracing will be done with checking. Please uncheck if unnecessary. The default setting is on.";}
		i += 1 ; training_step_last = i ;
		// The last step, index 24, moves the panel to y 266 and parks the arrow. Its text says
		// free practice continues, so no step follows it.
		training_panel_position[i] = new Vector3 ( 0f, 266f, 0f ) ;
		training_arrow_position[i] = new Vector3 ( 100f, 10000f, 100f ) ;
		training_arrou_eulerangle_z[i] = 100f ;
		training_explanation_string[i] = "=== 訓練戦闘：説明" + (i+1).ToString() + " === その他の機能\n\nこれは訓練活動用のダミー表示です。気がすむまで訓練を続けてください。\n\n\n\nここで自己トレーニングで技能向上して下さい。" ;
		if ( game_manager.gamegod_systemlanguage == 0 ){ training_explanation_string[i] = "#TRAINING" + (i+1).ToString() + ": DUMMY DISPLAY\n\nThis is a dummy indication for training activity.Please continue training until you feel bad.\n\n\n\nTHIS IS YOUR SELF TRAINING TIME.";}

		// Only language 1 relabels the next and back buttons. Any other language value leaves
		// whatever text the buttons already carry.
		if ( game_manager.gamegod_systemlanguage == 1 ){ 
			// GameObject.Find returns only active objects and gives null when none matches. If
			// either button is inactive or renamed, this chain throws NullReferenceException and
			// the method stops before returning.
			GameObject.Find("button_training_next").transform.Find ("Text").GetComponent <Text>().text = "次ステップ";
			GameObject.Find("button_training_back").transform.Find ("Text").GetComponent <Text>().text = "前ステップ";
		}

	}


	/// <summary>
	/// Adds one random amount of shells to each of the three turrets.
	/// </summary>
	void service_ads_battle_recover_shell (){

		// The int overload of Random.Range excludes its maximum, so i is 6, 7, 8 or 9. With i = 7
		// each turret gains 7 and the ship 21 in total.
		int  i = Random.Range ( 6, 10 ) ;
		// Both front turrets, f1 and f2, take the amount in front_houtou_houdan_num, while r1
		// takes it in rear_houtou_houdan_num. Each child must exist under this transform or Find
		// returns null and the access throws.
		transform.Find ("main houtou f1").GetComponent <houtou_control>().front_houtou_houdan_num += i ;
		transform.Find ("main houtou f2").GetComponent <houtou_control>().front_houtou_houdan_num += i ;
		transform.Find ("main houtou r1").GetComponent <houtou_control>().rear_houtou_houdan_num += i ;
		// Logs only the per-turret amount, not the total added.
		Debug.Log ( "  *** houdan supplied *** " + i.ToString () );
	}

	/// <summary>
	/// Clears damage effects and restores part of the hull HP.
	/// </summary>
	void service_ads_battle_recover_damage (){
		// Sets propulsion and steering factors back to 1 whatever they were before, rather than
		// adding to them.
		ship_screw_factor = 1f ; 	ship_steering_factor = 1f ;
		// Each turret has two fail fields: a gun-specific one (gun1 on f1, gun2 on f2, gun3 on r1)
		// and thisgun_fail. Both are zeroed for each turret.
		transform.Find ("main houtou f1").GetComponent <houtou_control>().gun1_fail = 0 ;
		transform.Find ("main houtou f1").GetComponent <houtou_control>().thisgun_fail = 0 ;
		transform.Find ("main houtou f2").GetComponent <houtou_control>().gun2_fail = 0 ;
		transform.Find ("main houtou f2").GetComponent <houtou_control>().thisgun_fail = 0 ;
		transform.Find ("main houtou r1").GetComponent <houtou_control>().gun3_fail = 0 ;
		transform.Find ("main houtou r1").GetComponent <houtou_control>().thisgun_fail = 0 ;

		// Also resets this class's own per-gun status copies, so they agree with the cleared
		// turret fields.
		gun1_status = 0 ; gun2_status = 0 ; gun3_status = 0 ;

		// Random.value lies in [0, 1], so about 30 percent of calls add 40 HP and the rest add 20.
		// Either way HP is capped at 100. For example, 75 becomes 100 after +40 and 95 after +20,
		// and 90 becomes 100 in both cases.
		if ( Random.value < 0.3f ){
			ship_HP += 40f ; if ( ship_HP > 100f ){ ship_HP = 100f ; }
		}else{
			ship_HP += 20f ; if ( ship_HP > 100f ){ ship_HP = 100f ; }
		}		
	}

	/// <summary>
	/// Adds 200 to game_total_time_copy on two separate GameMaster components. Both objects must
	/// exist as children of an active Main Camera or the call throws.
	/// </summary>
	void service_ads_battle_recover_battletime (){
		// Both GameMaster and GameMaster2 get the same +200, so their copies stay equal if they
		// were equal before.
		GameObject.Find("Main Camera").transform.Find ("GameMaster").
			GetComponent <GameMaster>().game_total_time_copy += 200 ;
		GameObject.Find("Main Camera").transform.Find ("GameMaster2").
		GetComponent <GameMaster>().game_total_time_copy += 200 ;
	}

}
