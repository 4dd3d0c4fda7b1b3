/*
 * Advances one ship's battle state on every frame, for either the player's ship (myship_identify
 * == 1) or the computer opponent (0). A drop in HP drives the hull roll, gun, rudder and screw
 * damage, and the wreck and smoke effects. The opponent then runs its firing cycle and steering
 * strategy, while the player's ship is aimed and steered by the sticks. Sinking, time-out, ramming
 * and bonus-stage scoring come after that. The two ship instances read each other through
 * g_my_battleship and g_enemy_battleship and share static flags on game_manager, and a ram found
 * here calls OnCollisionReceive on the other ship. Most HUD text, lamps and radar markers are
 * written from the player's instance.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using RenriNia;

public partial class ship_navigate : MonoBehaviour
{
    /// <summary>
    /// Later sections depend on the order of earlier ones. The hit reaction compares ship_HP with
    /// ship_prior_HP before it brings the prior value up to date. Firing and steering read the
    /// damage factors and gun statuses that the reaction sets. The sinking, time-out and scoring
    /// blocks run after movement, so the movement and firing code sees their changes to move_speed
    /// and all_fire_control on the next frame.
    /// </summary>
    void Update()
    {
        //---myship_status check
        if (myship_identify == 1)
        {
            // The ad boost is cleared once every ship's Start has read it, so it lasts for one
            // battle only.
            if (game_manager.gamegod_ads_privilege2 == 72) {
                game_manager.gamegod_ads_privilege2 = 0;
            }
            // This is the player-only tick, once per second. Subtracting one instead of resetting
            // to zero keeps the leftover fraction, so ticks stay one second apart on average: a
            // timer at 1.03 becomes 0.03, and the next tick needs only 0.97 s more. A frame longer
            // than two seconds leaves the timer above one, so ticks then fire on consecutive
            // frames until it falls back.
            one_second_timer += Time.deltaTime;
            if (one_second_timer > 1.0f)
            {
                one_second_timer--;
                // Both ads_battle helpers run on the tick only, not on every frame.
                ads_battle_condition_detect();
                ads_battle_operation_in_onesecond();
                // The three status strings are rebuilt from the current flags on each tick. This
                // replaces whatever the hit handler appended between ticks with one line per
                // damaged gun. The 0.9 limits for rudder and screw are the same ones that spawn
                // the screw wreck in the hit block.
                myship_status_string = string.Empty;
                if (gun1_status == 1)
                {
                    myship_status_string += "\nGun1 damaged";
                }
                if (gun2_status == 1)
                {
                    myship_status_string += "\nGun2 damaged";
                }
                if (gun3_status == 1)
                {
                    myship_status_string += "\nGun3 damaged";
                }
                my_ladder_status_string = string.Empty;
                if (ship_steering_factor < 0.9f)
                {
                    my_ladder_status_string = "Rudder Damaged \n";
                }
                my_screw_status_string = string.Empty;
                if (ship_screw_factor < 0.9f)
                {
                    my_screw_status_string = "Screw Damaged \n";
                }
            }

        }


        //----training marker control
        if (myship_identify == 1 && game_manager.gamegod_training_battle_mode == 1)
        {
            // This is the training overlay on the player's ship. training_time adds up frame time;
            // once it passes 290 s, OnTrainingBattleFinish is called, and because the time keeps
            // growing the call repeats on every frame after that.
            training_time += Time.deltaTime;
            if (training_time > 290.0f)
            {
                OnTrainingBattleFinish();
            }
            // The info panel stays hidden until training_time reaches training_timer_next. After
            // that, every frame re-applies the entry for training_step. training_panel_position,
            // training_arrow_position, training_arrou_eulerangle_z and training_explanation_string
            // must each hold an element at that index, or the lookup throws.
            if (training_time > training_timer_next)
            {
                ui_image_training_info_panel.rectTransform.localPosition = training_panel_position[training_step];
                ui_image_training_pointer.rectTransform.localPosition = training_arrow_position[training_step];
                ui_image_training_pointer.rectTransform.localEulerAngles = new Vector3(0, 0, training_arrou_eulerangle_z[training_step]);
                // Pointer alpha is 0.5·cos(2πt) + 0.5, a one-second pulse between 0 and 1: at t =
                // 10.0 the pointer is fully opaque, and at t = 10.5 it has faded to nearly zero.
                ui_image_training_pointer.color = new Color(0.7f, 0.598f, 0.426f, 0.5f * Mathf.Cos(training_time * 2.0f * 3.1415f) +0.5f);
                ui_text_training_explanation.text = training_explanation_string[training_step];
                // Only step 13 shows the aiming figure. Its red and green pulse between 0.9 and
                // 1.0 once per second while blue stays at 1. Every other step parks it at y =
                // 10000, the same off-screen spot used to hide the info panel.
                if (training_step == 13)
                {
                    ui_image_training_aiming_fig.rectTransform.localPosition = new Vector3(-120.0f, -207.0f, 0.0f);
                    var training_gainer = 0.05f * Mathf.Cos(training_time * 2.0f * 3.1415f) + 0.95f;
                    ui_image_training_aiming_fig.color = new Color(training_gainer, training_gainer, 1.0f, 1.0f);
                }
                else
                {
                    ui_image_training_aiming_fig.rectTransform.localPosition = new Vector3(0, 10000.0f, 0);
                }
            }
            else
            {
                ui_image_training_info_panel.rectTransform.localPosition = new Vector3(0, 10000.0f, 0);
            }
        }


        // GetChildCount gives the number of direct children, and that number rises as wreck, smoke
        // and explosion prefabs are parented to this ship below.
        child_object_number_current = transform.GetChildCount();
        // A main camera y below −50 is the test used throughout for the map view. Status text,
        // sunk messages, HP widgets and the aiming HUD are hidden while it holds.
        camera_position_y = Camera.main.transform.position.y;
        // fluctuating_time drives the idle pitch and roll at half real speed. hit_fluctuating_time
        // counts down at half speed as well, so the 2.0 it is given on a hit lasts four seconds
        // before it reaches zero.
        level2_strategy_time += Time.deltaTime;
        fluctuating_time += 0.5f * Time.deltaTime;
        hit_fluctuating_time -= 0.5f * Time.deltaTime;
        // When the hit wobble has run out, the HP_damage built up is cleared, so the next hit
        // starts its kick from zero rather than on top of an old one.
        if (hit_fluctuating_time < 0.0f)
        {
            hit_fluctuating_time = 0.0f;
            HP_damage = 0.0f;
        }

        float enemy_bearing_offset;
        // The hit reaction runs on frames where ship_HP has fallen below the last value processed,
        // or where any gun failure has been requested. ship_prior_HP is brought up to ship_HP
        // inside this block, so each drop is handled once, however many frames later it is
        // noticed.
        if (ship_HP < ship_prior_HP || gun1_fail_request == 1 || gun2_fail_request == 1 || gun3_fail_request == 1)
        {
            // A hit also picks a fresh wander target, uniformly inside the box ±battle_field_x_max
            // by ±battle_field_z. A random value of 0.25 gives 2·(0.5 − 0.25) = 0.5 of the
            // half-width.
            target_x = 2.0f * (0.5f - UnityEngine.Random.value) * battle_field_x_max;
            target_z = 2.0f * (0.5f - UnityEngine.Random.value) * battle_field_z;
            target_position = new Vector3(target_x, 0, target_z);

            damage_counter++;
            // Restarting the countdown at 2 begins a new four-second wobble. With
            // hit_fluctuating_time at 2, the sine term in the attitude formula below is sin(0) =
            // 0, so the kick starts smoothly instead of jumping.
            hit_fluctuating_time = 2.0f;
            if (myship_identify == 1)
            {
                // enemy_bearing_offset is the bearing to the opponent minus our own heading, both
                // in 0..360, so it ranges over -360..360 and its sign alone picks the side the hit
                // kick leans toward; it is not wrapped to -180..180.
                enemy_bearing_offset = Quaternion.LookRotation(g_enemy_battleship.transform.position - transform.position).eulerAngles.y - transform.eulerAngles.y;
            }
            else
            {
                enemy_bearing_offset = Quaternion.LookRotation(g_my_battleship.transform.position - transform.position).eulerAngles.y - transform.eulerAngles.y;
            }
            // The sign of the bearing offset sets the side of the roll kick, and the HP lost sets
            // its size. It adds 0.1 per point, sums across hits within one wobble, and is clamped
            // to ±10. A 30-point hit from the positive side adds 3, and hits totalling over 100
            // points from one side pin it at 10. A gun-failure request with no HP loss adds
            // nothing.
            if (enemy_bearing_offset > 0.0f)
            {
                HP_damage += 0.1f * (ship_prior_HP - ship_HP);
                if (HP_damage > 10.0f) HP_damage = 10.0f;
            }
            else
            {
                HP_damage -= 0.1f * (ship_prior_HP - ship_HP);
                if (HP_damage < -10.0f) HP_damage = -10.0f;
            }

            // In training mode the opponent loses an extra 54 HP whenever one hit costs it more
            // than 2. ship_prior_HP is set from the reduced value later in this block, so the
            // extra loss is not seen as a new hit on the next frame.
            if (myship_identify == 0 && game_manager.gamegod_training_battle_mode == 1 && ship_prior_HP - ship_HP > 2.0f)
            {
                ship_HP -= 54.0f;
            }

            // Only hits of more than 10 HP, or forced failure requests, can knock out guns. Each
            // intact gun then has its own 10% chance; gun 2 tests > 0.9, which is the same
            // probability. A pending request damages its gun whether or not that gun is already
            // out, and clears the request so it acts once.
            if (ship_prior_HP - ship_HP > 10.0f || gun1_fail_request == 1 || gun2_fail_request == 1 || gun3_fail_request == 1)
            {
                if ((UnityEngine.Random.value < 0.1f && gun1_status == 0) || gun1_fail_request == 1)
                {
                    gun1_fail_request = 0;
                    gun1_status = 1;
                    myship_status_string += "\nGun1 damaged";
                    // The wreck prefab is spawned at the ship and parented to it, then given a
                    // hull-relative offset, so it moves and rolls with the ship. The offset
                    // depends on myship.
                    g_destroy_houtou1 = Instantiate(prefab_destroyed_part, transform.position, transform.rotation);
                    g_destroy_houtou1.transform.parent = transform;

                    if (myship == 0)
                    {
                        g_destroy_houtou1.transform.localPosition = new Vector3(0.0f, 8.37f, 27.51f);
                    }
                    else
                    {
                        g_destroy_houtou1.transform.localPosition = new Vector3(0.0f, 7.67f, 35.9f);
                    }

                    // A random rotation about each axis makes each wreck piece look different.
                    g_destroy_houtou1.transform.localEulerAngles = new Vector3(360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value);
                }
                if ((UnityEngine.Random.value > 0.9f && gun2_status == 0) || gun2_fail_request == 1)
                {
                    gun2_fail_request = 0;
                    gun2_status = 1;
                    myship_status_string += "\nGun2 damaged";
                    g_destroy_houtou2 = Instantiate(prefab_destroyed_part, transform.position, transform.rotation);
                    g_destroy_houtou2.transform.parent = transform;
                    if (myship == 0)
                    {
                        g_destroy_houtou2.transform.localPosition = new Vector3(0.0f, 9.84f, 12.94f);
                    }
                    else
                    {
                        g_destroy_houtou2.transform.localPosition = new Vector3(0.0f, 9.13f, 23.4f);
                    }

                    g_destroy_houtou2.transform.localEulerAngles = new Vector3(360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value);
                }
                if ((UnityEngine.Random.value < 0.1f && gun3_status == 0) || gun3_fail_request == 1)
                {
                    gun3_fail_request = 0;
                    gun3_status = 1;
                    myship_status_string += "\nGun3 damaged";
                    g_destroy_houtou3 = Instantiate(prefab_destroyed_part, transform.position, transform.rotation);
                    g_destroy_houtou3.transform.parent = transform;

                    if (myship == 0)
                    {
                        g_destroy_houtou3.transform.localPosition = new Vector3(0.0f, 7.88f, -41.59f);
                    }
                    else
                    {
                        g_destroy_houtou3.transform.localPosition = new Vector3(0.0f, 7.88f, -41.59f);
                    }

                    g_destroy_houtou3.transform.localEulerAngles = new Vector3(360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value);
                }
                // canon_houtou_ship_status packs the three gun flags as decimal digits: gun 3 in
                // the hundreds, gun 2 in the tens and gun 1 in the units. Guns 1 and 3 out gives
                // 101, and all three out gives 111.
                canon_houtou_ship_status = 100 * gun3_status + 10 * gun2_status + gun1_status;
            }
            // The screw wreck is spawned at most once per ship. destroyed_screw_ena is cleared the
            // first time a hit finds either the rudder or the screw factor below 0.9. A drop in
            // those factors between hits is noticed only when a later HP drop runs this block.
            if (destroyed_screw_ena == 1)
            {
                if (ship_steering_factor < 0.9f || ship_screw_factor < 0.9f)
                {
                    destroyed_screw_ena = 0;
                    g_destroy_screw = Instantiate(prefab_destroyed_part, transform.position, transform.rotation);
                    g_destroy_screw.transform.parent = transform;

                    if (myship == 0)
                    {
                        g_destroy_screw.transform.localPosition = new Vector3(0.0f, 6.63f, -69.69f);
                    }
                    else
                    {
                        g_destroy_screw.transform.localPosition = new Vector3(0.0f, 6.0f, -73.5f);
                    }

                    g_destroy_screw.transform.localEulerAngles = new Vector3(360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value);
                }
            }

            // Recording the current HP here closes the hit, so the next frame enters this block
            // again only if HP falls further.
            ship_prior_HP = ship_HP;

            // critical_smoke_ena acts as a stage counter, 1 → 2 → 3 → 0, and each stage fires once
            // as HP falls below 50, 30 and then 20. The three checks run one after another in the
            // same frame, so a single hit from 60 to 10 HP passes all three and spawns the smoke
            // and three wrecks at once. If the counter holds anything but 1 when HP first falls
            // below 50, none of these effects appear.
            if (ship_HP < 50.0f && critical_smoke_ena == 1)
            {
                critical_smoke_ena = 2;
                // The smoke is instantiated at the world origin, then parented and given a local
                // position, which fixes it to a point on the hull. It is kept in g_critical_smoke
                // so the sinking code can destroy it.
                g_critical_smoke = Instantiate(prefab_critical_smoke, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                g_critical_smoke.transform.parent = transform;
                if (myship == 0)
                {
                    g_critical_smoke.transform.localPosition = new Vector3(0.0f, 11.0f, -10.0f);
                }
                else
                {
                    g_critical_smoke.transform.localPosition = new Vector3(0.0f, 11.0f, -10.0f);
                }
                g_critical_smoke.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

                g_destroy_main1 = Instantiate(prefab_destroyed_part, transform.position, transform.rotation);
                g_destroy_main1.transform.parent = transform;

                if (myship == 0)
                {
                    g_destroy_main1.transform.localPosition = new Vector3(0.0f, 13.8f, -10.57f);
                }
                else
                {
                    g_destroy_main1.transform.localPosition = new Vector3(0.0f, 13.8f, -10.57f);
                }

                g_destroy_main1.transform.localEulerAngles = new Vector3(360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value);
            }
            // The second stage, below 30 HP, adds one more wreck piece, at a height that depends
            // on myship.
            if (ship_HP < 30.0f && critical_smoke_ena == 2)
            {
                critical_smoke_ena = 3;
                g_destroy_main2 = Instantiate(prefab_destroyed_part, transform.position, transform.rotation);
                g_destroy_main2.transform.parent = transform;

                if (myship == 0)
                {
                    g_destroy_main2.transform.localPosition = new Vector3(0.0f, 9.71f, -24.96f);
                }
                else
                {
                    g_destroy_main2.transform.localPosition = new Vector3(0.0f, 12.19f, -24.96f);
                }

                g_destroy_main2.transform.localEulerAngles = new Vector3(360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value);
            }
            // The final stage, below 20 HP, sets the counter to 0, so no stage can run again for
            // this ship.
            if (ship_HP < 20.0f && critical_smoke_ena == 3)
            {
                critical_smoke_ena = 0;
                g_destroy_main3 = Instantiate(prefab_destroyed_part, transform.position, transform.rotation);
                g_destroy_main3.transform.parent = transform;

                if (myship == 0)
                {
                    g_destroy_main3.transform.localPosition = new Vector3(0.0f, 17.07f, -3.62f);
                }
                else
                {
                    g_destroy_main3.transform.localPosition = new Vector3(0.0f, 15.49f, -3.62f);
                }

                g_destroy_main3.transform.localEulerAngles = new Vector3(360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value, 360 * UnityEngine.Random.value);
            }

        }
        // Attitude is rebuilt from scratch every frame, keeping only the heading. Pitch is
        // cos(1.22·t), a ±1° swell. Roll is 3·sin(0.73·t) plus a hit kick HP_damage·h·sin(π(2 −
        // h)), where h falls from 2 to 0, so the kick starts at zero, swings once per unit of h
        // and shrinks as h does. With HP_damage 3 and h = 1.5 it adds 3·1.5·sin(π/2) = 4.5°. This
        // assignment overwrites any tilt set earlier in the frame.
        transform.eulerAngles = new Vector3(Mathf.Cos(fluctuating_time * 1.22f), transform.eulerAngles.y, 3.0f * Mathf.Sin(fluctuating_time * 0.73f) + HP_damage * hit_fluctuating_time * Mathf.Sin(3.1415f * (2.0f - hit_fluctuating_time)));



        // On the first frame the aim bearing is set to the ship's heading, so the aim point starts
        // dead ahead. The attitude line above leaves y unchanged, so the heading read here is the
        // real one.
        if (first_time_process == 1)
        {
            first_time_process = 0;
            my_fire_angle = transform.eulerAngles.y;
        }

        // Holding the T key sets target_change_trigger on every frame. The target-change block
        // below acts on it straight away only on the player's ship; on the opponent it stays set
        // until that ship reaches its own target.
        if (Input.GetKey("t"))
        {
            target_change_trigger = 1;
        }


        float bearing_rate, stick_bearing, range_rate, stick_range, fire_angle_radian, fire_length_display;
        // This is the opponent's fire cycle. all_fire_control works as a timer: it counts up, a
        // shot fires once when it passes 5 s, and past 6 s it is reset to a negative reload time,
        // so the next shot comes when it climbs back to 5.
        if (myship_identify == 0)
        {
            // The timer advances only outside training mode, so in training the opponent's cycle
            // stays wherever it was.
            if(game_manager.gamegod_training_battle_mode == 0){
                all_fire_control += Time.deltaTime;
            }
            var my_ship_HP = g_my_battleship.GetComponent<ship_navigate>().ship_HP;
            // Once the player's ship has no HP left, the timer is held at 0, below the 5 s firing
            // point, so the opponent stops shooting.
            if (my_ship_HP <= 0)
            {
                all_fire_control = 0.0f;
            }
            // This tracks the flight of the opponent's latest shell. With houdan_arraival_time at
            // 20 s, the near-miss view may turn on from 15.5 s, if that shot was flagged near and
            // game_manager has not disabled the view. At 16 s the splash sound plays, and the
            // timer and both view flags are cleared. The first branch is tested first, so once 16
            // s is passed it always wins.
            if (enemy_houdan_time_count_ena == 1)
            {
                enemy_houdan_time += Time.deltaTime;
                if (enemy_houdan_time > houdan_arraival_time - 4.0f)
                {
                    sound_enemy_chakudan.PlayOneShot(sound_enemy_chakudan.clip);
                    enemy_houdan_time_count_ena = 0;
                    myship_chakudan_view_enable = 0;
                    enemy_houdan_near_chakudan = 0;
                }
                else if (enemy_houdan_time > houdan_arraival_time - 4.5f && game_manager.gamegod_chakudan_view_disable == 0 && enemy_houdan_near_chakudan == 1)
                {
                    myship_chakudan_view_enable = 1;
                }
            }


            // Distance to the player is refreshed every frame, because the long-range hold at the
            // end of this branch reads it between shots as well.
            enemy_fire_distance = Vector3.Distance(g_my_battleship.transform.position, transform.position);
            // The shot fires once per cycle: enemy_sound_fire_oneshot is cleared here and re-armed
            // only when the timer passes 6 s and is reset.
            if (all_fire_control > 5.0f && enemy_sound_fire_oneshot == 1)
            {
                // Above 50 HP, all_gun_fire_status becomes 1 with a probability that rises with
                // gamegod_current_stage_level: 25% at level 0, 50% at level 1 and 80% above that.
                // At 50 HP or less it is set to 1 outright.
                if (ship_HP > 50.0f)
                {
                    if (game_manager.gamegod_current_stage_level == 0)
                    {
                        if (UnityEngine.Random.value < 0.25f)
                        {
                            all_gun_fire_status = 1;
                        }
                        else
                        {
                            all_gun_fire_status = 0;
                        }
                    }
                    else if (game_manager.gamegod_current_stage_level == 1)
                    {
                        if (UnityEngine.Random.value < 0.5f)
                        {
                            all_gun_fire_status = 1;
                        }
                        else
                        {
                            all_gun_fire_status = 0;
                        }
                    }
                    else
                    {
                        if (UnityEngine.Random.value < 0.8f)
                        {
                            all_gun_fire_status = 1;
                        }
                        else
                        {
                            all_gun_fire_status = 0;
                        }
                    }
                }
                else
                {
                    all_gun_fire_status = 1;
                }

                // Each shot that has all_gun_fire_status at 1 spends one from
                // enemy_seisha_counter. Once the counter is at zero or below, all_gun_fire_status
                // is forced back to 0 for as long as it stays there.
                if (all_gun_fire_status == 1)
                {
                    enemy_seisha_counter--;
                    if (enemy_seisha_counter <= 0)
                    {
                        all_gun_fire_status = 0;
                    }
                }

                enemy_sound_fire_oneshot = 0;
                sound_enemy_fire.PlayOneShot(sound_enemy_fire.clip);
                // Aim scatter narrows with each shot: the error range shrinks by 10%, and the x
                // and y errors are drawn uniformly from ±range. Starting from 0.2, the next shot
                // uses ±0.18 and the one after ±0.162. enemy_canon_error_rate shrinks by 3% per
                // shot in the same way.
                enemy_fire_system_error_range *= 0.9f;
                enemy_fire_system_error_rate_x = 2.0f * enemy_fire_system_error_range * (0.5f - UnityEngine.Random.value);
                enemy_fire_system_error_rate_y = 2.0f * enemy_fire_system_error_range * (0.5f - UnityEngine.Random.value);
                enemy_canon_error_rate *= 0.97f;
                enemy_fire_number++;

                // A shot whose x and y errors both fall within ±0.08 is flagged as near, which is
                // the condition the flight-timer code above needs for the near-miss view. The flag
                // is cleared only when the splash time is reached.
                if (enemy_fire_system_error_rate_x < 0.08f && enemy_fire_system_error_rate_x > -0.08f && enemy_fire_system_error_rate_y < 0.08f && enemy_fire_system_error_rate_y > -0.08f)
                {
                    enemy_houdan_near_chakudan = 1;
                }
                if (myship_identify == 0)
                {
                    enemy_fire_distance = Vector3.Distance(g_my_battleship.transform.position, transform.position);
                    // Flight time comes from drag-free ballistics. The launch angle θ is
                    // ½·asin(g·d/v²), the lower of the two angles that reach range d, and the time
                    // is d/(v·cos θ). With g = 5, v = 100 and d = 1000: g·d/v² = 0.5, asin gives
                    // 30°, θ = 15°, and the time is 1000/(100·0.966) ≈ 10.4 s. The argument must
                    // stay at or below 1, that is d ≤ v²/g (2000 with these values); above that,
                    // Mathf.Asin returns NaN.
                    inner_asin = gravity_acceleration * enemy_fire_distance / (houdan_initial_speed * houdan_initial_speed);
                    upper_angle = 0.5f * Mathf.Asin(inner_asin);
                    houdan_arraival_time = enemy_fire_distance / (houdan_initial_speed * Mathf.Cos(upper_angle));
                    gravity_acceleration = 5.0f;
                    houdan_initial_speed = 100.0f;
                    // The flight timer restarts from zero with every shot, so only the latest
                    // shell is tracked.
                    enemy_houdan_time = 0.0f;
                    enemy_houdan_time_count_ena = 1;
                }
            }
            // Past 6 s the timer is reset to −15·houdan_loading_time_factor minus a random share
            // of enemy_loading_delay_time, and the one-shot flag is re-armed. With a factor of 1,
            // a delay of 5 and a random value of 0.4, it drops to −17, so the next shot comes
            // about 22 s later.
            if (all_fire_control > 6.0f)
            {
                all_fire_control = -15.0f * houdan_loading_time_factor - enemy_loading_delay_time * UnityEngine.Random.value;
                enemy_sound_fire_oneshot = 1;
            }
            // While the opponent is reloading and the player is beyond
            // 2001·houdan_initial_speed_factor, the timer is pinned at −3. When the player comes
            // back into range, the opponent still needs 8 s before it can fire.
            if (all_fire_control < 0.0f && enemy_fire_distance > 2001.0f * houdan_initial_speed_factor)
            {
                all_fire_control = -3.0f;
            }
        }
        else
        {
            // Player aiming uses a dead zone of ±0.3 on the horizontal stick. Beyond it, the
            // bearing rate is 1.5 times the excess, so a full deflection of 1.0 gives 1.5·0.7 =
            // 1.05, and 0.5 gives 0.3. right_canon and left_canon record which side is pushed.
            bearing_rate = 0.0f;
            stick_bearing = 0.0f;
            stick_bearing = CrossPlatformInputManager.GetAxisRaw("Horizontal");
            ui_text_joystick_raw.text = stick_bearing.ToString("F2");
            if (stick_bearing > 0.3f)
            {
                right_canon = 1;
                left_canon = 0;
                bearing_rate = 1.5f * (stick_bearing - 0.3f);
            }
            else if (stick_bearing < -0.3f)
            {
                left_canon = 1;
                right_canon = 0;
                bearing_rate = 1.5f * (stick_bearing + 0.3f);
            }
            else
            {
                right_canon = 0;
                left_canon = 0;
                bearing_rate = 0.0f;
            }

            // The vertical axis sets the range rate the same way, with the same 0.3 dead zone and
            // 1.5 gain, and records the side in up_canon and down_canon.
            range_rate = 0.0f;
            stick_range = 0.0f;
            stick_range = CrossPlatformInputManager.GetAxisRaw("Vertical");
            if (stick_range > 0.3f)
            {
                up_canon = 1;
                down_canon = 0;
                range_rate = 1.5f * (stick_range - 0.3f);
            }
            else if (stick_range < -0.3f)
            {
                down_canon = 1;
                up_canon = 0;
                range_rate = 1.5f * (stick_range + 0.3f);
            }
            else
            {
                up_canon = 0;
                down_canon = 0;
                range_rate = 0.0f;
            }

            // myship_houtou_status is read as a bit mask with one lamp per bit: bit 0 for gun 1,
            // bit 1 for gun 2 and bit 2 for gun 3. A value of 5 lights the lamps for guns 1 and 3.
            if ((myship_houtou_status & 1) != 0)
            {
				ui_lamp_gun_1.enabled = true;
            }
            else {
				ui_lamp_gun_1.enabled = false;
            }
            if ((myship_houtou_status & 2) != 0)
            {
				ui_lamp_gun_2.enabled = true;
            }
            else {
				ui_lamp_gun_2.enabled = false;
            }
            if ((myship_houtou_status & 4) != 0)
            {
				ui_lamp_gun_3.enabled = true;
            }
            else {
				ui_lamp_gun_3.enabled = false;
            }
            // A pending fire trigger lapses after 3 s. The timer is zeroed on every frame without
            // a trigger, so each new press gets the full 3 s.
            if (myship_fire_trigger == 1)
            {
                myship_fire_trigger_timer += Time.deltaTime;
                if (myship_fire_trigger_timer > 3.0f)
                {
                    myship_fire_trigger = 0;
                }
            }
            else {
                myship_fire_trigger_timer = 0.0f;
            }
            // A shot needs a pending trigger, a finished reload (negative reload time) and at
            // least one bit set in myship_houtou_status. The fire sound plays once on the first
            // such frame. myship_fire_trigger_delaytime then counts down, and the shot is
            // committed when it goes negative, about 1.7 s after the sound when it starts from
            // 1.7.
            if (myship_fire_trigger == 1 && myship_fire_canon_reloadtime < 0.0f)
            {
                Debug.Log("Houtou_status");
                Debug.Log(myship_houtou_status);
                if (myship_houtou_status != 0)
                {
                    if (fire_sound_enable == 1)
                    {
                        sound_enemy_fire.PlayOneShot(sound_my_fire.clip);
                        fire_sound_enable = 0;
                    }
                    myship_fire_trigger_delaytime -= Time.deltaTime;
                    if (myship_fire_trigger_delaytime < 0.0f)
                    {
                        // On commit the trigger is cleared and all_fire_control is set to 6, which
                        // then counts down by frame time just below. The reload starts at
                        // 15·houdan_loading_time_factor seconds, and both the loading sound and
                        // the fire sound are re-armed.
                        myship_fire_trigger = 0;
                        all_fire_control = 6.0f;
                        myship_fire_canon_reloadtime = 15.0f * houdan_loading_time_factor;
                        canon_reloadsound_enable = 1;
                        fire_sound_enable = 1;
                        // Each shot resets the aim error to its default, or to a third of it when
                        // gamegod_meichu_up is 1, so no error carries over from the previous shot.
                        my_canon_error_rate = my_canon_error_rate_default;
                        if (game_manager.gamegod_meichu_up == 1)
                        {
                            my_canon_error_rate = my_canon_error_rate_default / 3.0f;
                        }

                        my_fire_number++;
                        // The 1.7 s delay is restored for the next shot.
                        myship_fire_trigger_delaytime = 1.7f;
                    }
                }
            }

            all_fire_control -= Time.deltaTime;
            myship_fire_canon_reloadtime -= Time.deltaTime;
            // The loading sound plays once per reload, when the remaining time first drops under
            // 5.4 s; with a 15 s reload that is 9.6 s after the shot.
            if (myship_fire_canon_reloadtime < 5.4f && canon_reloadsound_enable == 1)
            {
                sound_houdan_loading.PlayOneShot(sound_houdan_loading.clip);
                canon_reloadsound_enable = 0;
            }
            // The status text reads LOADING while the reload is positive and is cleared once it
            // ends. Range Over replaces either one when the aim distance exceeds 2000, which the
            // clamp at 2002·houdan_initial_speed_factor allows.
            if (myship_fire_canon_reloadtime > 0.0f)
            {
                ui_fire_status_image.enabled = true;
                ui_text_canonstatus.text = "LOADING";
            }
            else
            {
                ui_fire_status_image.enabled = false;
                ui_text_canonstatus.text = string.Empty;
            }
            if (my_fire_distance > 2000.0f)
            {
                ui_text_canonstatus.text = "Range Over";
            }

            // Per unit of rate, the bearing changes at 6°/s and the range at 100 units/s. A full
            // stick (rate 1.05) turns the aim 6.3°/s and moves it 105 units/s. The range is then
            // clamped to 100 … 2002·houdan_initial_speed_factor.
            my_fire_angle += Time.deltaTime * 6.0f * bearing_rate;
            my_fire_distance += Time.deltaTime * 100.0f * range_rate;
            if (my_fire_distance > 2002.0f * houdan_initial_speed_factor)
            {
                my_fire_distance = 2002.0f * houdan_initial_speed_factor;
            }
            if (my_fire_distance < 100.0f)
            {
                my_fire_distance = 100.0f;
            }
            // The aim point sits at distance d on bearing θ around the ship, with x = d·sin θ and
            // z = d·cos θ, matching Unity's y rotation in which 0° faces +z and 90° faces +x. At θ
            // = 90° and d = 1000 it lands 1000 units toward +x of the ship. Here 3.1415
            // approximates π, as in the other degree-to-radian conversions.
            fire_angle_radian = my_fire_angle * 3.1415f / 180.0f;
            g_fire_target.transform.position = new Vector3(my_fire_distance * Mathf.Sin(fire_angle_radian), 0, my_fire_distance * Mathf.Cos(fire_angle_radian)) + transform.position;
            fire_target_x = g_fire_target.transform.position.x;
            fire_target_z = g_fire_target.transform.position.z;


            // The range marker moves 117 pixels per 2000 units from a base of −155: 1000 units
            // puts it at −96.5, and 2000 at −38.
            ui_range_reading.rectTransform.localPosition = new Vector2(-306.0f, -155.0f + my_fire_distance * 117.0f / 2000.0f);
            // Distances are shown doubled, so an aim distance of 1500 reads 3000. The limit
            // 4001·factor is twice 2000.5·factor. Because the aim distance is clamped to
            // 2002·factor, only its top 1.5·factor units read Range Over; in that case the
            // distance is snapped to the clamp and fire_range_over is set.
            fire_length_display = 2.0f * my_fire_distance;

            if (fire_length_display < 4001.0f * houdan_initial_speed_factor)
            {
                ui_text_firelength.text = fire_length_display.ToString("F0");
                fire_range_over = 0;
                ui_text_firelength.color = Color.yellow;
            }
            else
            {
                ui_text_firelength.text = "Range Over";
                ui_text_firelength.color = Color.red;
                fire_range_over = 1;
                my_fire_distance = 2002.0f * houdan_initial_speed_factor;
            }

            // The enemy distance is doubled for display, on the same scale as the aim distance.
            // The raw value stays in enemy_distance for the HUD range line further down.
            enemy_distance = Vector3.Distance(transform.position, g_enemy_battleship.transform.position);
            var enemy_distance_2 = enemy_distance * 2.0f;
            ui_text_distance.text = enemy_distance_2.ToString("F0");
            ui_text_distance.color = Color.yellow;

            // While the ship is afloat, the remaining count is the sum of the three per-gun
            // counters; once HP reaches zero it is 0.
            if (ship_HP > 0.0f)
            {
                myship_remain_houdan_num = houtou_1st_houdan_remain + houtou_2nd_houdan_remain + houtou_3rd_houdan_remain;
            }
            else
            {
                myship_remain_houdan_num = 0;
            }

        }

        float stick_rudder, stick_speed, speed_band_scale;

        // Opponent movement depends on bonus_stage_game: below 3 a steering AI runs, and above 9
        // the opponent is pinned in place. Values 3 through 9 run neither.
        if (bonus_stage_game < 3)
        {
            // The simple AI runs at player level 0 outside challenge mode. It turns toward
            // target_position and moves forward at move_speed. The target-change block further
            // down replaces the target once the ship comes within 100 units of it.
            if (game_manager.gamegod_my_level == 0 && level2_challenge_mode != 1 && myship_identify == 0)
            {
                if (game_manager.gamegod_debug_debugmode == 1)
                {
                    ui_text_myship_position.text = "old ";
                }
                if (Vector3.Distance(target_position, transform.position) > 0.1f && ship_HP > 0.0f && myship_identify == 0)
                {
                    // With an intact rudder, the heading is slerped toward the target by
                    // 0.02·deltaTime of the remaining angle per frame, a very gentle turn. A
                    // damaged rudder instead spins the ship at a fixed 3°/s. A damaged screw sets
                    // move_speed to the screw factor itself, for example 0.1 after a ram.
                    if (ship_steering_factor == 1.0f)
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target_position - transform.position), Time.deltaTime * 0.02f);
                    }
                    else
                    {
                        transform.Rotate(new Vector3(0, 3.0f * Time.deltaTime, 0));
                        my_ladder_status_string = "Rudder Damaged \n";
                    }
                    if (ship_screw_factor < 1.0f)
                    {
                        move_speed = ship_screw_factor;
                        my_screw_status_string = "Screw Damaged \n";
                    }
                    // While the bonus result panel is shown, the ship is held still.
                    if (bonus_result_display_status == 1)
                    {
                        move_speed = 0.0f;
                    }
                    transform.position = transform.position + transform.forward * Time.deltaTime * move_speed;
                    ui_text_enemyship_status.text = my_ladder_status_string + my_screw_status_string + myship_status_string;
                }
            }
            else if (game_manager.gamegod_my_level >= 1 || level2_challenge_mode == 1)
            {
                // This is the strategy AI. Each time level2_steering_time runs out, a plan is
                // drawn: first a mode from battle time and HP, then a target angle and speed from
                // the distance band. Between plans a simple helm steers toward the planned
                // heading, and speed is ramped toward the planned fraction of move_speed_max.
                if (myship_identify == 0)
                {
                    var my_ship_HP = g_my_battleship.GetComponent<ship_navigate>().ship_HP;
                    // In debug mode the current plan is shown; otherwise the field is cleared
                    // every frame.
                    if (game_manager.gamegod_debug_debugmode == 1)
                    {
                        ui_text_myship_position.text = "new : lsm=" + level2_strategy_mode.ToString() + "  lfm=" + level2_fight_mode.ToString() + " op: " + level2_fight_mode_option.ToString() + "\ne: " + game_manager.gamegod_enemyship_select.ToString() + " level=" + game_manager.gamegod_my_level.ToString() + " t=" + level2_steering_time.ToString("F0") + " \n c-angle=" + level2_steering_target_angle_core.ToString("F0") + " angle=" + level2_steering_target_relative_angle.ToString("F0") + " spd=" + level2_speed_target.ToString("F2");
                    }
                    else
                    {
                        ui_text_myship_position.text = string.Empty;
                    }
                    level2_steering_time -= Time.deltaTime;
                    // The random jitter later added to the planned angle spans ±5°, since it is 10
                    // times a value in −0.5 … 0.5.
                    level2_steering_target_angle_max = 10.0f;
                    if (level2_steering_time < 0.0f)
                    {
                        // The mode comes from battle time and the HP lead. Up to 90 s it is 0.
                        // From 90 s to 180 s it is 1, unless the opponent has more HP than the
                        // player. After 180 s it is 2, dropping to 1 when the opponent is ahead
                        // and to 0 when it is ahead by more than 30. At 200 s with 80 HP against
                        // 60, the result is 1.
                        level2_strategy_timemode = 0;
                        if (level2_strategy_time > 90.0f)
                        {
                            level2_strategy_timemode = 1;
                            if (ship_HP > my_ship_HP)
                            {
                                level2_strategy_timemode = 0;
                            }
                        }
                        if (level2_strategy_time > 180.0f)
                        {
                            level2_strategy_timemode = 2;
                            if (ship_HP > my_ship_HP)
                            {
                                level2_strategy_timemode = 1;
                            }
                            if (ship_HP > my_ship_HP + 30.0f)
                            {
                                level2_strategy_timemode = 0;
                            }
                        }
                        // Plan length is a random share of level2_steering_time_max plus one
                        // second per 100 units of distance. With a maximum of 20, a random value
                        // of 0.5 and the player 1500 away, that is 10 + 15 = 25 s. Several options
                        // below overwrite it with fixed times. level2_anglechange_ena re-enables
                        // the helm for the new heading.
                        level2_speed_target = 1.0f;
                        level2_steering_time = level2_steering_time_max * UnityEngine.Random.value;
                        level2_steering_time += Vector3.Distance(g_my_battleship.transform.position, transform.position) / 100.0f;
                        level2_anglechange_ena = 1;
                        Debug.Log(level2_steering_time.ToString());
                        // Mode 0 keeps its distance, using bands scaled by
                        // houdan_initial_speed_factor. Inside 1700 it turns to ±170° from the
                        // bearing to the player (option 1). Beyond 1800 it turns to −70° or −100°
                        // for 5 s and stops 30% of the time (option 2). Between the two it holds
                        // −75° or −105° for 5–10 s, slowing to 0.1 with a 30% chance (option 4).
                        // Each new plan switches to the other angle of its pair.
                        if (level2_strategy_timemode == 0)
                        {
                            level2_fight_mode = 0;
                            if (Vector3.Distance(g_my_battleship.transform.position, transform.position) < 1700 * houdan_initial_speed_factor)
                            {
                                level2_fight_mode_option = 1;
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == 170.0f)
                                {
                                    level2_steering_target_angle_core = -170.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = 170.0f;
                                }

                            }
                            else if (Vector3.Distance(g_my_battleship.transform.position, transform.position) > 1800 * houdan_initial_speed_factor)
                            {
                                level2_fight_mode_option = 2;
                                level2_steering_time = 5.0f;
                                if (level2_steering_target_angle_core == -70.0f)
                                {
                                    level2_steering_target_angle_core = -100.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = -70.0f;
                                }
                                level2_speed_target = 1.0f;
                                if (UnityEngine.Random.value < 0.3f)
                                {
                                    level2_speed_target = 0.0f;
                                }
                            }
                            else if (Vector3.Distance(g_my_battleship.transform.position, transform.position) > 1900 * houdan_initial_speed_factor)
                            {
                                level2_fight_mode_option = 3;
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == -10.0f)
                                {
                                    level2_steering_target_angle_core = -50.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = -10.0f;
                                }
                            }
                            else
                            {
                                level2_fight_mode_option = 4;
                                level2_steering_time = 5.0f + 5.0f * UnityEngine.Random.value;
                                level2_speed_target = 1.0f;
                                if (UnityEngine.Random.value < 0.3f)
                                {
                                    level2_speed_target = 0.1f;
                                }
                                if (level2_steering_target_angle_core == -105.0f)
                                {
                                    level2_steering_target_angle_core = -75.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = -105.0f;
                                }
                            }
                        }
                        // Mode 2 closes in, using unscaled bands at 1500, 700, 400 and 200 units.
                        // Far off it weaves ±25° about the bearing, then takes steeper angles as
                        // it closes, and inside 200 it turns away to −140° or −160°. The two
                        // middle bands cut speed to 0.2 with a 20% or 10% chance; everywhere else
                        // speed keeps the 1.0 set above.
                        if (level2_strategy_timemode == 2)
                        {
                            level2_fight_mode = 1;
                            if (Vector3.Distance(g_my_battleship.transform.position, transform.position) > 1500)
                            {
                                level2_fight_mode_option = 1;
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == 25.0f)
                                {
                                    level2_steering_target_angle_core = -25.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = 25.0f;
                                }

                            }
                            else if (Vector3.Distance(g_my_battleship.transform.position, transform.position) > 700)
                            {
                                level2_fight_mode_option = 2;
                                level2_steering_time = 5.0f + 5.0f * UnityEngine.Random.value;
                                if (UnityEngine.Random.value < 0.2f)
                                {
                                    level2_speed_target = 0.2f;
                                }
                                if (level2_steering_target_angle_core == -60.0f)
                                {
                                    level2_steering_target_angle_core = -40.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = -60.0f;
                                }
                            }
                            else if (Vector3.Distance(g_my_battleship.transform.position, transform.position) > 400)
                            {
                                level2_fight_mode_option = 3;
                                level2_steering_time = 5.0f + 5.0f * UnityEngine.Random.value;
                                if (UnityEngine.Random.value < 0.1f)
                                {
                                    level2_speed_target = 0.2f;
                                }
                                if (level2_steering_target_angle_core == -80.0f)
                                {
                                    level2_steering_target_angle_core = -50.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = -80.0f;
                                }
                            }
                            else if (Vector3.Distance(g_my_battleship.transform.position, transform.position) > 200)
                            {
                                level2_fight_mode_option = 4;
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == -80.0f)
                                {
                                    level2_steering_target_angle_core = -90.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = -80.0f;
                                }
                            }
                            else
                            {
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == -160.0f)
                                {
                                    level2_steering_target_angle_core = -140.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = -160.0f;
                                }
                            }

                        }
                        // Mode 1 uses bands at 1800, 1400 and 1000, scaled by
                        // houdan_initial_speed_factor. When far it takes ±45°. In the next two
                        // bands it takes −65°/−90° for 8 s or 80°/90° for 5 s, each with a 30%
                        // chance of stopping. When close it takes 140°/160°.
                        if (level2_strategy_timemode == 1)
                        {
                            level2_fight_mode = 2;
                            if (Vector3.Distance(g_my_battleship.transform.position, transform.position) > 1800 * houdan_initial_speed_factor)
                            {
                                level2_fight_mode_option = 1;
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == 45.0f)
                                {
                                    level2_steering_target_angle_core = -45.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = 45.0f;
                                }
                            }
                            else if (Vector3.Distance(g_my_battleship.transform.position, transform.position) > 1400 * houdan_initial_speed_factor)
                            {
                                level2_fight_mode_option = 2;
                                level2_steering_time = 8.0f;
                                level2_speed_target = 1.0f;
                                if (UnityEngine.Random.value < 0.3f)
                                {
                                    level2_speed_target = 0.0f;
                                }
                                if (level2_steering_target_angle_core == -65.0f)
                                {
                                    level2_steering_target_angle_core = -90.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = -65.0f;
                                }
                            }
                            else if (Vector3.Distance(g_my_battleship.transform.position, transform.position) > 1000 * houdan_initial_speed_factor)
                            {
                                level2_fight_mode_option = 3;
                                level2_steering_time = 5.0f;
                                level2_speed_target = 1.0f;
                                if (UnityEngine.Random.value < 0.3f)
                                {
                                    level2_speed_target = 0.0f;
                                }
                                if (level2_steering_target_angle_core == 80.0f)
                                {
                                    level2_steering_target_angle_core = 90.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = 80.0f;
                                }
                            }
                            else
                            {
                                level2_fight_mode_option = 4;
                                level2_speed_target = 1.0f;
                                if (level2_steering_target_angle_core == 160.0f)
                                {
                                    level2_steering_target_angle_core = 140.0f;
                                }
                                else
                                {
                                    level2_steering_target_angle_core = 160.0f;
                                }
                            }
                        }
                        // The planned angle is relative to the bearing toward the player, mirrored
                        // by level2_strategy_direction and jittered by up to ±5°. It is then made
                        // absolute and wrapped to within 180° of the current heading. With the
                        // player at bearing 30°, a core of 170, direction 1 and no jitter, the
                        // target is 200°; from a heading of 10° the difference is 190, which
                        // exceeds 180, so the target becomes −160°.
                        level2_steering_target_relative_angle = level2_steering_target_angle_core * level2_strategy_direction + level2_steering_target_angle_max * (UnityEngine.Random.value - 0.5f);
                        level2_steering_target_angle = Quaternion.LookRotation(g_my_battleship.transform.position - transform.position).eulerAngles.y + level2_steering_target_relative_angle;
                        if (level2_steering_target_angle - transform.rotation.eulerAngles.y > 180.0f)
                        {
                            level2_steering_target_angle -= 360.0f;
                        }
                        if (level2_steering_target_angle - transform.rotation.eulerAngles.y < -180.0f)
                        {
                            level2_steering_target_angle += 360.0f;
                        }

                        Debug.Log("*** Rotation Angle Change ***");
                        Debug.Log(level2_steering_target_angle);
                        Debug.Log(transform.rotation.eulerAngles.y);
                    }
                    // The helm ramps myship_steering_angle toward ±1 at 0.2·myship_steering_factor
                    // per second, on whichever side the target lies. When the heading comes within
                    // 3° on the approach side, the helm is centred and disabled until the next
                    // plan.
                    if (transform.rotation.eulerAngles.y < level2_steering_target_angle && level2_anglechange_ena == 1)
                    {
                        if (myship_steering_angle < 1.0f)
                        {
                            myship_steering_angle += 0.2f * myship_steering_factor * Time.deltaTime;
                        }
                        if (transform.rotation.eulerAngles.y > level2_steering_target_angle - 3.0f)
                        {
                            level2_anglechange_ena = 0;
                            myship_steering_angle = 0.0f;
                        }
                    }
                    else if (transform.rotation.eulerAngles.y > level2_steering_target_angle && level2_anglechange_ena == 1)
                    {
                        if (myship_steering_angle > -1.0f)
                        {
                            myship_steering_angle -= 0.2f * myship_steering_factor * Time.deltaTime;
                        }
                        if (transform.rotation.eulerAngles.y < level2_steering_target_angle + 3.0f)
                        {
                            level2_anglechange_ena = 0;
                            myship_steering_angle = 0.0f;
                        }
                    }
                    // Speed moves toward level2_speed_target·move_speed_max at
                    // level2_speed_delta_max per second, clamped to 0 … move_speed_max. Near the
                    // target it steps up and down by one frame's change on alternate frames.
                    if (move_speed < level2_speed_target * move_speed_max)
                    {
                        move_speed += level2_speed_delta_max * Time.deltaTime;
                        if (move_speed > move_speed_max)
                        {
                            move_speed = move_speed_max;
                        }
                    }
                    else
                    {
                        move_speed -= level2_speed_delta_max * Time.deltaTime;
                        if (move_speed <= 0.0f)
                        {
                            move_speed = 0.0f;
                        }
                    }
                    // Damage overrides the plan: a damaged rudder locks the helm at 1.5, beyond
                    // the normal limit of 1, and a damaged screw sets speed to the screw factor.
                    // Both run after the plan's own changes, so they take precedence on every
                    // frame.
                    if (ship_steering_factor < 1.0f)
                    {
                        myship_steering_angle = 1.5f;
                        my_ladder_status_string = "Rudder Damaged \n";
                    }
                    if (ship_screw_factor < 1.0f)
                    {
                        move_speed = ship_screw_factor;
                        my_screw_status_string = "Screw Damaged \n";
                    }
                    if (bonus_result_display_status == 1)
                    {
                        move_speed = 0.0f;
                    }
                    // The ship turns 3°/s per unit of helm, so 1.5 gives 4.5°/s, and it moves
                    // along its own forward axis.
                    transform.Rotate(new Vector3(0, 3.0f * myship_steering_angle * Time.deltaTime, 0));
                    transform.position += transform.forward * Time.deltaTime * move_speed;
                    ui_text_enemyship_status.text = my_ladder_status_string + my_screw_status_string + myship_status_string;
                    if (camera_position_y < -50.0f)
                    {
                        ui_text_enemyship_status.text = string.Empty;
                    }
                }

            }
        }
        else if (myship_identify == 0 && bonus_stage_game > 9)
        {
            // In bonus stages above 9, the opponent is set to enemyship_position_for_bonus_stage
            // on every frame.
            transform.position = enemyship_position_for_bonus_stage;
        }
        if (game_manager.gamegod_bonus_stage > 9)
        {
			ui_text_enemyship_status.text = string.Empty;
        }

        // On the player's ship, the rudder stick changes the helm angle at
        // 0.2·myship_steering_factor per second at full deflection. With a factor of 1, going from
        // centre to the ±1 limit takes 5 s. Leaving the battle area forces the helm hard to 1 and
        // shows the warning line.
        if (myship_identify == 1 && ship_HP > 0.0f)
        {
            stick_rudder = CrossPlatformInputManager.GetAxisRaw("Horizontal2");
            stick_speed = CrossPlatformInputManager.GetAxisRaw("Vertical2");

            myship_steering_angle += 0.2f * stick_rudder * myship_steering_factor * Time.deltaTime;
            if (myship_steering_angle > 1.0f) myship_steering_angle = 1.0f;
            if (myship_steering_angle < -1.0f) myship_steering_angle = -1.0f;
            if (g_mygame_manager.GetComponent<GameMaster>().out_of_area == 1)
            {
                my_fire_range_status_string = "OUT OF BATTLE AREA \n";
                myship_steering_angle = 1.0f;
            }
            else
            {
                my_fire_range_status_string = "\n";
            }

            // A damaged rudder overrides the helm after the area check, fixing it at minus the
            // screw factor, which is −0.1 once the screw factor has dropped to 0.1.
            if (ship_steering_factor < 1.0f)
            {
                myship_steering_angle = -1.0f * ship_screw_factor;
                my_ladder_status_string = "Rudder Damaged \n";
            }

            // The speed stick adds or removes up to 1 unit of speed per second and is clamped to 0
            // … move_speed_max·ship_screw_factor, so a screw factor of 0.1 caps speed at a tenth
            // of full. move_speed is then copied from it, so the blocks below that stop move_speed
            // see the player's speed.
            myship_forward_speed += stick_speed * Time.deltaTime;
            if (myship_forward_speed < 0.0f) myship_forward_speed = 0.0f;
            if (myship_forward_speed > move_speed_max * ship_screw_factor) myship_forward_speed = move_speed_max * ship_screw_factor;
            transform.Rotate(new Vector3(0, 3.0f * myship_steering_angle * Time.deltaTime, 0));
            transform.position += transform.forward * Time.deltaTime * myship_forward_speed;
            if (ship_screw_factor < 1.0f)
            {
                my_screw_status_string = "Screw Damaged \n";
            }

            move_speed = myship_forward_speed;
            ui_text_myship_status.text = my_ladder_status_string + my_screw_status_string + myship_status_string + my_fire_range_status_string;
            // The steering needle moves 60 pixels per unit of helm from x = 329. The drive bar's
            // height is 0.01 + 0.117·speed, so 10 units of speed give 1.18.
            ui_steering_reading.rectTransform.localPosition = new Vector3(329.0f + myship_steering_angle * 60.0f, -152.0f, 0);
            ui_drive_bar.rectTransform.localScale = new Vector3(0.08f, 0.01f + myship_forward_speed * 0.117f, 1.0f);
            // Speed bands for the lamps and call-outs lie above 9.5, 4.9 and 0.5, each scaled by
            // 0.8 when gamegod_myship_select_copy is 0, giving 7.6, 3.92 and 0.4. Lamps and sounds
            // change only when the band differs from pre_ship_speed_position, so each call-out
            // plays once per band change.
            speed_band_scale = 1.0f;
            if (gamegod_myship_select_copy == 0)
            {
                speed_band_scale = 0.8f;
            }


            if (myship_forward_speed > 9.5f * speed_band_scale)
            {
                ship_speed_position = 3;
                if (pre_ship_speed_position != ship_speed_position)
                {
                    ui_lamp_front_1.enabled = true;
                    ui_lamp_front_2.enabled = true;
                    ui_lamp_front_3.enabled = true;
                    sound_full_speed.PlayOneShot(sound_full_speed.clip);
                    pre_ship_speed_position = ship_speed_position;
                }
            }
            else if (myship_forward_speed > 4.9f * speed_band_scale)
            {
                ship_speed_position = 2;
                if (pre_ship_speed_position != ship_speed_position)
                {
                    ui_lamp_front_1.enabled = true;
                    ui_lamp_front_2.enabled = true;
                    ui_lamp_front_3.enabled = false;
                    sound_half_speed.PlayOneShot(sound_half_speed.clip);
                    pre_ship_speed_position = ship_speed_position;
                }
            }
            else if (myship_forward_speed > 0.5f * speed_band_scale)
            {
                ship_speed_position = 1;
                if (pre_ship_speed_position != ship_speed_position)
                {
                    ui_lamp_front_1.enabled = true;
                    ui_lamp_front_2.enabled = false;
                    ui_lamp_front_3.enabled = false;
                    pre_ship_speed_position = ship_speed_position;
                }
            }
            else
            {
                ship_speed_position = 0;
                if (pre_ship_speed_position != ship_speed_position)
                {
                    ui_lamp_front_1.enabled = false;
                    ui_lamp_front_2.enabled = false;
                    ui_lamp_front_3.enabled = false;
                    sound_stop.PlayOneShot(sound_stop.clip);
                    pre_ship_speed_position = ship_speed_position;
                }
            }

            // Helm bands work the same way: above 0.8 and above 0.1 to starboard, within ±0.1
            // steady, then port, with pre_ship_steering_position preventing repeats. Bands 2 and
            // −2 light both lamps on their side and play no sound.
            if (myship_steering_angle > 0.8f)
            {
                ship_steering_position = 2;
                if (pre_ship_steering_position != ship_steering_position)
                {
                    ui_lamp_left_1.enabled = false;
                    ui_lamp_left_2.enabled = false;
                    ui_lamp_right_1.enabled = true;
                    ui_lamp_right_2.enabled = true;
                    pre_ship_steering_position = ship_steering_position;
                }
            }
            else if (myship_steering_angle > 0.1f)
            {
                ship_steering_position = 1;
                if (pre_ship_steering_position != ship_steering_position)
                {
                    ui_lamp_left_1.enabled = false;
                    ui_lamp_left_2.enabled = false;
                    ui_lamp_right_1.enabled = true;
                    ui_lamp_right_2.enabled = false;
                    sound_starboard.PlayOneShot(sound_starboard.clip);
                    pre_ship_steering_position = ship_steering_position;
                }
            }
            else if (myship_steering_angle > -0.1f)
            {
                ship_steering_position = 0;
                if (pre_ship_steering_position != ship_steering_position)
                {
                    ui_lamp_left_1.enabled = false;
                    ui_lamp_left_2.enabled = false;
                    ui_lamp_right_1.enabled = false;
                    ui_lamp_right_2.enabled = false;
                    sound_steady.PlayOneShot(sound_steady.clip);
                    pre_ship_steering_position = ship_steering_position;
                }
            }
            else if (myship_steering_angle > -0.8f)
            {
                ship_steering_position = -1;
                if (pre_ship_steering_position != ship_steering_position)
                {
                    ui_lamp_left_1.enabled = false;
                    ui_lamp_left_2.enabled = true;
                    ui_lamp_right_1.enabled = false;
                    ui_lamp_right_2.enabled = false;
                    sound_port.PlayOneShot(sound_port.clip);
                    pre_ship_steering_position = ship_steering_position;
                }
            }
            else
            {
                ship_steering_position = -2;
                if (pre_ship_steering_position != ship_steering_position)
                {
                    ui_lamp_left_1.enabled = true;
                    ui_lamp_left_2.enabled = true;
                    ui_lamp_right_1.enabled = false;
                    ui_lamp_right_2.enabled = false;
                    pre_ship_steering_position = ship_steering_position;
                }
            }

            // The outer HUD ring turns with the ship's heading, and the inner ring with the aim
            // bearing.
            ui_HUD_circle1.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, transform.eulerAngles.y);
            ui_HUD_circle2.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, my_fire_angle);

            // The aim ring shrinks as the aim distance grows: 3.55 at the minimum of 100 units,
            // and 2.6 at 2000.
            var aim_ring_scale = 3.6f - my_fire_distance / 2000.0f;
            ui_HUD_circle2.rectTransform.localScale = new Vector3(aim_ring_scale, aim_ring_scale, aim_ring_scale);
            float map_x = transform.position.x;
            float map_z = transform.position.z;


            // Radar markers divide world x and z by rader_screen_gain and add the radar zero
            // point. The marker rotation is the negated heading, because a UI z rotation turns the
            // opposite way to a heading about y.
            if (bonus_stage_game < 9)
            {
                ui_map_myship.rectTransform.localPosition = new Vector2(map_x / rader_screen_gain + rader_screen_zero_x, map_z / rader_screen_gain + rader_screen_zero_y);
                ui_map_myship.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, -transform.eulerAngles.y);
                map_x = g_enemy_battleship.transform.position.x;
                map_z = g_enemy_battleship.transform.position.z;
                ui_map_enemyship.rectTransform.localPosition = new Vector2(map_x / rader_screen_gain + rader_screen_zero_x, map_z / rader_screen_gain + rader_screen_zero_y);
                ui_map_enemyship.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, -g_enemy_battleship.transform.eulerAngles.y);
            }
            else
            {
				ui_map_myship.enabled = false;
				ui_map_enemyship.enabled = false;
            }
        }

        float x_check;
        // A new target is taken when the ship comes within 100 units of the current one, or when
        // the player's ship has a pending target_change_trigger. Direction 0 picks a random point
        // in the battle box. Directions 1 and 2 step myship_steering within −2 … 2, and 3 and 4
        // step myship_accel within 1 … 3, each updating lamps and sounds. A non-zero direction
        // then sets a new target 500 units out: at 150° to the right for 1, to the left for 2, and
        // dead ahead for 3 and 4.
        if (Vector3.Distance(transform.position, target_position) < 100.0f || (target_change_trigger == 1 && myship_identify == 1))
        {
            target_change_trigger = 0;
            if (target_change_trigger_direction == 0)
            {
                target_x = 2.0f * (0.5f - UnityEngine.Random.value) * battle_field_x_max;
                target_z = 2.0f * (0.5f - UnityEngine.Random.value) * battle_field_z;
                target_position = new Vector3(target_x, 0, target_z);
                ui_lamp_left_1.enabled = false;
                ui_lamp_left_2.enabled = false;
                ui_lamp_right_1.enabled = true;
                ui_lamp_right_2.enabled = true;
                ui_lamp_front_1.enabled = false;
                ui_lamp_front_2.enabled = false;
                ui_lamp_front_3.enabled = false;
            }
            else
            {
                if (target_change_trigger_direction == 1)
                {
                    myship_steering++;
                    if (myship_steering > 2)
                    {
                        myship_steering = 2;
                    }
                }
                else if (target_change_trigger_direction == 2)
                {
                    myship_steering--;
                    if (myship_steering < -2)
                    {
                        myship_steering = -2;
                    }
                }
                if (target_change_trigger_direction == 1 || target_change_trigger_direction == 2)
                {
                    if (myship_steering == 2)
                    {
                        ui_lamp_left_1.enabled = false;
                        ui_lamp_left_2.enabled = false;
                        ui_lamp_right_1.enabled = true;
                        ui_lamp_right_2.enabled = true;
                        sound_starboard.PlayOneShot(sound_starboard.clip);
                    }
                    if (myship_steering == 1)
                    {
                        ui_lamp_left_1.enabled = false;
                        ui_lamp_left_2.enabled = false;
                        ui_lamp_right_1.enabled = true;
                        ui_lamp_right_2.enabled = false;
                        sound_starboard.PlayOneShot(sound_starboard.clip);
                    }
                    if (myship_steering == 0)
                    {
                        ui_lamp_left_1.enabled = false;
                        ui_lamp_left_2.enabled = false;
                        ui_lamp_right_1.enabled = false;
                        ui_lamp_right_2.enabled = false;
                        sound_steady.PlayOneShot(sound_steady.clip);
                    }
                    if (myship_steering == -1)
                    {
                        ui_lamp_left_1.enabled = false;
                        ui_lamp_left_2.enabled = true;
                        ui_lamp_right_1.enabled = false;
                        ui_lamp_right_2.enabled = false;
                        sound_port.PlayOneShot(sound_port.clip);
                    }
                    if (myship_steering == -2)
                    {
                        ui_lamp_left_1.enabled = true;
                        ui_lamp_left_2.enabled = true;
                        ui_lamp_right_1.enabled = false;
                        ui_lamp_right_2.enabled = false;
                        sound_port.PlayOneShot(sound_port.clip);
                    }
                }
                // --- operation about accel
                if (target_change_trigger_direction == 3)
                {
                    myship_accel++;
                    if (myship_accel > 3)
                    {
                        myship_accel = 3;
                    }
                }
                else if (target_change_trigger_direction == 4)
                {
                    myship_accel--;
                    if (myship_accel < 1)
                    {
                        myship_accel = 1;
                    }
                }
                if (target_change_trigger_direction == 3 || target_change_trigger_direction == 4)
                {
                    if (myship_accel == 1)
                    {
                        ui_lamp_front_1.enabled = true;
                        ui_lamp_front_2.enabled = false;
                        ui_lamp_front_3.enabled = false;
                        sound_stop.PlayOneShot(sound_stop.clip);
                    }
                    if (myship_accel == 2)
                    {
                        ui_lamp_front_1.enabled = true;
                        ui_lamp_front_2.enabled = true;
                        ui_lamp_front_3.enabled = false;
                        sound_half_speed.PlayOneShot(sound_half_speed.clip);
                    }
                    if (myship_accel == 3)
                    {
                        ui_lamp_front_1.enabled = true;
                        ui_lamp_front_2.enabled = true;
                        ui_lamp_front_3.enabled = true;
                        sound_full_speed.PlayOneShot(sound_full_speed.clip);
                    }
                }
                // For example, with a heading of 0° and direction 1, the target lies 500 units
                // away at bearing 150°: x = 500·sin 150° = 250 and z = 500·cos 150° ≈ −433
                // relative to the ship.
                if (target_change_trigger_direction == 1)
                {
                    target_x = 500.0f * Mathf.Sin((transform.eulerAngles.y + 150.0f) * 3.1415f / 180) + transform.position.x;
                    target_z = 500.0f * Mathf.Cos((transform.eulerAngles.y + 150.0f) * 3.1415f / 180) + transform.position.z;
                }
                else if (target_change_trigger_direction == 2)
                {
                    target_x = 500.0f * Mathf.Sin((transform.eulerAngles.y - 150.0f) * 3.1415f / 180) + transform.position.x;
                    target_z = 500.0f * Mathf.Cos((transform.eulerAngles.y - 150.0f) * 3.1415f / 180) + transform.position.z;
                }
                else
                {
                    target_x = 500.0f * Mathf.Sin(transform.eulerAngles.y * 3.1415f / 180) + transform.position.x;
                    target_z = 500.0f * Mathf.Cos(transform.eulerAngles.y * 3.1415f / 180) + transform.position.z;
                }
                target_position = new Vector3(target_x, 0, target_z);
                // The direction is consumed here, so the next change falls back to a random target
                // unless it is set again.
                target_change_trigger_direction = 0;
            }
        }
        // In a bonus stage, when carrier_hp_sum_final is exactly 0, the player's ship shows the
        // victory text and plays the win gong once. After 10 s in that state it raises
        // gameend_request. Any frame with a non-zero sum clears the text and restarts the 10 s.
        if (game_manager.gamegod_bonus_stage > 9 && carrier_hp_sum_final == 0.0f && myship_identify == 1)
        {
            if (game_manager.gamegod_bonus_stage < 15)
            {
                ui_text_enemyship_sunk.text = "All Enemy Carriers Sunk!!";
            }
            else
            {
                ui_text_enemyship_sunk.text = "All Enemy Ships Sunk!!";
            }
            zero_carriers_hp_timer += Time.deltaTime;
            if (zero_carriers_hp_timer > 10.0f)
            {
                gameend_request = 1;
            }
            if (sunk_sound_oneshot_ena == 1)
            {
                sound_gong_you_win.PlayOneShot(sound_gong_you_win.clip);
                sunk_sound_oneshot_ena = 0;
            }
        }
        else if (game_manager.gamegod_bonus_stage > 9 && carrier_hp_sum_final != 0.0f && myship_identify == 1)
        {
            ui_text_enemyship_sunk.text = string.Empty;
            zero_carriers_hp_timer = 0.0f;
        }

        float z_check;
        if (ship_HP <= 0.0f)
        {
            // During sinking the ship slerps toward facing straight up at a rate built from
            // Time.time, sinks 0.1 units/s, and has its fire timer pinned far negative.
            // zero_HP_timer measures the time since sinking.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(0.0f, 10000.0f, 0.0f)), Time.time * 0.000005f);
            transform.position = transform.position - new Vector3(0.0f, 0.1f * Time.deltaTime, 0.0f);
            all_fire_control = -1000.0f;
            zero_HP_timer += Time.deltaTime;
            // The map view hides both sunk messages. Otherwise the message for this side is shown
            // and its gong plays once, guarded by sunk_sound_oneshot_ena; the time-out and carrier
            // gongs check the same flag, so whichever fires first clears it for the rest.
            if (camera_position_y < -50.0f)
            {
                ui_text_myship_sunk.text = string.Empty;
                ui_text_enemyship_sunk.text = string.Empty;
            }
            else if (myship_identify == 1)
            {
                ui_text_myship_sunk.text = "Your Ship Sunk!!";
                if (sunk_sound_oneshot_ena == 1)
                {
                    sound_gong_you_lose.PlayOneShot(sound_gong_you_lose.clip);
                    sunk_sound_oneshot_ena = 0;
                }
            }
            else
            {
                ui_text_enemyship_sunk.text = "Opponent Ship Sunk!!";
                if (sunk_sound_oneshot_ena == 1)
                {
                    sound_gong_you_win.PlayOneShot(sound_gong_you_win.clip);
                    sunk_sound_oneshot_ena = 0;
                }
                // In training, the training battle ends 10 s after the opponent sinks.
                if (game_manager.gamegod_training_battle_mode == 1 && zero_HP_timer > 10.0f)
                {
                    OnTrainingBattleFinish();
                }
            }

            // On either ship, the game end is requested 100 s after sinking.
            if (zero_HP_timer > 100.0f)
            {
                gameend_request = 1;
            }
            myship_fire_trigger = 0;
            // Once per sinking, a final explosion is parented at a fixed hull offset and the
            // critical smoke is destroyed if present. Outside training, the exit button is shown.
            if (ship_sink_once_ena == 1)
            {
                g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                g_final_explosion.transform.parent = transform;
                g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, -10.0f);
                g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));


                ship_sink_once_ena = 0;
                if (g_critical_smoke != null)
                {
                    Destroy(g_critical_smoke);
                }
                if (game_manager.gamegod_training_battle_mode == 0)
                {
                    ui_button_exitscene.gameObject.SetActive(true);
                }
            }

            move_speed = 0.0f;
        }
        else
        {
            // While the ship is afloat, the sink timer is reset. In bonus stages 10–14, a point 60
            // units ahead is also tested against the terrain.
            zero_HP_timer = 0.0f;
            if (bonus_stage_game > 9 && bonus_stage_game < 15)
            {
                bonus_stage_game_collision = 0;
                x_check = (transform.position + transform.forward * 60.0f).x;
                z_check = (transform.position + transform.forward * 60.0f).z;
                // The probe's world x and z are shifted by fixed offsets and divided by the
                // terrain size, giving the 0 … 1 coordinates that GetInterpolatedHeight expects. A
                // height above 51 units counts as grounding. This needs an active terrain in the
                // scene, since Terrain.activeTerrain is null without one.
                float terrain_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight((x_check + 2117.0f) / Terrain.activeTerrain.terrainData.size.x, (z_check + 1455.0f) / Terrain.activeTerrain.terrainData.size.z) - 50.0f;
                if (terrain_height > 1.0f)
                {
                    bonus_stage_game_collision = 1;
                }
            }
            // A ram received from the other ship, or a grounding, costs damage once per ship,
            // guarded by collision_receive_ena. The screw factor drops to 0.1, and HP loses 50
            // plus up to 150 more, so a random value of 0.4 costs 110. An explosion is added only
            // if the ship survives; otherwise HP is set to exactly 0 for the sinking code.
            if (collision_receive == 1 || bonus_stage_game_collision == 1)
            {
                if (collision_receive_ena == 1)
                {
                    collision_receive_ena = 0;
                    ship_screw_factor = 0.1f;
                    ship_HP -= 150.0f * UnityEngine.Random.value;
                    ship_HP -= 50.0f;
                    Debug.Log("Big_Collision_Receive and new ship_HP = " + ship_HP.ToString("F1"));
                    if (ship_HP > 0.0f)
                    {
                        sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                        g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, 40.0f);
                        g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    }
                    else
                    {
                        sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                        ship_HP = 0.0f;
                    }
                }
            }

        }

        // HP is clamped at 0 for display. In bonus stages the player's instance also shows the six
        // carrier HP copies, and the opponent's instance clears its HP text from bonus stage 9 up.
        var ship_HP_for_display = ship_HP;
        if (ship_HP_for_display < 0.0f)
        {
            ship_HP_for_display = 0.0f;
        }
        string ship_HP_of_string;
        if (myship_identify == 1)
        {
            ship_HP_of_string = my_ship_text + ship_HP_for_display.ToString("F0");
            if (game_manager.gamegod_bonus_stage > 9)
            {
                ui_text_enemy_carrier_hp.text = "Carriers HP: " + carrier_hp_copy0.ToString("F0") + "/" + carrier_hp_copy1.ToString("F0") + "/" + carrier_hp_copy2.ToString("F0") + "/" + carrier_hp_copy3.ToString("F0") + "/" + carrier_hp_copy4.ToString("F0") + "/" + carrier_hp_copy5.ToString("F0");
            }
        }
        else if (game_manager.gamegod_bonus_stage < 9)
        {
            ship_HP_of_string = enemy_ship_text + ship_HP_for_display.ToString("F0");
        }
        else
        {
            ship_HP_of_string = string.Empty;
        }
        ui_text_HP.text = ship_HP_of_string;
        ui_text_HP.color = Color.yellow;

        // On time-out, the player's instance plays the time-out gong once and, in bonus stages,
        // requests the game end. Both ships stop firing and moving.
        if (gametime_over == 1)
        {
            if (myship_identify == 1 && sunk_sound_oneshot_ena == 1)
            {
                sunk_sound_oneshot_ena = 0;
                sound_gong_timeout.PlayOneShot(sound_gong_timeout.clip);
            }
            if (game_manager.gamegod_bonus_stage > 9 && myship_identify == 1)
            {
                gameend_request = 1;
            }
            all_fire_control = -1000.0f;
            myship_fire_trigger = 0;
            move_speed = 0.0f;
        }

        // The bonus result is computed once per battle, because bonus_calc_enable is cleared
        // first. The panel is moved on screen, and bonus_result_display_status stops ship
        // movement.
        if (gameend_request == 1 && game_manager.gamegod_bonus_stage > 9 && bonus_calc_enable == 1)
        {
            bonus_calc_enable = 0;
            ui_panel_bonus_result_display.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            bonus_result_display_status = 1;
            // Each of the six carriers is graded by its remaining HP. At 0 or below it counts as
            // sunk and is clamped to 0 for display; above 85 it counts as undamaged; anything in
            // between counts as heavily damaged.
            var bonus_win_perfect_number = 0;
            var bonus_win_good_number = 0;
            var bonus_win_none_number = 0;
            //----calc----
            if (carrier_hp_copy0 <= 0.0f)
            {
                bonus_win_perfect_number += 1;
                carrier_hp_copy0 = 0.0f;
            }
            else if (carrier_hp_copy0 > 85.0f)
            {
                bonus_win_none_number += 1;
            }
            else
            {
                bonus_win_good_number += 1;
            }
            if (carrier_hp_copy1 <= 0.0f)
            {
                bonus_win_perfect_number += 1;
                carrier_hp_copy1 = 0.0f;
            }
            else if (carrier_hp_copy1 > 85.0f)
            {
                bonus_win_none_number += 1;
            }
            else
            {
                bonus_win_good_number += 1;
            }
            if (carrier_hp_copy2 <= 0.0f)
            {
                bonus_win_perfect_number += 1;
                carrier_hp_copy2 = 0.0f;
            }
            else if (carrier_hp_copy2 > 85.0f)
            {
                bonus_win_none_number += 1;
            }
            else
            {
                bonus_win_good_number += 1;
            }
            if (carrier_hp_copy3 <= 0.0f)
            {
                bonus_win_perfect_number += 1;
                carrier_hp_copy3 = 0.0f;
            }
            else if (carrier_hp_copy3 > 85.0f)
            {
                bonus_win_none_number += 1;
            }
            else
            {
                bonus_win_good_number += 1;
            }
            if (carrier_hp_copy4 <= 0.0f)
            {
                bonus_win_perfect_number += 1;
                carrier_hp_copy4 = 0.0f;
            }
            else if (carrier_hp_copy4 > 85.0f)
            {
                bonus_win_none_number += 1;
            }
            else
            {
                bonus_win_good_number += 1;
            }
            if (carrier_hp_copy5 <= 0.0f)
            {
                bonus_win_perfect_number += 1;
                carrier_hp_copy5 = 0.0f;
            }
            else if (carrier_hp_copy5 > 85.0f)
            {
                bonus_win_none_number += 1;
            }
            else
            {
                bonus_win_good_number += 1;
            }
            //-----
            if (game_manager.gamegod_bonus_stage > 9 && game_manager.gamegod_bonus_stage < 15)
            {
                // The outcome code is 2 when the player survives with all six carriers sunk, and 1
                // when the player survives with four or five sunk. It is −1 when the player was
                // sunk, whatever the carrier count, and 0 otherwise. Stages 10–14 store it in
                // gamegod_bonus_lastgame_result and stages 30 and up in
                // gamegod_bonus2_lastgame_result; the Japanese branch follows the same rules.
                if (game_manager.gamegod_systemlanguage == 0)
                {
                    if (ship_HP > 0.0f && bonus_win_perfect_number == 6)
                    {
                        battle_result_text = "YOUR PERFECT VICTORY!!";
                        game_manager.gamegod_bonus_lastgame_result = 2;
                    }
                    else if (ship_HP > 0.0f && bonus_win_perfect_number > 3)
                    {
                        battle_result_text = "YOU WON THIS BATTLE!!";
                        game_manager.gamegod_bonus_lastgame_result = 1;
                    }
                    else if (ship_HP <= 0.0f)
                    {
                        battle_result_text = "YOU LOSE THIS BATTLE!!";
                        game_manager.gamegod_bonus_lastgame_result = -1;
                    }
                    else
                    {
                        battle_result_text = "THIS OPERATION WAS FAILED.";
                        game_manager.gamegod_bonus_lastgame_result = 0;
                    }
                }
                else
                {
                    if (ship_HP > 0.0f && bonus_win_perfect_number == 6)
                    {
                        battle_result_text = "あなたの完全勝利です!!";
                        game_manager.gamegod_bonus_lastgame_result = 2;
                    }
                    else if (ship_HP > 0.0f && bonus_win_perfect_number > 3)
                    {
                        battle_result_text = "あなたは勝利しました!!";
                        game_manager.gamegod_bonus_lastgame_result = 1;
                    }
                    else if (ship_HP <= 0.0f)
                    {
                        battle_result_text = "あなたは失敗しました!!";
                        game_manager.gamegod_bonus_lastgame_result = -1;
                    }
                    else
                    {
                        battle_result_text = "この作戦は失敗しました";
                        game_manager.gamegod_bonus_lastgame_result = 0;
                    }
                }
            }
            else if (game_manager.gamegod_bonus_stage > 29)
            {
                if (game_manager.gamegod_systemlanguage == 0)
                {
                    if (ship_HP > 0.0f && bonus_win_perfect_number == 6)
                    {
                        battle_result_text = "YOUR PERFECT VICTORY!!";
                        game_manager.gamegod_bonus2_lastgame_result = 2;
                    }
                    else if (ship_HP > 0.0f && bonus_win_perfect_number > 3)
                    {
                        battle_result_text = "YOU WON THIS BATTLE!!";
                        game_manager.gamegod_bonus2_lastgame_result = 1;
                    }
                    else if (ship_HP <= 0.0f)
                    {
                        battle_result_text = "YOU LOSE THIS BATTLE!!";
                        game_manager.gamegod_bonus2_lastgame_result = -1;
                    }
                    else
                    {
                        battle_result_text = "THIS OPERATION WAS FAILED.";
                        game_manager.gamegod_bonus2_lastgame_result = 0;
                    }
                }
                else
                {
                    if (ship_HP > 0.0f && bonus_win_perfect_number == 6)
                    {
                        battle_result_text = "あなたの完全勝利です!!";
                        game_manager.gamegod_bonus2_lastgame_result = 2;
                    }
                    else if (ship_HP > 0.0f && bonus_win_perfect_number > 3)
                    {
                        battle_result_text = "あなたは勝利しました!!";
                        game_manager.gamegod_bonus2_lastgame_result = 1;
                    }
                    else if (ship_HP <= 0.0f)
                    {
                        battle_result_text = "あなたは失敗しました!!";
                        game_manager.gamegod_bonus2_lastgame_result = -1;
                    }
                    else
                    {
                        battle_result_text = "この作戦は失敗しました";
                        game_manager.gamegod_bonus2_lastgame_result = 0;
                    }
                }
            }

            // A perfect win adds a large bonus the first time at each level (200, 300 or 500) and
            // a smaller one after that (50, 75 or 100); a plain win adds 15, 20 or 30. Wins raise
            // that level's win count and move the next stage up, while failures keep it or lower
            // it. The first-win check runs after the increment, so the large bonus goes to the win
            // that brings the count to 1.
            if (game_manager.gamegod_bonus_stage == 10)
            {
                if (game_manager.gamegod_bonus_lastgame_result == 2)
                {
                    game_manager.gamegod_bonus_level1_win_number += 1;
                    if (game_manager.gamegod_bonus_level1_win_number == 1)
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 200;
                    }
                    else
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 50;
                    }
                    game_manager.gamegod_bonus_nextgame_stage = 1;
                }
                else if (game_manager.gamegod_bonus_lastgame_result == 1)
                {
                    game_manager.gamegod_bonus_level1_win_number += 1;
                    game_manager.gamegod_this_battle_bonus_houdan += 15;
                    game_manager.gamegod_bonus_nextgame_stage = 1;
                }
                else if (game_manager.gamegod_bonus_lastgame_result == 0)
                {
                    game_manager.gamegod_bonus_nextgame_stage = 0;
                }
                else if (game_manager.gamegod_bonus_lastgame_result == -1)
                {
                    game_manager.gamegod_bonus_nextgame_stage = 0;
                }
            }
            else if (game_manager.gamegod_bonus_stage == 11)
            {
                if (game_manager.gamegod_bonus_lastgame_result == 2)
                {
                    game_manager.gamegod_bonus_level2_win_number += 1;
                    if (game_manager.gamegod_bonus_level2_win_number == 1)
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 300;
                    }
                    else
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 75;
                    }
                    game_manager.gamegod_bonus_nextgame_stage = 2;
                }
                else if (game_manager.gamegod_bonus_lastgame_result == 1)
                {
                    game_manager.gamegod_bonus_level2_win_number += 1;
                    game_manager.gamegod_this_battle_bonus_houdan += 20;
                    game_manager.gamegod_bonus_nextgame_stage = 2;
                }
                else if (game_manager.gamegod_bonus_lastgame_result == 0)
                {
                    game_manager.gamegod_bonus_nextgame_stage = 1;
                }
                else if (game_manager.gamegod_bonus_lastgame_result == -1)
                {
                    game_manager.gamegod_bonus_nextgame_stage = 0;
                }
            }
            else if (game_manager.gamegod_bonus_stage == 12)
            {
                if (game_manager.gamegod_bonus_lastgame_result == 2)
                {
                    game_manager.gamegod_bonus_level3_win_number += 1;
                    if (game_manager.gamegod_bonus_level3_win_number == 1)
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 500;
                    }
                    else
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 100;
                    }
                    game_manager.gamegod_bonus_nextgame_stage = 2;
                }
                else if (game_manager.gamegod_bonus_lastgame_result == 1)
                {
                    game_manager.gamegod_bonus_level3_win_number += 1;
                    game_manager.gamegod_this_battle_bonus_houdan += 30;

                    game_manager.gamegod_bonus_nextgame_stage = 2;
                }
                else if (game_manager.gamegod_bonus_lastgame_result == 0)
                {
                    game_manager.gamegod_bonus_nextgame_stage = 1;
                }
                else if (game_manager.gamegod_bonus_lastgame_result == -1)
                {
                    game_manager.gamegod_bonus_nextgame_stage = 1;
                }
            }
            // Stages 30–32 repeat the same table on the bonus2 counters.
            if (game_manager.gamegod_bonus_stage == 30)
            {
                if (game_manager.gamegod_bonus2_lastgame_result == 2)
                {
                    game_manager.gamegod_bonus2_level1_win_number += 1;
                    if (game_manager.gamegod_bonus2_level1_win_number == 1)
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 200;
                    }
                    else
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 50;
                    }
                    game_manager.gamegod_bonus2_nextgame_stage = 1;
                }
                else if (game_manager.gamegod_bonus2_lastgame_result == 1)
                {
                    game_manager.gamegod_bonus2_level1_win_number += 1;
                    game_manager.gamegod_this_battle_bonus_houdan += 15;
                    game_manager.gamegod_bonus2_nextgame_stage = 1;
                }
                else if (game_manager.gamegod_bonus2_lastgame_result == 0)
                {
                    game_manager.gamegod_bonus2_nextgame_stage = 0;
                }
                else if (game_manager.gamegod_bonus2_lastgame_result == -1)
                {
                    game_manager.gamegod_bonus2_nextgame_stage = 0;
                }
            }
            else if (game_manager.gamegod_bonus_stage == 31)
            {
                if (game_manager.gamegod_bonus2_lastgame_result == 2)
                {
                    game_manager.gamegod_bonus2_level2_win_number += 1;
                    if (game_manager.gamegod_bonus2_level2_win_number == 1)
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 300;
                    }
                    else
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 75;
                    }
                    game_manager.gamegod_bonus2_nextgame_stage = 2;
                }
                else if (game_manager.gamegod_bonus2_lastgame_result == 1)
                {
                    game_manager.gamegod_bonus2_level2_win_number += 1;
                    game_manager.gamegod_this_battle_bonus_houdan += 20;
                    game_manager.gamegod_bonus2_nextgame_stage = 2;
                }
                else if (game_manager.gamegod_bonus2_lastgame_result == 0)
                {
                    game_manager.gamegod_bonus2_nextgame_stage = 1;
                }
                else if (game_manager.gamegod_bonus2_lastgame_result == -1)
                {
                    game_manager.gamegod_bonus2_nextgame_stage = 0;
                }
            }
            else if (game_manager.gamegod_bonus_stage == 32)
            {
                if (game_manager.gamegod_bonus2_lastgame_result == 2)
                {
                    game_manager.gamegod_bonus2_level3_win_number += 1;
                    if (game_manager.gamegod_bonus2_level3_win_number == 1)
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 500;
                    }
                    else
                    {
                        game_manager.gamegod_this_battle_bonus_houdan += 100;
                    }
                    game_manager.gamegod_bonus2_nextgame_stage = 2;
                }
                else if (game_manager.gamegod_bonus2_lastgame_result == 1)
                {
                    game_manager.gamegod_bonus2_level3_win_number += 1;
                    game_manager.gamegod_this_battle_bonus_houdan += 30;
                    game_manager.gamegod_bonus2_nextgame_stage = 2;
                }
                else if (game_manager.gamegod_bonus2_lastgame_result == 0)
                {
                    game_manager.gamegod_bonus2_nextgame_stage = 1;
                }
                else if (game_manager.gamegod_bonus2_lastgame_result == -1)
                {
                    game_manager.gamegod_bonus2_nextgame_stage = 1;
                }
            }
            // damage_text grades the player's ship by HP: sunk at 0 or below (HP is also set to 0
            // for the text), serious up to 30, half up to 70, and slight above that.
            string damage_text;
            var bonus_total_win_number = game_manager.gamegod_bonus_level1_number + game_manager.gamegod_bonus_level2_number + game_manager.gamegod_bonus_level3_number;
            var bonus_total_battle_number = game_manager.gamegod_bonus_level1_win_number + game_manager.gamegod_bonus_level2_win_number + game_manager.gamegod_bonus_level3_win_number;
            var bonus_total_win_number2 = game_manager.gamegod_bonus2_level1_number + game_manager.gamegod_bonus2_level2_number + game_manager.gamegod_bonus2_level3_number;
            var bonus_total_battle_number2 = game_manager.gamegod_bonus2_level1_win_number + game_manager.gamegod_bonus2_level2_win_number + game_manager.gamegod_bonus2_level3_win_number;
            if (game_manager.gamegod_systemlanguage == 0)
            {
                if (ship_HP <= 0.0f)
                {
                    ship_HP = 0.0f;
                    damage_text = "  : Your Battleship was sunk";
                }
                else if (ship_HP <= 30f)
                {
                    damage_text = "  : Your Battleship has serious damage";
                }
                else if (ship_HP <= 70f)
                {
                    damage_text = "  : Your Battleship has half damage";
                }
                else
                {
                    damage_text = "  : Your Battleship has slight damage";
                }

                // Stages 10–14 show the first series' totals, and stages above 25 show the bonus2
                // totals.
                if (game_manager.gamegod_bonus_stage > 9 && game_manager.gamegod_bonus_stage < 15)
                {
                    ui_text_bonus_result_detail.text = battle_result_text + damage_text + "\n\n   YOUR BATTLESHIP HIT POINT = " + ship_HP.ToString("F0") + "\n   ENEMY CARRIER : SUNK = " + bonus_win_perfect_number.ToString() + "  : BIG DAMAGE = " + bonus_win_good_number.ToString() + "  : NO DAMAGE = " + bonus_win_none_number.ToString() + "\n   YOUR BONUS SHELLS FROM THIS BATTLE =  " + game_manager.gamegod_this_battle_bonus_houdan.ToString();
                    ui_text_bonus_result_history.text = "HISTORY of Bonus Stage Battle: " + "\n\n   TOTAL  BATTLE NUMBER = " + bonus_total_win_number.ToString() + "  , TOTAL  BATTLE WIN NUMBER = " + bonus_total_battle_number.ToString() + "\n\n   LEVEL1 BATTLE NUMBER = " + game_manager.gamegod_bonus_level1_number.ToString() + "  , LEVEL1 BATTLE WIN NUMBER = " + game_manager.gamegod_bonus_level1_win_number.ToString() + "\n   LEVEL2 BATTLE NUMBER = " + game_manager.gamegod_bonus_level2_number.ToString() + "  , LEVEL2 BATTLE WIN NUMBER = " + game_manager.gamegod_bonus_level2_win_number.ToString() + "\n   LEVEL3 BATTLE NUMBER = " + game_manager.gamegod_bonus_level3_number.ToString() + "  , LEVEL3 BATTLE WIN NUMBER = " + game_manager.gamegod_bonus_level3_win_number.ToString();
                }
                else if (game_manager.gamegod_bonus_stage > 25)
                {
                    ui_text_bonus_result_detail.text = battle_result_text + damage_text + "\n\n   YOUR BATTLESHIP HIT POINT = " + ship_HP.ToString("F0") + "\n   ENEMY CARRIER : SUNK = " + bonus_win_perfect_number.ToString() + "  : BIG DAMAGE = " + bonus_win_good_number.ToString() + "  : NO DAMAGE = " + bonus_win_none_number.ToString() + "\n   YOUR BONUS SHELLS FROM THIS BATTLE =  " + game_manager.gamegod_this_battle_bonus_houdan.ToString();
                    ui_text_bonus_result_history.text = "HISTORY of Bonus Stage Battle: " + "\n\n   TOTAL  BATTLE2 NUMBER = " + bonus_total_win_number2.ToString() + "  , TOTAL  BATTLE WIN NUMBER = " + bonus_total_battle_number2.ToString() + "\n\n   LEVEL1 BATTLE2 NUMBER = " + game_manager.gamegod_bonus2_level1_number.ToString() + "  , LEVEL1 BATTLE2 WIN NUMBER = " + game_manager.gamegod_bonus2_level1_win_number.ToString() + "\n   LEVEL2 BATTLE2 NUMBER = " + game_manager.gamegod_bonus2_level2_number.ToString() + "  , LEVEL2 BATTLE2 WIN NUMBER = " + game_manager.gamegod_bonus2_level2_win_number.ToString() + "\n   LEVEL3 BATTLE2 NUMBER = " + game_manager.gamegod_bonus2_level3_number.ToString() + "  , LEVEL3 BATTLE2 WIN NUMBER = " + game_manager.gamegod_bonus2_level3_win_number.ToString();
                }
            }
            else
            {
                if (ship_HP <= 0.0f)
                {
                    ship_HP = 0.0f;
                    damage_text = "  : あなたの戦艦は撃沈されました。";
                }
                else if (ship_HP <= 30f)
                {
                    damage_text = "  : あなたの戦艦の被害は大破です。";
                }
                else if (ship_HP <= 70f)
                {
                    damage_text = "  : あなたの戦艦の被害は中破です。";
                }
                else
                {
                    damage_text = "  : あなたの戦艦の被害は軽微です。";
                }
                // GameObject.Find needs an active object named Button_goto_main_menu with a child
                // named Text that carries a Text component; if any of these is missing, this line
                // throws NullReferenceException.
                GameObject.Find("Button_goto_main_menu").transform.Find("Text").gameObject.GetComponent<Text>().text = "次へ";
                ui_text_bonus_result_title.text = "特別作戦結果";
                if (game_manager.gamegod_bonus_stage > 9 && game_manager.gamegod_bonus_stage < 15)
                {
                    ui_text_bonus_result_detail.text = battle_result_text + "\n\n   あなたの戦艦HP = " + ship_HP.ToString("F0") + damage_text + "\n   敵空母部隊状況 : 撃沈 = " + bonus_win_perfect_number.ToString() + "  : 大破 = " + bonus_win_good_number.ToString() + "  : 被害無し = " + bonus_win_none_number.ToString() + "\n   獲得ボーナス砲弾数： " + game_manager.gamegod_this_battle_bonus_houdan.ToString();
                    ui_text_bonus_result_history.text = "特別作戦作戦履歴: " + "\n\n   特別作戦参加数合計 = " + bonus_total_win_number.ToString() + "  , 特別作戦勝利数= " + bonus_total_battle_number.ToString() + "\n\n   レベル１作戦参加数 = " + game_manager.gamegod_bonus_level1_number.ToString() + "  , レベル１作戦勝利数 = " + game_manager.gamegod_bonus_level1_win_number.ToString() + "\n   レベル２作戦参加数 = " + game_manager.gamegod_bonus_level2_number.ToString() + "  , レベル２作戦勝利数 = " + game_manager.gamegod_bonus_level2_win_number.ToString() + "\n   レベル３作戦参加数 = " + game_manager.gamegod_bonus_level3_number.ToString() + "  , レベル３作戦勝利数 = " + game_manager.gamegod_bonus_level3_win_number.ToString();
                }
                else if (game_manager.gamegod_bonus_stage > 25)
                {
                    ui_text_bonus_result_detail.text = battle_result_text + "\n\n   あなたの戦艦HP = " + ship_HP.ToString("F0") + damage_text + "\n   敵空母部隊状況 : 撃沈 = " + bonus_win_perfect_number.ToString() + "  : 大破 = " + bonus_win_good_number.ToString() + "  : 被害無し = " + bonus_win_none_number.ToString() + "\n   獲得ボーナス砲弾数： " + game_manager.gamegod_this_battle_bonus_houdan.ToString();
                    ui_text_bonus_result_history.text = "特別作戦作戦履歴: " + "\n\n   特別作戦参加数合計 = " + bonus_total_win_number2.ToString() + "  , 特別作戦勝利数= " + bonus_total_battle_number2.ToString() + "\n\n   レベル１作戦参加数 = " + game_manager.gamegod_bonus2_level1_number.ToString() + "  , レベル１作戦勝利数 = " + game_manager.gamegod_bonus2_level1_win_number.ToString() + "\n   レベル２作戦参加数 = " + game_manager.gamegod_bonus2_level2_number.ToString() + "  , レベル２作戦勝利数 = " + game_manager.gamegod_bonus2_level2_win_number.ToString() + "\n   レベル３作戦参加数 = " + game_manager.gamegod_bonus2_level3_number.ToString() + "  , レベル３作戦勝利数 = " + game_manager.gamegod_bonus2_level3_win_number.ToString();
                }
            }
        }

        // This draws the player's scope view. The enemy's offset from the aim point is turned into
        // the aim's own frame. The range is the aim-to-enemy distance, and the angle is the
        // aim-to-enemy bearing minus the firing bearing, so x runs across the line of fire and z
        // along it.
        if (myship_identify == 1)
        {
            float target_error_range;
            float enemy_ship_angle, error_x, disp_x, error_z, disp_y;

            if (bonus_stage_game < 9)
            {

                target_error_range = Vector3.Distance(g_enemy_battleship.transform.position, g_fire_target.transform.position);
                enemy_ship_angle = g_enemy_battleship.transform.rotation.eulerAngles.y;

                sprite_yamato_angle = Quaternion.LookRotation(g_fire_target.transform.position - transform.position).eulerAngles.y;

                target_to_enemy_angle = Quaternion.LookRotation(g_enemy_battleship.transform.position - g_fire_target.transform.position).eulerAngles.y;

                error_x = target_error_range * Mathf.Sin((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180.0f);
                error_z = target_error_range * Mathf.Cos((target_to_enemy_angle - sprite_yamato_angle) * 3.1415f / 180.0f);

                // The scope uses 0.2 pixels per unit around the centre (−326, 143). The enemy
                // sprite shows only inside −366 … −286 by 99.5 … 187.5, rotated to the enemy's
                // heading relative to the line of fire; otherwise an arrow at the centre points
                // toward the enemy. An enemy 100 units straight beyond the aim point gives disp_y
                // = 163, inside the box; at 300 units disp_y = 203, so the arrow shows instead.
                disp_x = error_x * 0.2f - 326;
                disp_y = error_z * 0.2f + 143.0f;


                if (disp_x < -286 && disp_x > -366 && disp_y < 187.5f && disp_y > 99.5f)
                {
                    ui_enemy_yamato_image.enabled = true;
                    ui_enemy_arrow.enabled = false;
                    ui_enemy_yamato_image.rectTransform.localPosition = new Vector3(disp_x, disp_y, 0.0f);
                    ui_enemy_yamato_image.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, -enemy_ship_angle + sprite_yamato_angle);
                }
                else
                {
                    ui_enemy_yamato_image.enabled = false;
                    ui_enemy_arrow.enabled = true;

                    ui_enemy_arrow.rectTransform.localPosition = new Vector3(-326.0f, 143.0f, 0.0f);
                    ui_enemy_arrow.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, -target_to_enemy_angle + sprite_yamato_angle);
                }

                // The top-view icon is rotated by the bearing to the enemy minus the heading,
                // which is the enemy's bearing relative to the bow.
                var direc = Quaternion.LookRotation(g_enemy_battleship.transform.position - transform.position);
                ship_direction_indication = direc.eulerAngles.y;
                ui_my_yamato_top_image.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, ship_direction_indication - transform.eulerAngles.y);
            }
            else
            {
                // In bonus stages the carriers are drawn by carriers_display_in_raders, and the
                // icon points to the aim point instead.
                carriers_display_in_raders();
                var direc = Quaternion.LookRotation(g_fire_target.transform.position - transform.position);
                ship_direction_indication = direc.eulerAngles.y;
                ui_my_yamato_top_image.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, ship_direction_indication - transform.eulerAngles.y);
            }
            //------------
            camera_mode_copy = Camera.main.GetComponent<CameraControl>().camera_mode;
            // On the first map-view frame (camera y below −50), guarded by camera_map_mode_once,
            // the battle HUD is hidden and the map panels and quit button are shown. Otherwise
            // camera mode 2 shows the aiming HUD, and any other mode hides the aiming pieces.
            if (camera_position_y < -50.0f && camera_map_mode_once == 1)
            {
                camera_map_mode_once = 0;
                ui_yoko_target_line.gameObject.SetActive(false);
                ui_tate_target_line.gameObject.SetActive(false);
                ui_text_distance.gameObject.SetActive(false);
                ui_text_firelength.gameObject.SetActive(false);
                ui_text_HP.gameObject.SetActive(false);
                ui_slider_my.gameObject.SetActive(false);
                ui_slider_enemy.gameObject.SetActive(false);
                ui_HUD_circle1.enabled = false;
                ui_HUD_circle2.enabled = false;
                ui_tate_target_line.enabled = false;
                ui_yoko_target_line.enabled = false;
                ui_yoko_target_line2.enabled = false;
                ui_text_myship_status.gameObject.SetActive(false);
                ui_text_enemyship_status.gameObject.SetActive(false);
                ui_text_opp_ship_view.gameObject.SetActive(false);
                ui_text_your_ship_view.gameObject.SetActive(false);
                ui_text_view_control_stick.gameObject.SetActive(false);
                ui_text_FPS.gameObject.SetActive(false);
                ui_joystick_sight_ctl.transform.localPosition = new Vector2(800.0f, 0.0f);

                ui_map_panel_left.enabled = true;
                ui_map_panel_right.enabled = true;

                ui_button_exitscene.gameObject.SetActive(false);
                ui_button_quit.gameObject.SetActive(true);
            }
            else if (camera_mode_copy != 2)
            {
                ui_text_distance.gameObject.SetActive(false);
                ui_text_firelength.gameObject.SetActive(false);
                ui_HUD_circle1.enabled = false;
                ui_HUD_circle2.enabled = false;
                ui_tate_target_line.enabled = false;
                ui_yoko_target_line.enabled = false;
                ui_yoko_target_line2.enabled = false;
            }
            else
            {
                ui_yoko_target_line.gameObject.SetActive(true);
                ui_tate_target_line.gameObject.SetActive(true);
                ui_text_distance.gameObject.SetActive(true);
                ui_text_firelength.gameObject.SetActive(true);
                ui_text_HP.gameObject.SetActive(true);
                ui_slider_my.gameObject.SetActive(true);
                ui_slider_enemy.gameObject.SetActive(true);
                ui_HUD_circle1.enabled = true;
                ui_HUD_circle2.enabled = true;
                ui_tate_target_line.enabled = true;
                ui_yoko_target_line.enabled = true;
                ui_yoko_target_line2.enabled = true;
                ui_map_panel_left.enabled = false;
                ui_map_panel_right.enabled = false;
                ui_button_quit.gameObject.SetActive(false);
            }
            // The range lines move up 1 pixel per 20 units, with labels 15 pixels above them. The
            // aim line on the right follows my_fire_distance, and the enemy line on the left
            // follows enemy_distance.
            ui_yoko_target_line.rectTransform.localPosition = new Vector3(92.0f, my_fire_distance / 20.0f, 0.0f);
            ui_yoko_target_line2.rectTransform.localPosition = new Vector3(-88.0f, enemy_distance / 20.0f, 0.0f);
            ui_text_firelength.rectTransform.localPosition = new Vector3(112.0f, 15.0f + my_fire_distance / 20.0f, 0.0f);
            ui_text_distance.rectTransform.localPosition = new Vector3(-82.0f, 15.0f + enemy_distance / 20.0f, 0.0f);
            // The HP slider maps 0 … 100 HP onto 0 … 1, clamping values outside that range.
            var slider_ship_HP = ship_HP;
            if (ship_HP < 0.0f)
            {
                slider_ship_HP = 0.0f;
            }
            if (ship_HP > 100.0f)
            {
                slider_ship_HP = 100.0f;
            }
            ui_slider_my.value = slider_ship_HP / 100.0f;
        }
        else
        {

            // The opponent's instance reads the camera height itself and hides its HP text and
            // slider in the map view. Its slider is updated only outside bonus stages.
            camera_position_y = Camera.main.transform.position.y;
            if (camera_position_y < -50.0f)
            {
                ui_text_HP.enabled = false;
                ui_slider_enemy.enabled = false;
            }
            else
            {
                ui_text_HP.enabled = true;
                ui_slider_enemy.enabled = true;
            }
            if (bonus_stage_game < 9)
            {
                float slider_ship_HP = ship_HP;
                if (ship_HP < 0.0f)
                {
                    slider_ship_HP = 0.0f;
                }
                if (ship_HP > 100.0f)
                {
                    slider_ship_HP = 100.0f;
                }
                ui_slider_enemy.value = slider_ship_HP / 100.0f;
            }
        }
        // Outside bonus stages this checks for a ram. The point 70 units ahead of this ship is
        // taken into the other ship's local space. The ram counts if the ships are close (110
        // units for the player, 80 for the opponent) and that point lies within the other hull's
        // lateral band (±8 or ±10). collision_send_ena limits it to once per ship; the rammer's
        // screw factor drops to 0.1, and OnCollisionReceive is called on the rammed ship.
        if (bonus_stage_game < 9)
        {
            if (myship_identify == 1)
            {
                if (Vector3.Distance(g_enemy_battleship.transform.position, transform.position) < 110)
                {
                    var ship_relative_position = g_enemy_battleship.transform.InverseTransformPoint(transform.position + transform.forward * 70.0f);
                    if (ship_relative_position.x < 8.0f && ship_relative_position.x > -8.0f && collision_send_ena == 1)
                    {
                        sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                        ship_screw_factor = 0.1f;
                        collision_send_ena = 0;
                        g_enemy_battleship.GetComponent<ship_navigate>().OnCollisionReceive();
                        // The rammer loses up to 100 HP, so a random value of 0.3 costs 30. The
                        // explosion is added only if the ship is still afloat.
                        ship_HP -= 100.0f * UnityEngine.Random.value;
                        if (ship_HP > 0.0f)
                        {
                            g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                        }
                    }
                }
            }
            else
            {
                if (Vector3.Distance(g_my_battleship.transform.position, transform.position) < 80)
                {
                    var ship_relative_position = g_my_battleship.transform.InverseTransformPoint(transform.position + transform.forward * 70.0f);
                    if (ship_relative_position.x < 10.0f && ship_relative_position.x > -10.0f && collision_send_ena == 1)
                    {
                        sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                        ship_screw_factor = 0.1f;
                        collision_send_ena = 0;
                        g_my_battleship.GetComponent<ship_navigate>().OnCollisionReceive();
                        ship_HP -= 100.0f * UnityEngine.Random.value;
                        if (ship_HP > 0.0f)
                        {
                            g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                            g_final_explosion.transform.parent = transform;
                            g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, 60.0f);
                            g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                        }
                    }
                }
            }

        }
        else if (bonus_stage_game > 9)
        {
            // In bonus stages, carrier_collision_detect_scan picks one carrier per frame in turn,
            // so each carrier is checked every sixth frame. All six share collision_send_ena, so
            // the first carrier rammed clears it for the rest.
            carrier_hp_slider_disp();
            if (carrier_collision_detect_scan == 0 && Vector3.Distance(g_carrier_0.transform.position, transform.position) < 110.0f)
            {
                var carrier_relative_position = g_carrier_0.transform.InverseTransformPoint(transform.position + transform.forward * 70.0f);
                if (carrier_relative_position.x < 8.0f && carrier_relative_position.x > -8.0f && collision_send_ena == 1)
                {
                    sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                    ship_screw_factor = 0.1f;
                    collision_send_ena = 0;
                    g_carrier_0.GetComponent<carrier_control>().OnCollisionReceive();
                    ship_HP -= 100.0f * UnityEngine.Random.value;
                    if (ship_HP > 0.0f)
                    {
                        g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, 60.0f);
                        g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    }
                }
            }
            if (carrier_collision_detect_scan == 1 && Vector3.Distance(g_carrier_1.transform.position, transform.position) < 110.0f)
            {
                var carrier_relative_position = g_carrier_1.transform.InverseTransformPoint(transform.position + transform.forward * 70.0f);
                if (carrier_relative_position.x < 8.0f && carrier_relative_position.x > -8.0f && collision_send_ena == 1)
                {
                    sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                    ship_screw_factor = 0.1f;
                    collision_send_ena = 0;
                    g_carrier_1.GetComponent<carrier_control>().OnCollisionReceive();
                    ship_HP -= 100.0f * UnityEngine.Random.value;
                    if (ship_HP > 0.0f)
                    {
                        g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, 60.0f);
                        g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    }
                }
            }
            if (carrier_collision_detect_scan == 2 && Vector3.Distance(g_carrier_2.transform.position, transform.position) < 110.0f)
            {
                var carrier_relative_position = g_carrier_2.transform.InverseTransformPoint(transform.position + transform.forward * 70.0f);
                if (carrier_relative_position.x < 8.0f && carrier_relative_position.x > -8.0f && collision_send_ena == 1)
                {
                    sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                    ship_screw_factor = 0.1f;
                    collision_send_ena = 0;
                    g_carrier_2.GetComponent<carrier_control>().OnCollisionReceive();
                    ship_HP -= 100.0f * UnityEngine.Random.value;
                    if (ship_HP > 0.0f)
                    {
                        g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, 60.0f);
                        g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    }
                }
            }
            if (carrier_collision_detect_scan == 3 && Vector3.Distance(g_carrier_3.transform.position, transform.position) < 110.0f)
            {
                var carrier_relative_position = g_carrier_3.transform.InverseTransformPoint(transform.position + transform.forward * 70.0f);
                if (carrier_relative_position.x < 8.0f && carrier_relative_position.x > -8.0f && collision_send_ena == 1)
                {
                    sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                    ship_screw_factor = 0.1f;
                    collision_send_ena = 0;
                    g_carrier_3.GetComponent<carrier_control>().OnCollisionReceive();
                    ship_HP -= 100.0f * UnityEngine.Random.value;
                    if (ship_HP > 0.0f)
                    {
                        g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, 60.0f);
                        g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    }
                }
            }
            if (carrier_collision_detect_scan == 4 && Vector3.Distance(g_carrier_4.transform.position, transform.position) < 110.0f)
            {
                var carrier_relative_position = g_carrier_4.transform.InverseTransformPoint(transform.position + transform.forward * 70.0f);
                if (carrier_relative_position.x < 8.0f && carrier_relative_position.x > -8.0f && collision_send_ena == 1)
                {
                    sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                    ship_screw_factor = 0.1f;
                    collision_send_ena = 0;
                    g_carrier_4.GetComponent<carrier_control>().OnCollisionReceive();
                    ship_HP -= 100.0f * UnityEngine.Random.value;
                    if (ship_HP > 0.0f)
                    {
                        g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, 60.0f);
                        g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    }
                }
            }
            if (carrier_collision_detect_scan == 5 && Vector3.Distance(g_carrier_5.transform.position, transform.position) < 110.0f)
            {
                var carrier_relative_position = g_carrier_5.transform.InverseTransformPoint(transform.position + transform.forward * 70.0f);
                if (carrier_relative_position.x < 8.0f && carrier_relative_position.x > -8.0f && collision_send_ena == 1)
                {
                    sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                    ship_screw_factor = 0.1f;
                    collision_send_ena = 0;
                    g_carrier_5.GetComponent<carrier_control>().OnCollisionReceive();
                    ship_HP -= 100.0f * UnityEngine.Random.value;
                    if (ship_HP > 0.0f)
                    {
                        g_final_explosion = Instantiate(prefab_final_explosion, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition = new Vector3(0.0f, 5.0f, 60.0f);
                        g_final_explosion.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                    }
                }
            }
            carrier_collision_detect_scan++;
            if (carrier_collision_detect_scan > 5)
            {
                carrier_collision_detect_scan = 0;
            }
        }
        // This feeds the FPS readout. Once per second of Time.time on the player's ship, the frame
        // count is shown in debug mode and reset. nextTime advances by exactly one, so sampling
        // stays on whole-second steps even when a frame overshoots.
        framecount++;
        if (Time.time >= nextTime && myship_identify == 1)
        {
            if (game_manager.gamegod_debug_debugmode == 1)
            {
                ui_text_FPS.text = framecount.ToString();
            }
            framecount = 0;
            nextTime += 1.0f;
        }
    }
}
