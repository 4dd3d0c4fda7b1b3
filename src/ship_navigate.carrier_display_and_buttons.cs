/*
 * Drives the heads-up display and button handling for the ship, shown here for six carriers.
 * carrier_hp_slider_disp reads each carrier_control's HP, clamps it to 0..100, and writes it to a
 * slider, a running total and a sky-watch text line. carriers_display_in_raders projects each
 * carrier onto a radar panel relative to g_fire_target and this ship, then shows, rotates, tints
 * or hides its icon. The radar tint and hide test read the clamped carrier_hp_copyN fields that
 * the slider method stores, so running the slider method first keeps the radar current. The public
 * On/Off handlers only set flag fields or game_manager values, or load a scene; they apply no
 * movement or firing themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ship_navigate : MonoBehaviour {
    /// <summary>
    /// Handles all six carriers in the same way: read the HP, clamp it, set the slider to hp/100
    /// and add it to the sum. For example, an HP of 130 becomes 100 and a slider value of 1.0, an
    /// HP of -10 becomes 0 and 0.0, and an HP of 45 gives 0.45.
    /// </summary>
    void carrier_hp_slider_disp()			//航空母艦のスライダーの表示処理
    { float carrier_hp_sum = 0;
        // The clamped copy is kept in a field rather than a local because
        // carriers_display_in_raders reuses it for icon colour and visibility.
        carrier_hp_copy0 = g_carrier_0.GetComponent<carrier_control>().carrier_HP;
		if(carrier_hp_copy0 < 0){
			carrier_hp_copy0 = 0 ;
		}
		if(carrier_hp_copy0 >100){
			carrier_hp_copy0 = 100 ;
		}
			ui_slider_carrier_0.value = carrier_hp_copy0 /100;
        carrier_hp_sum = carrier_hp_sum + carrier_hp_copy0;

        carrier_hp_copy1 = g_carrier_1.GetComponent<carrier_control>().carrier_HP;
        if (carrier_hp_copy1 < 0)
        {
            carrier_hp_copy1 = 0;
        }
        if (carrier_hp_copy1 > 100)
        {
            carrier_hp_copy1 = 100;
        }
        ui_slider_carrier_1.value = carrier_hp_copy1 / 100;
        carrier_hp_sum = carrier_hp_sum + carrier_hp_copy1;

        carrier_hp_copy2 = g_carrier_2.GetComponent<carrier_control>().carrier_HP;
        if (carrier_hp_copy2 < 0)
        {
            carrier_hp_copy2 = 0;
        }
        if (carrier_hp_copy2 > 100)
        {
            carrier_hp_copy2 = 100;
        }
        ui_slider_carrier_2.value = carrier_hp_copy2 / 100;
        carrier_hp_sum = carrier_hp_sum + carrier_hp_copy2;

        carrier_hp_copy3 = g_carrier_3.GetComponent<carrier_control>().carrier_HP;
        if (carrier_hp_copy3 < 0)
        {
            carrier_hp_copy3 = 0;
        }
        if (carrier_hp_copy3 > 100)
        {
            carrier_hp_copy3 = 100;
        }
        ui_slider_carrier_3.value = carrier_hp_copy3 / 100;
        carrier_hp_sum = carrier_hp_sum + carrier_hp_copy3;

        carrier_hp_copy4 = g_carrier_4.GetComponent<carrier_control>().carrier_HP;
        if (carrier_hp_copy4 < 0)
        {
            carrier_hp_copy4 = 0;
        }
        if (carrier_hp_copy4 > 100)
        {
            carrier_hp_copy4 = 100;
        }
        ui_slider_carrier_4.value = carrier_hp_copy4 / 100;
        carrier_hp_sum = carrier_hp_sum + carrier_hp_copy4;

        carrier_hp_copy5 = g_carrier_5.GetComponent<carrier_control>().carrier_HP;
        if (carrier_hp_copy5 < 0)
        {
            carrier_hp_copy5 = 0;
        }
        if (carrier_hp_copy5 > 100)
        {
            carrier_hp_copy5 = 100;
        }
        ui_slider_carrier_5.value = carrier_hp_copy5 / 100;
        carrier_hp_sum = carrier_hp_sum + carrier_hp_copy5;

        // Each term is clamped, so the total stays within 0..600; a carrier with negative HP adds
        // 0 rather than lowering the total.
        carrier_hp_sum_final = carrier_hp_sum;

 

        // The attacking count is flying minus attacked. For example, 10 flying with 3 attacked
        // shows "Attacking = 7". Nothing here clamps the result, so it goes negative if the
        // attacked number is larger.
        ui_text_watch_sky.text = "Watch SKY\n Enemy Plane: Flying = " + game_manager.gamegod_bonus_plane_number + " Attacking = " + (game_manager.gamegod_bonus_plane_number - game_manager.gamegod_bonus_plane_attacked_number); 
    }
	/// <summary>
	/// Places up to six carrier icons on a radar panel centred at UI local (-326, 143). Each
	/// carrier's offset from g_fire_target is rotated into a frame aligned with the line from this
	/// ship to that carrier, then scaled by 0.2. The results go into carrier_in_display_pos and
	/// carrier_in_display_angle, indexed 0..5, before the loop reads them.
	/// </summary>
	void carriers_display_in_raders(){
        // This reset runs on every call, so each of the six guarded blocks below executes each
        // time.
        carriers_display_scan_id = 0 ;										//空母0のディスプレイ表示
        if (carriers_display_scan_id == 0)
        {
            // The distance from the fire target to the carrier is the radius of the offset. If the
            // carrier sits on the target, the radius is 0 and the icon lands at the centre
            // whatever the angles are.
            target_error_range2 = Vector3.Distance(g_carrier_0.transform.position, g_fire_target.transform.position);
            target_error_quaternion2 = Quaternion.LookRotation(g_carrier_0.transform.position - g_fire_target.transform.position);
            target_line_quaternion2 = Quaternion.LookRotation(g_carrier_0.transform.position - this.transform.position);
            enemy_ship_angle2 = g_carrier_0.transform.rotation.eulerAngles.y;
            sprite_yamato_angle = target_line_quaternion2.eulerAngles.y;
            target_to_enemy_angle = target_error_quaternion2.eulerAngles.y;
            // The difference between the two yaws is the bearing of the carrier from the target,
            // measured against the ship-to-carrier line. It is converted from degrees with
            // 3.1415/180, so x = r·sin(d) and z = r·cos(d). For example, r = 100 and d = 90 gives
            // x = 100 and z ≈ 0.
            error_x2 = target_error_range2 * Mathf.Sin((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
            error_z2 = target_error_range2 * Mathf.Cos((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
            // The icon position scales world units by 0.2 and offsets them to the radar centre.
            // For example, x = 100 and z = 0 gives (-306, 143), and x = 0 and z = 100 gives (-326,
            // 163).
            carrier_in_display_pos[0] = new Vector3(error_x2 * 0.2f - 326f, error_z2 * 0.2f + 143f, 0f);
            // The icon's z rotation is the ship-to-carrier yaw minus the carrier's own heading, so
            // the icon turns as the carrier or the viewing line turns.
            carrier_in_display_angle[0] = -enemy_ship_angle2 + sprite_yamato_angle  ;
        }
        if (carriers_display_scan_id == 0)
        {
            target_error_range2 = Vector3.Distance(g_carrier_1.transform.position, g_fire_target.transform.position);
            target_error_quaternion2 = Quaternion.LookRotation(g_carrier_1.transform.position - g_fire_target.transform.position);
            target_line_quaternion2 = Quaternion.LookRotation(g_carrier_1.transform.position - this.transform.position);
            enemy_ship_angle2 = g_carrier_1.transform.rotation.eulerAngles.y;
            sprite_yamato_angle = target_line_quaternion2.eulerAngles.y;
            target_to_enemy_angle = target_error_quaternion2.eulerAngles.y;
            error_x2 = target_error_range2 * Mathf.Sin((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
            error_z2 = target_error_range2 * Mathf.Cos((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
                carrier_in_display_pos[1] = new Vector3(error_x2 *0.2f - 326f,error_z2*0.2f +143f,0f);
               carrier_in_display_angle[1] = -enemy_ship_angle2 + sprite_yamato_angle  ;
        }
        if (carriers_display_scan_id == 0)
        {
            target_error_range2 = Vector3.Distance(g_carrier_2.transform.position, g_fire_target.transform.position);
            target_error_quaternion2 = Quaternion.LookRotation(g_carrier_2.transform.position - g_fire_target.transform.position);
            target_line_quaternion2 = Quaternion.LookRotation(g_carrier_2.transform.position - this.transform.position);
            enemy_ship_angle2 = g_carrier_2.transform.rotation.eulerAngles.y;
            sprite_yamato_angle = target_line_quaternion2.eulerAngles.y;
            target_to_enemy_angle = target_error_quaternion2.eulerAngles.y;
            error_x2 = target_error_range2 * Mathf.Sin((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
            error_z2 = target_error_range2 * Mathf.Cos((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
                carrier_in_display_pos[2] = new Vector3(error_x2 *0.2f - 326f,error_z2*0.2f +143f, 0f);
                carrier_in_display_angle[2] =  -enemy_ship_angle2 + sprite_yamato_angle  ;
        }
        if (carriers_display_scan_id == 0)
        {
            target_error_range2 = Vector3.Distance(g_carrier_3.transform.position, g_fire_target.transform.position);
            target_error_quaternion2 = Quaternion.LookRotation(g_carrier_3.transform.position - g_fire_target.transform.position);
            target_line_quaternion2 = Quaternion.LookRotation(g_carrier_3.transform.position - this.transform.position);
            enemy_ship_angle2 = g_carrier_3.transform.rotation.eulerAngles.y;
            sprite_yamato_angle = target_line_quaternion2.eulerAngles.y;
            target_to_enemy_angle = target_error_quaternion2.eulerAngles.y;
            error_x2 = target_error_range2 * Mathf.Sin((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
            error_z2 = target_error_range2 * Mathf.Cos((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
                carrier_in_display_pos[3] = new Vector3(error_x2 *0.2f - 326f,error_z2*0.2f +143f,0f);
                carrier_in_display_angle[3] =  -enemy_ship_angle2 + sprite_yamato_angle  ;
        }
        if (carriers_display_scan_id == 0)
        {
            target_error_range2 = Vector3.Distance(g_carrier_4.transform.position, g_fire_target.transform.position);
            target_error_quaternion2 = Quaternion.LookRotation(g_carrier_4.transform.position - g_fire_target.transform.position);
            target_line_quaternion2 = Quaternion.LookRotation(g_carrier_4.transform.position - this.transform.position);
            enemy_ship_angle2 = g_carrier_4.transform.rotation.eulerAngles.y;
            sprite_yamato_angle = target_line_quaternion2.eulerAngles.y;
            target_to_enemy_angle = target_error_quaternion2.eulerAngles.y;
            error_x2 = target_error_range2 * Mathf.Sin((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
            error_z2 = target_error_range2 * Mathf.Cos((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
                carrier_in_display_pos[4] = new Vector3(error_x2 *0.2f - 326f,error_z2*0.2f +143f,0f);
                carrier_in_display_angle[4] =  -enemy_ship_angle2 + sprite_yamato_angle  ;
        }
        if (carriers_display_scan_id == 0)
        {
            target_error_range2 = Vector3.Distance(g_carrier_5.transform.position, g_fire_target.transform.position);
            target_error_quaternion2 = Quaternion.LookRotation(g_carrier_5.transform.position - g_fire_target.transform.position);
            target_line_quaternion2 = Quaternion.LookRotation(g_carrier_5.transform.position - this.transform.position);
            enemy_ship_angle2 = g_carrier_5.transform.rotation.eulerAngles.y;
            sprite_yamato_angle = target_line_quaternion2.eulerAngles.y;
            target_to_enemy_angle = target_error_quaternion2.eulerAngles.y;
            error_x2 = target_error_range2 * Mathf.Sin((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
            error_z2 = target_error_range2 * Mathf.Cos((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180f);
                carrier_in_display_pos[5] = new Vector3(error_x2 *0.2f - 326f,error_z2*0.2f +143f,0f);
                carrier_in_display_angle[5] =  -enemy_ship_angle2 + sprite_yamato_angle  ;
        }
            // An icon is shown only when its panel position is less than 70 units from the centre.
            // This equals a world distance under 350 from the fire target (70 / 0.2). For example,
            // 300 world units gives 60 and shows the icon, while 400 gives 80 and hides it.
            for (int i = 0; i < 6; i++)
            {
                float insert_error_range = Vector3.Distance(carrier_in_display_pos[i], new Vector3(-326f, 143f, 0f));
                if (insert_error_range < 70f)
                {
                    if (i == 0)
                    {
                        ui_image_carrier_0.enabled = true;
                        ui_image_carrier_0.rectTransform.localPosition = carrier_in_display_pos[i];
                        ui_image_carrier_0.rectTransform.localRotation = Quaternion.Euler(0, 0, carrier_in_display_angle[i]);
                        // The divisor is 533 - 390 = 143. Red is 0.7 + (100 - hp)/143 and green
                        // and blue are both hp/143. At hp 100 this gives (0.7, 0.699, 0.699); at
                        // hp 50, (1.05, 0.35, 0.35); at hp 0, (1.399, 0, 0). Lower HP therefore
                        // shifts the tint toward red.
                        ui_image_carrier_0.color = new Color(0.7f + ((100f - carrier_hp_copy0) / (533f - 390f)), carrier_hp_copy0 / (533f - 390f), carrier_hp_copy0 / (533f - 390f));
                        // The copy was clamped at 0, so this matches a carrier whose HP reached
                        // zero or below. It overrides the enable above, which hides the icon even
                        // inside radar range.
                        if (carrier_hp_copy0 <= 0)
                        {
                            ui_image_carrier_0.enabled = false;
                        }
                    }
                    if (i == 1)
                    {
                        ui_image_carrier_1.enabled = true;
                        ui_image_carrier_1.rectTransform.localPosition = carrier_in_display_pos[i];
                        ui_image_carrier_1.rectTransform.localRotation = Quaternion.Euler(0, 0, carrier_in_display_angle[i]);
                        ui_image_carrier_1.color = new Color(0.7f + ((100f - carrier_hp_copy1) / (533f - 390f)), carrier_hp_copy1 / (533f - 390f), carrier_hp_copy1 / (533f - 390f));
                        if (carrier_hp_copy1 <= 0)
                        {
                            ui_image_carrier_1.enabled = false;
                        }
                    }
                    if (i == 2)
                    {
                        ui_image_carrier_2.enabled = true;
                        ui_image_carrier_2.rectTransform.localPosition = carrier_in_display_pos[i];
                        ui_image_carrier_2.rectTransform.localRotation = Quaternion.Euler(0, 0, carrier_in_display_angle[i]);
                        ui_image_carrier_2.color = new Color(0.7f + ((100f - carrier_hp_copy2) / (533f - 390f)), carrier_hp_copy2 / (533f - 390f), carrier_hp_copy2 / (533f - 390f));
                        if (carrier_hp_copy2 <= 0)
                        {
                            ui_image_carrier_2.enabled = false;
                        }
                    }
                    if (i == 3)
                    {
                        ui_image_carrier_3.enabled = true;
                        ui_image_carrier_3.rectTransform.localPosition = carrier_in_display_pos[i];
                        ui_image_carrier_3.rectTransform.localRotation = Quaternion.Euler(0, 0, carrier_in_display_angle[i]);
                        ui_image_carrier_3.color = new Color(0.7f + ((100f - carrier_hp_copy3) / (533f - 390f)), carrier_hp_copy3 / (533f - 390f), carrier_hp_copy3 / (533f - 390f));
                        if (carrier_hp_copy3 <= 0)
                        {
                            ui_image_carrier_3.enabled = false;
                        }
                    }
                    if (i == 4)
                    {
                        ui_image_carrier_4.enabled = true;
                        ui_image_carrier_4.rectTransform.localPosition = carrier_in_display_pos[i];
                        ui_image_carrier_4.rectTransform.localRotation = Quaternion.Euler(0, 0, carrier_in_display_angle[i]);
                        ui_image_carrier_4.color = new Color(0.7f + ((100f - carrier_hp_copy4) / (533f - 390f)), carrier_hp_copy4 / (533f - 390f), carrier_hp_copy4 / (533f - 390f));
                        if (carrier_hp_copy4 <= 0)
                        {
                            ui_image_carrier_4.enabled = false;
                        }
                    }
                    if (i == 5)
                    {
                        ui_image_carrier_5.enabled = true;
                        ui_image_carrier_5.rectTransform.localPosition = carrier_in_display_pos[i];
                        ui_image_carrier_5.rectTransform.localRotation = Quaternion.Euler(0, 0, carrier_in_display_angle[i]);
                        ui_image_carrier_5.color = new Color(0.7f + ((100f - carrier_hp_copy5) / (533f - 390f)), carrier_hp_copy5 / (533f - 390f), carrier_hp_copy5 / (533f - 390f));
                        if (carrier_hp_copy5 <= 0)
                        {
                            ui_image_carrier_5.enabled = false;
                        }
                    }
                }
                else
                {
                    // Any carrier outside the 70-unit radius is hidden whatever its HP, so an icon
                    // never stays on from an earlier call.
                    if (i == 0)
                    {
                        ui_image_carrier_0.enabled = false;
                    }
                    if (i == 1)
                    {
                        ui_image_carrier_1.enabled = false;
                    }
                    if (i == 2)
                    {
                        ui_image_carrier_2.enabled = false;
                    }
                    if (i == 3)
                    {
                        ui_image_carrier_3.enabled = false;
                    }
                    if (i == 4)
                    {
                        ui_image_carrier_4.enabled = false;
                    }
                    if (i == 5)
                    {
                        ui_image_carrier_5.enabled = false;
                    }
                }
            }





        // This wraps the id back to 0 after 5, but the reset at the top of the method sets it to 0
        // before any block reads it.
        carriers_display_scan_id ++ ;
        if(carriers_display_scan_id>5){
            carriers_display_scan_id = 0;
        }
        }
    /// <summary>
    /// Switches directly to the named end scene through Application.LoadLevel; no flags or
    /// game_manager values are written first.
    /// </summary>
    public void OnGotoGameEndScene()
    {
         Application.LoadLevel("end v0 r0");
     }
	  /// <summary>
	  /// Raises the fire flag only while the reload time is below zero. A press at zero or above is
	  /// ignored, and nothing here resets the flag.
	  /// </summary>
	  public void OnFireButton()
    {
        if (myship_fire_canon_reloadtime  < 0)	
             {
               myship_fire_trigger = 1 ;
			}
     }
    /// <summary>
    /// Each On/Off pair sets its direction flag to 1 or 0. The flags are independent, so more than
    /// one can be 1 at the same time.
    /// </summary>
    public void OnRightButton()
    {
        right_canon = 1;
    }
 	 public void OffRightButton()
    {
        right_canon = 0;
    }
    public void OnLeftButton()
    {
        left_canon = 1;
    }
    	 public void OffLeftButton()
    {
        left_canon = 0;
    }
    public void OnUpButton()
    {
        up_canon = 1;
    }
    	 public void OffUpButton()
    {
        up_canon = 0;
    }
    public void OnDownButton()
    {
        down_canon = 1;
    }
    public void OffDownButton()
    {
        down_canon = 0;
    }
    /// <summary>
    /// Clears all four direction flags at once, whatever state the individual On/Off handlers left
    /// them in.
    /// </summary>
    public void OnstopButton()
    {
        down_canon = 0;
        up_canon = 0;
        left_canon = 0;
        right_canon = 0;
    }

    /// <summary>
    /// Each target-change handler raises the same trigger and differs only in the direction code: 3
    /// here, 4 for stop, 1 for right and 2 for left.
    /// </summary>
    public void OnMoveTargetChange()
    {
        target_change_trigger = 1;
        target_change_trigger_direction = 3;
    }
    public void OnMoveStopTargetChange()
    {
        target_change_trigger = 1;
        target_change_trigger_direction = 4;
    }
    public void OnMoveRightTargetChange()
    {
        target_change_trigger = 1;
        target_change_trigger_direction = 1;
    }
    public void OnMoveLeftTargetChange()
    {
        target_change_trigger = 1;
        target_change_trigger_direction = 2;
    }
    /// <summary>
    /// Like the next two handlers, this only sets a flag to 1; nothing in these handlers sets it
    /// back to 0.
    /// </summary>
    public void OnGotoGameend()
    {
        gameend_request = 1;
    }
    public void OnGameTimeOver()
    {
        gametime_over = 1;
    }
     public void OnCollisionReceive()
    {
        collision_receive = 1;
    }

    /// <summary>
    /// Acts only when myship_identify is 1. Status 1 switches to 0, and any other value switches to
    /// 1. The indicator image and the button sprite change in step, so the button shows the mode
    /// now active.
    /// </summary>
    public void OnAllFireGun()
    {
        if (myship_identify == 1)
        {
            if (all_gun_fire_status == 1)
            {
                all_gun_fire_status = 0;
                ui_sprite_all_gun_fire.enabled = false;
                ui_button_all_gun_fire.GetComponent<UnityEngine.UI.Image>().sprite = ui_sprite_1x3_fire.sprite;
            }
            else
            {
                all_gun_fire_status = 1;
                ui_sprite_all_gun_fire.enabled = true;
                ui_button_all_gun_fire.GetComponent<UnityEngine.UI.Image>().sprite = ui_sprite_salvo_all_fire.sprite;
            }
        }
    }

    /// <summary>
    /// Acts only when myship_identify is 1. A value of 0 becomes 1 and shows the unchecked box; any
    /// other value becomes 0 and shows the checked box. The shared game_manager flag, not a local
    /// field, holds the setting.
    /// </summary>
    public void OnChangeEnemyHoudanWatch()
    {
        if (myship_identify == 1)
        {
            if (game_manager.gamegod_chakudan_view_disable == 0)
            {
                game_manager.gamegod_chakudan_view_disable = 1;
                ui_button_enemy_houdan_watch.GetComponent<UnityEngine.UI.Image>().sprite = ui_image_check_box_off.sprite;
            }
            else
            {
                game_manager.gamegod_chakudan_view_disable = 0;
                ui_button_enemy_houdan_watch.GetComponent<UnityEngine.UI.Image>().sprite = ui_image_check_box_on.sprite;
            }
        }
    }
    /// <summary>
    /// Start mode 20 is set and privilege 3 is cleared before the start scene is loaded, so the
    /// load happens with these values already written.
    /// </summary>
    public void OnGotoMainMenu_from_Bonus_panel()		//メインメニューに戻る
       {
        game_manager.gamegod_startmode = 20 ;
		game_manager.gamegod_ads_privilege3 = 0; // チップの機能、特権リセット
        Application.LoadLevel("start v0 r0");
    
    }
    /// <summary>
    /// Acts only when myship_identify is 1. Bonus stages below 9 set the enemy battleship's HP to
    /// -10; stage 9 and above set all six carriers to -10. The carrier slider and radar code clamp
    /// -10 to 0, so those carriers show empty bars and hidden icons.
    /// </summary>
    public void OnMagicWIN()
    {
        if (myship_identify == 1)
        {
            if (game_manager.gamegod_bonus_stage < 9)
            {
                g_enemy_battleship.GetComponent<ship_navigate>().ship_HP = -10f;
            }
            else
            {
            Debug.Log("*** Magic Win all carrier hp becomes zero ***");
            g_carrier_0.GetComponent<carrier_control>().carrier_HP = -10f ;
            g_carrier_1.GetComponent<carrier_control>().carrier_HP = -10f;
            g_carrier_2.GetComponent<carrier_control>().carrier_HP = -10f;
            g_carrier_3.GetComponent<carrier_control>().carrier_HP = -10f;
            g_carrier_4.GetComponent<carrier_control>().carrier_HP = -10f;
            g_carrier_5.GetComponent<carrier_control>().carrier_HP = -10f;
            }

        }
     }
    /// <summary>
    /// Sets this ship's own HP below zero, only for the instance whose myship_identify is 1.
    /// </summary>
    public void OnMagicLOSE()
    {
        if (myship_identify == 1)
        {
            ship_HP = -10f;
        }
     }
    /// <summary>
    /// Both branches write start mode 2 and training mode 1 and then load the start scene. The
    /// outcome is therefore the same whatever the value of myship_identify.
    /// </summary>
    public void OnTrainingBattleFinish()
    {
        if (myship_identify == 1)
        {
            game_manager.gamegod_startmode = 2;
            game_manager.gamegod_training_battle_mode = 1;
            Application.LoadLevel("start v0 r0");
        }
        else
        {
            game_manager.gamegod_startmode = 2;
            game_manager.gamegod_training_battle_mode = 1;
            Application.LoadLevel("start v0 r0");
        }
    }
    
    
}
