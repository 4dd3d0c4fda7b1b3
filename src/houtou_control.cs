/*
 * Aims and fires one ship turret each frame, as a turret of the player's ship or of an enemy
 * depending on the parent object's name. Start finds the child cannon and cover, picks the target
 * and starting rounds, and puts the turret in one of three slots by its local z. The first Update
 * swaps covers for ships whose ship_navigate.myship is 1 and reloads own-ship counts from
 * ship_navigate. Every frame the turret turns toward the target and reads a damage code into
 * failure flags. Inside its arc it fires a ballistic shot on a 3-second timer, and outside it is
 * turned by a fixed formula. Remaining rounds and readiness bits go back to ship_navigate and the
 * UI texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class houtou_control : MonoBehaviour {

	/// <summary>
	/// Child cannon found by name in Start; each shot sets its pitch, and its transform places the
	/// muzzle flash and shells.
	/// </summary>
	public GameObject g_canon;
	/// <summary>
	/// Aim point: the own ship for enemy turrets, and a separately named target object for own-ship
	/// turrets.
	/// </summary>
	public GameObject g_fire_target;
	public GameObject g_parent_battleship;
	public GameObject g_yamato_houtou_cover;
	public GameObject prefab_fire_particle;
	public GameObject prefab_enemy_houdan;
	public GameObject prefab_iowa_houtou_cover;
	public GameObject g_iowa_houtou_cover;
	/// <summary>
	/// Set to the turret rotation on each frame the turret is inside its firing arc.
	/// </summary>
	public Quaternion limit_quaternion;

	/// <summary>
	/// Starting rounds per turret; the own-ship count is replaced in the first Update by
	/// ship_navigate's initial values.
	/// </summary>
	public const int MY_HOUDAN_NUMBER_PER_CANON = 5;
	public const int ENEMY_HOUDAN_NUMBER_PER_CANON = 30;
	public const int ENEMY_HOUDAN_NUMBER_UP_PER_CANON = 50;
	/// <summary>
	/// Accumulates Time.deltaTime; a value of zero marks the first Update.
	/// </summary>
	public  float running_time;
	/// <summary>
	/// Reload countdown in seconds; it runs only while the turret is inside its arc and is reset to
	/// 3 after each shot.
	/// </summary>
	public  float fire_time;
	public  float second_timer;
	public  float gravity_acceleration;
	public  float houdan_initial_speed;
	public  float upper_angle_degree;
	public  float houtou_y_angle;
	public  float houtou_y_eulerAngle;
	public  float fire_distance;
	public  float upper_angle;
	public  float upper_height;
	public  float inner_asin;
	public  float expected_move_distance;
	/// <summary>
	/// 1 when the parent is named myyamato, else 0; selects target, rounds, error model and whether
	/// the UI is updated.
	/// </summary>
	public  int myship_identify;
	/// <summary>
	/// 1 for a turret behind the ship's origin (local z &lt; 0), which uses the rear firing arc and
	/// the third UI slot.
	/// </summary>
	public  int rear_identify;
	public  int front_houtou_houdan_num;
	public  int rear_houtou_houdan_num;
	public  float initial_angle;
	public  float enemy_ship_speed;
	/// <summary>
	/// For front turrets, 0 when local z &gt; 25 and 1 otherwise; rear turrets leave it at 0, and
	/// every read of it is guarded by rear_identify == 0.
	/// </summary>
	public  int front_battery_order;
	public  Text ui_text_1st_battery;
	public  Text ui_text_2nd_battery;
	public  Text ui_text_3rd_battery;
	/// <summary>
	/// 3 for a front turret in arc with rounds left, 4 for a rear one, 0 otherwise; it feeds the
	/// shared bitmask on the next frame.
	/// </summary>
	public  int myship_houtou_status;
	/// <summary>
	/// Failure flags for the three slots; each instance sets only the flag of its own slot.
	/// </summary>
	public  int gun1_fail;
	public  int gun2_fail;
	public  int gun3_fail;
	/// <summary>
	/// Once 1, aiming and firing stop and the last branch of Update takes over.
	/// </summary>
	public  int thisgun_fail;
	/// <summary>
	/// Makes the random orientation of a failed turret happen only once.
	/// </summary>
	public  int gun_fail_model_enable;
	private int triple_shot;
	/// <summary>
	/// Each axis of a side shell's random rotation gets up to ±2.5 degrees times
	/// triple_gun_error_factor.
	/// </summary>
	public const float TRIPLE_GUN_ERROR_ANGLE_MAX = 5.0f;
	private float triple_gun_error_factor;
	/// <summary>
	/// Parent's ship_navigate, cached in Start and used to publish rounds and status.
	/// </summary>
	private ship_navigate sngt;
	// Use this for initialization
	void Start () {
		g_canon = this.gameObject.transform.Find ("yamato main cannon rev4 151014").gameObject;
        
		g_parent_battleship = this.transform.parent.gameObject;
		g_yamato_houtou_cover = this.gameObject.transform.Find ("yamato_houtou 151109 R4").gameObject;
		if (g_yamato_houtou_cover == null) {
			Debug.Log ("can'd find child houtou cover");
		}
		initial_angle = this.transform.eulerAngles.y;
		myship_identify = 0;
        
		// The parent's name alone decides whether this is an own-ship turret.
		if (g_parent_battleship.transform.name == "myyamato") {
			myship_identify = 1;
		}
        
		// Enemy turrets aim at the own ship and start with a lead speed of 10; own-ship turrets
		// keep a speed of 0.
		if (myship_identify == 0) {
			g_fire_target = GameObject.Find ("myyamato");
			enemy_ship_speed = 10;
			front_houtou_houdan_num = ENEMY_HOUDAN_NUMBER_PER_CANON;
			rear_houtou_houdan_num = ENEMY_HOUDAN_NUMBER_PER_CANON;

		} else {
			g_fire_target = GameObject.Find ("myyamato_fire_target_null");
			enemy_ship_speed = 0;
			front_houtou_houdan_num = MY_HOUDAN_NUMBER_PER_CANON;
			rear_houtou_houdan_num = MY_HOUDAN_NUMBER_PER_CANON;
		}
		sngt = g_parent_battleship.GetComponent<ship_navigate> ();
        
		triple_gun_error_factor = 1.0f;
        
		rear_identify = 0;
		// Slot from local z: below 0 is rear, above 25 is slot one, 0 to 25 is slot two; e.g. z
		// 35.9 gives slot one, z 23.4 slot two.
		if (this.transform.localPosition.z < 0) {
			rear_identify = 1;
		} else if (this.transform.localPosition.z > 25f) {
			front_battery_order = 0;
		} else {
			front_battery_order = 1;
		}
		gun1_fail = 0;
		gun2_fail = 0;
		gun3_fail = 0;
		thisgun_fail = 0;
		gun_fail_model_enable = 1;
		triple_shot = 0;
		running_time = 0f;
		fire_time = 3.0f;
		gravity_acceleration = 5.0f;
		houdan_initial_speed = 100.0f;
		upper_height = 240.0f;
		second_timer = 0.0f;
		limit_quaternion = this.transform.rotation;

		// Only own-ship turrets write their starting count into the UI text of their slot.
		if (myship_identify == 1) {
			if (rear_identify == 0) {
				if (front_battery_order == 0) {
					ui_text_1st_battery.text = front_houtou_houdan_num.ToString ();
				} else {
					ui_text_2nd_battery.text = front_houtou_houdan_num.ToString ();
				}
			} else {
				ui_text_3rd_battery.text = rear_houtou_houdan_num.ToString ();
			}
		}
	}
    
	// Update is called once per frame
	void Update () {
		// True on the first frame only, since running_time is advanced further down.
		if (running_time == 0) {
			int myship = g_parent_battleship.GetComponent<ship_navigate> ().myship;

			// When ship_navigate.myship is 1, the prefab cover replaces the child cover and the
			// turret moves to fixed local positions for its slot.
			if (myship == 1) {
				g_iowa_houtou_cover = Instantiate (prefab_iowa_houtou_cover, this.transform.position + new Vector3 (0, 0, 0), this.transform.rotation);
		
				g_iowa_houtou_cover.transform.parent = this.transform;
				Destroy (g_yamato_houtou_cover);

				if (rear_identify == 0) {
					if (front_battery_order == 0) {
						this.transform.localPosition = new Vector3 (0, 7.26f + 0.0f, 35.9f);
					} else {
						this.transform.localPosition = new Vector3 (0, 8.37f + 0.0f, 23.4f);
					}
				} else {
					this.transform.localPosition = new Vector3 (0, 7.34f + 0.0f, -39.93f);
				}
			}
			// Replaces the Start count with ship_navigate's initial value for this slot and copies
			// it to the remain field and UI.
			if (myship_identify == 1) {
				if (rear_identify == 0) {
					if (front_battery_order == 0) {
						front_houtou_houdan_num = sngt.houtou_1st_houdan_initial;
						sngt.houtou_1st_houdan_remain = front_houtou_houdan_num;
						ui_text_1st_battery.text = front_houtou_houdan_num.ToString ();
					} else {
						front_houtou_houdan_num = sngt.houtou_2nd_houdan_initial;
						sngt.houtou_2nd_houdan_remain = front_houtou_houdan_num;
						ui_text_2nd_battery.text = front_houtou_houdan_num.ToString ();
					}
				} else {
					rear_houtou_houdan_num = sngt.houtou_3rd_houdan_initial;
					sngt.houtou_3rd_houdan_remain = rear_houtou_houdan_num;
					ui_text_3rd_battery.text = rear_houtou_houdan_num.ToString ();
				}
			}

		}

		// Once a second, publishes the remaining count; subtracting 1 instead of zeroing keeps the
		// leftover time. A failed slot keeps its Fail text.
		if (myship_identify == 1) {
			second_timer += Time.deltaTime;
			if (second_timer > 1.0f) {
				second_timer -= 1.0f;
				if (rear_identify == 0) {
					if (front_battery_order == 0) {
						sngt.houtou_1st_houdan_remain = front_houtou_houdan_num;
						if (gun1_fail == 0) {
							ui_text_1st_battery.text = front_houtou_houdan_num.ToString ();
						}
					} else {
						sngt.houtou_2nd_houdan_remain = front_houtou_houdan_num;
						if (gun2_fail == 0) {
							ui_text_2nd_battery.text = front_houtou_houdan_num.ToString ();
						}
					}
				} else {
					sngt.houtou_3rd_houdan_remain = rear_houtou_houdan_num;
					if (gun3_fail == 0) {
						ui_text_3rd_battery.text = rear_houtou_houdan_num.ToString ();
					}
				}
			}
		}

		running_time += Time.deltaTime;
		if (thisgun_fail != 1) {
			// Turret yaw and pitch follow the target every frame; the fire branches below re-aim
			// with error just before shooting.
			this.transform.rotation = Quaternion.LookRotation (g_fire_target.transform.position - this.transform.position);
			// Signed yaw difference in [-180, 180] from turret to ship; e.g. turret 30 and ship 90
			// give 60. It decides which arc applies.
			houtou_y_angle = Mathf.DeltaAngle (this.transform.eulerAngles.y, g_parent_battleship.transform.eulerAngles.y);
		}

		// Fire settings are read fresh from the parent's ship_navigate each frame.
		float all_fire_control = g_parent_battleship.GetComponent<ship_navigate> ().all_fire_control;

		float enemy_fire_system_error_rate_x = g_parent_battleship.GetComponent<ship_navigate> ().enemy_fire_system_error_rate_x;
		float enemy_fire_system_error_rate_y = g_parent_battleship.GetComponent<ship_navigate> ().enemy_fire_system_error_rate_y;
		float enemy_canon_error_rate = g_parent_battleship.GetComponent<ship_navigate> ().enemy_canon_error_rate;
		float my_canon_error_rate = g_parent_battleship.GetComponent<ship_navigate> ().my_canon_error_rate;



		// Damage code read as decimal digits: hundreds fail the rear slot, tens the second slot, a
		// ones digit of exactly 1 the first slot. Each turret strips higher digits before testing
		// its own, so 110 fails the rear and second slots and leaves the first working.
		int canon_houtou_ship_status = g_parent_battleship.GetComponent<ship_navigate> ().canon_houtou_ship_status;

        
		// A failure found here shows Fail and zero remaining at once, blocks firing this frame
		// through the slot flag, and skips this whole block from the next frame on.
		if (thisgun_fail != 1) {
			if (rear_identify == 1) {
				if (canon_houtou_ship_status > 99) {
					gun3_fail = 1;
					thisgun_fail = 1;
					canon_houtou_ship_status -= 100;
				}
				if (myship_identify == 1) {
					if (gun3_fail == 1) {
						ui_text_3rd_battery.text = "Fail";
						sngt.houtou_3rd_houdan_remain = 0;
					}
					// Shared bitmask on ship_navigate: 4 rear, 2 second, 1 first; &= 3, 5 or 6
					// clears only this slot's bit. The bit uses this turret's status from the
					// previous frame, since that status is updated further down.
					if (myship_houtou_status == 0 || gun3_fail == 1) {
						sngt.myship_houtou_status &= 3;
					} else {
						sngt.myship_houtou_status |= 4;
					}
				}
			}
			if (canon_houtou_ship_status > 99) {
				canon_houtou_ship_status -= 100;
			}
			if (rear_identify == 0 && front_battery_order == 1) {
				if (canon_houtou_ship_status > 9) {
					gun2_fail = 1;
					thisgun_fail = 1;
					canon_houtou_ship_status -= 10;
				}
				if (myship_identify == 1) {
					if (gun2_fail == 1) {
						ui_text_2nd_battery.text = "Fail";
						sngt.houtou_2nd_houdan_remain = 0;
					}
					if (myship_houtou_status == 0 || gun2_fail == 1) {
						sngt.myship_houtou_status &= 5;
					} else {
						sngt.myship_houtou_status |= 2;
					}
				}
			}

			if (canon_houtou_ship_status > 9) {
				canon_houtou_ship_status -= 10;
			}
			if (rear_identify == 0 && front_battery_order == 0) {
				if (canon_houtou_ship_status == 1) {
					gun1_fail = 1;
					thisgun_fail = 1;
				}
				if (myship_identify == 1) {
					if (gun1_fail == 1) {
						ui_text_1st_battery.text = "Fail";
						sngt.houtou_1st_houdan_remain = 0;
					}
					if (myship_houtou_status == 0 || gun1_fail == 1) {
						sngt.myship_houtou_status &= 6;
					} else {
						sngt.myship_houtou_status |= 1;
					}
				}
			}

			// Front turrets may fire while the yaw difference is within ±130 degrees.
			if (rear_identify == 0) {
				if (front_houtou_houdan_num <= 0) {
					myship_houtou_status = 0;
				}
				if (houtou_y_angle > -130.0f && houtou_y_angle < 130.0f) {
					limit_quaternion = this.transform.rotation;
					fire_time -= Time.deltaTime;
					if (myship_identify == 1 && front_houtou_houdan_num > 0) {
						myship_houtou_status = 3;
					}
                    
					// Fires when the reload has run out, all_fire_control exceeds 5, rounds remain
					// and this slot has not failed.
					if (fire_time < 0.0f && all_fire_control > 5.0f && front_houtou_houdan_num > 0) {
						if ((gun1_fail == 0 && front_battery_order == 0) || (gun2_fail == 0 && front_battery_order == 1)) {
							fire_time = 3.0f;
							// Triple mode is sampled per shot; it adds two side shells only if at
							// least two more rounds remain.
							triple_shot = sngt.all_gun_fire_status;
							front_houtou_houdan_num -= 1;
							fire_distance = Vector3.Distance (this.transform.position, g_fire_target.transform.position);
							// Lead is target speed times flight time, with flight time taken as
							// distance over 100; e.g. speed 10 at 2000 units puts the aim 200
							// units ahead along the target's forward.
							expected_move_distance = enemy_ship_speed * fire_distance / houdan_initial_speed;
							// Enemy error grows with range: a fixed bias from the x and y rates
							// plus a random spread of up to half the canon rate each way; e.g.
							// rate 0.02 at 1000 units gives up to ±10 units.
							if (myship_identify == 0) {
								triple_gun_error_factor = enemy_canon_error_rate * 10f ;
								// The speed read here feeds the next shot's lead; this shot used
								// the stored value, 10 on the first shot.
								enemy_ship_speed = g_fire_target.GetComponent<ship_navigate> ().move_speed;
								Vector3 enemy_fire_error_vector = new Vector3 (fire_distance * (enemy_fire_system_error_rate_x + enemy_canon_error_rate * (0.5f - Random.value)), 0, fire_distance * (enemy_fire_system_error_rate_y + enemy_canon_error_rate * (0.5f - Random.value)));
								Vector3 enemy_fire_target = g_fire_target.transform.position + enemy_fire_error_vector + g_fire_target.transform.forward * expected_move_distance;
								this.transform.rotation = Quaternion.LookRotation (enemy_fire_target - this.transform.position);
								fire_distance = Vector3.Distance (this.transform.position, g_fire_target.transform.position + g_fire_target.transform.forward * expected_move_distance + enemy_fire_error_vector);
							} else {
								// Own-ship error is random only, with no bias;
								// expected_move_distance is zero here because enemy_ship_speed
								// stays 0 for own turrets.
								triple_gun_error_factor = my_canon_error_rate * 20f + 0.1f;
								Vector3 fire_error_vector = new Vector3 (fire_distance * my_canon_error_rate * (0.5f - Random.value), 0, fire_distance * my_canon_error_rate * (0.5f - Random.value));
								fire_distance = Vector3.Distance (this.transform.position, g_fire_target.transform.position + g_fire_target.transform.forward * expected_move_distance + fire_error_vector);
								this.transform.rotation = Quaternion.LookRotation (g_fire_target.transform.position + fire_error_vector - this.transform.position);
								if (front_battery_order == 0) {
									ui_text_1st_battery.text = front_houtou_houdan_num.ToString ();
									sngt.houtou_1st_houdan_remain = front_houtou_houdan_num;
								} else {
									ui_text_2nd_battery.text = front_houtou_houdan_num.ToString ();
									sngt.houtou_2nd_houdan_remain = front_houtou_houdan_num;
								}
							}

							// Elevation from the flat-ground range formula d = v² sin(2θ) / g;
							// e.g. d 1000, g 5, v 100 gives sin(2θ) 0.5 and θ 15 degrees. Beyond
							// 2000 units the clamp gives 45 degrees, the maximum range.
							inner_asin = gravity_acceleration * fire_distance / (houdan_initial_speed * houdan_initial_speed);
							if (inner_asin > 1.0f) {
								inner_asin = 1.0f;
							}
							upper_angle = 0.5f * Mathf.Asin (inner_asin);
							// E.g. 1000 × tan 15° ≈ 268.
							upper_height = fire_distance * Mathf.Tan (upper_angle);
							upper_angle_degree = upper_angle * 180 / 3.1415f;
							// A negative x rotation raises the barrel in Unity, so the elevation
							// gets a minus sign.
							g_canon.transform.localEulerAngles = new Vector3 (-1 * upper_angle_degree, g_canon.transform.localEulerAngles.y, g_canon.transform.localEulerAngles.z);
							// Muzzle flash 9.2 units along the barrel; the shell is spawned at its
							// position and rotation.
							GameObject g_fire_particle = Instantiate (prefab_fire_particle, g_canon.transform.position + new Vector3 (0, 0, 0) + g_canon.transform.forward * 9.2f, g_canon.transform.rotation);
							Instantiate (prefab_enemy_houdan, g_fire_particle.transform.position, g_fire_particle.transform.rotation);
							// The flash is rotated randomly before each side shell and the
							// rotations add up, so the second side shell carries both offsets
							// while the centre shell kept the unrotated direction.
							if (triple_shot == 1 && front_houtou_houdan_num >= 2) {
								front_houtou_houdan_num -= 2;
								g_fire_particle.transform.Rotate (new Vector3 (TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor));
								// Offset of 2 units to the barrel's right: (cos yaw, 0, −sin yaw)
								// is perpendicular to Unity's forward (sin yaw, 0, cos yaw), with
								// 0.0174 turning degrees into radians; the next pair uses the left
								// side.
								Instantiate (prefab_fire_particle, g_fire_particle.transform.position + new Vector3 (2.0f * Mathf.Cos (0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, -2.0f * Mathf.Sin (0.0174f * g_canon.transform.rotation.eulerAngles.y)), g_fire_particle.transform.rotation);
								Instantiate (prefab_enemy_houdan, g_fire_particle.transform.position + new Vector3 (2.0f * Mathf.Cos (0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, -2.0f * Mathf.Sin (0.0174f * g_canon.transform.rotation.eulerAngles.y)), g_fire_particle.transform.rotation);

								g_fire_particle.transform.Rotate (new Vector3 (TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor));
								Instantiate (prefab_fire_particle, g_fire_particle.transform.position + new Vector3 (-2.0f * Mathf.Cos (0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, 2.0f * Mathf.Sin (0.0174f * g_canon.transform.rotation.eulerAngles.y)), g_fire_particle.transform.rotation);
								Instantiate (prefab_enemy_houdan, g_fire_particle.transform.position + new Vector3 (-2.0f * Mathf.Cos (0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, 2.0f * Mathf.Sin (0.0174f * g_canon.transform.rotation.eulerAngles.y)), g_fire_particle.transform.rotation);

							}
							if (front_battery_order == 0 && myship_identify == 1) {
								ui_text_1st_battery.text = front_houtou_houdan_num.ToString ();
								sngt.houtou_1st_houdan_remain = front_houtou_houdan_num;
							} else if (front_battery_order == 1 && myship_identify == 1) {
								ui_text_2nd_battery.text = front_houtou_houdan_num.ToString ();
								sngt.houtou_2nd_houdan_remain = front_houtou_houdan_num;
							}
						}
					}
				} else {
					// Outside the arc the turret yaw is set relative to the ship; e.g. a
					// difference of 150 gives 2.6 × (150 − 180) = −78 degrees and −150 gives 78.
					// At exactly ±130 neither test matches and the previous value is reused.
					if (houtou_y_angle > 130.0f) {
						houtou_y_eulerAngle = 2.6f * (houtou_y_angle - 180.0f);
					}
					if (houtou_y_angle < -130.0f) {
						houtou_y_eulerAngle = 2.6f * (houtou_y_angle + 180.0f);
					}
					this.transform.eulerAngles = new Vector3 (0, houtou_y_eulerAngle + g_parent_battleship.transform.eulerAngles.y, 0);
					if (myship_identify == 1) {
						myship_houtou_status = 0;
					}
				}
			} else {
				// Rear turrets fire only when the yaw difference is beyond ±50 degrees; the same
				// shot steps follow, with gun3_fail as the only slot check.
				if (rear_houtou_houdan_num <= 0) {
					myship_houtou_status = 0;
				}
				if (houtou_y_angle < -50.0f || houtou_y_angle > 50.0f) {
					limit_quaternion = this.transform.rotation;
					fire_time -= Time.deltaTime;
					if (myship_identify == 1 && rear_houtou_houdan_num > 0) {
						myship_houtou_status = 4;
					}
					if (fire_time < 0.0f && all_fire_control > 5.0f && rear_houtou_houdan_num > 0 && gun3_fail == 0) {
						fire_time = 3.0f;
						triple_shot = sngt.all_gun_fire_status;
						rear_houtou_houdan_num -= 1;
						fire_distance = Vector3.Distance (this.transform.position, g_fire_target.transform.position);
						expected_move_distance = enemy_ship_speed * fire_distance / houdan_initial_speed;
						if (myship_identify == 0) {
							triple_gun_error_factor = enemy_canon_error_rate * 10f;
							enemy_ship_speed = g_fire_target.GetComponent<ship_navigate> ().move_speed;
							Vector3 enemy_fire_error_vector = new Vector3 (fire_distance * (enemy_fire_system_error_rate_x + enemy_canon_error_rate * (0.5f - Random.value)), 0, fire_distance * (enemy_fire_system_error_rate_y + enemy_canon_error_rate * (0.5f - Random.value)));
							Vector3 enemy_fire_target = g_fire_target.transform.position + enemy_fire_error_vector + g_fire_target.transform.forward * expected_move_distance;
							this.transform.rotation = Quaternion.LookRotation (enemy_fire_target - this.transform.position);
							fire_distance = Vector3.Distance (this.transform.position, g_fire_target.transform.position + g_fire_target.transform.forward * expected_move_distance + enemy_fire_error_vector);
						} else {
							triple_gun_error_factor = my_canon_error_rate * 20f + 0.1f;
							Vector3 fire_error_vector = new Vector3 (fire_distance * my_canon_error_rate * (0.5f - Random.value), 0, fire_distance * my_canon_error_rate * (0.5f - Random.value));
							fire_distance = Vector3.Distance (this.transform.position, g_fire_target.transform.position + g_fire_target.transform.forward * expected_move_distance + fire_error_vector);
							this.transform.rotation = Quaternion.LookRotation (g_fire_target.transform.position + fire_error_vector - this.transform.position);
							ui_text_3rd_battery.text = rear_houtou_houdan_num.ToString ();
							sngt.houtou_3rd_houdan_remain = rear_houtou_houdan_num;

						}
						inner_asin = gravity_acceleration * fire_distance / (houdan_initial_speed * houdan_initial_speed);
						if (inner_asin > 1.0f) {
							inner_asin = 1.0f;
						}
						upper_angle = 0.5f * Mathf.Asin (inner_asin);
						upper_height = fire_distance * Mathf.Tan (upper_angle);
						upper_angle_degree = upper_angle * 180 / 3.1415f;
						g_canon.transform.localEulerAngles = new Vector3 (-1 * upper_angle_degree, g_canon.transform.localEulerAngles.y, g_canon.transform.localEulerAngles.z);
						GameObject g_fire_particle = Instantiate (prefab_fire_particle, g_canon.transform.position + new Vector3 (0, 0, 0) + g_canon.transform.forward * 9.2f, g_canon.transform.rotation);
						Instantiate (prefab_enemy_houdan, g_fire_particle.transform.position, g_fire_particle.transform.rotation);
						if (triple_shot == 1 && rear_houtou_houdan_num >= 2) {
							rear_houtou_houdan_num -= 2;
							g_fire_particle.transform.Rotate (new Vector3 (TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor));
							Instantiate (prefab_fire_particle, g_fire_particle.transform.position + new Vector3 (2.0f * Mathf.Cos (0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, -2.0f * Mathf.Sin (0.0174f * g_canon.transform.rotation.eulerAngles.y)), g_fire_particle.transform.rotation);
							Instantiate (prefab_enemy_houdan, g_fire_particle.transform.position + new Vector3 (2.0f * Mathf.Cos (0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, -2.0f * Mathf.Sin (0.0174f * g_canon.transform.rotation.eulerAngles.y)), g_fire_particle.transform.rotation);

							g_fire_particle.transform.Rotate (new Vector3 (TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor, TRIPLE_GUN_ERROR_ANGLE_MAX * (0.5f - Random.value) * triple_gun_error_factor));
							Instantiate (prefab_fire_particle, g_fire_particle.transform.position + new Vector3 (-2.0f * Mathf.Cos (0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, 2.0f * Mathf.Sin (0.0174f * g_canon.transform.rotation.eulerAngles.y)), g_fire_particle.transform.rotation);							
							Instantiate (prefab_enemy_houdan, g_fire_particle.transform.position + new Vector3 (-2.0f * Mathf.Cos (0.0174f * g_canon.transform.rotation.eulerAngles.y), 0, 2.0f * Mathf.Sin (0.0174f * g_canon.transform.rotation.eulerAngles.y)), g_fire_particle.transform.rotation);
						}
						if (myship_identify == 1) {
							ui_text_3rd_battery.text = rear_houtou_houdan_num.ToString ();
							sngt.houtou_3rd_houdan_remain = rear_houtou_houdan_num;
						}


					}
				} else {
					if (houtou_y_angle > 180.0f) {
						houtou_y_angle -= 360f;
					}
					if (houtou_y_angle < -180.0f) {
						houtou_y_angle += 360f;
					}
					// Outside the rear arc: e.g. 20 gives 2.6 × 20 + 180 = 232 and −20 gives −232
					// degrees relative to the ship's yaw.
					if (houtou_y_angle >= 0) {
						houtou_y_eulerAngle = 2.6f * houtou_y_angle + 180.0f;
					}
					if (houtou_y_angle < 0) {
						houtou_y_eulerAngle = 2.6f * houtou_y_angle - 180.0f;
					}
					if (myship_identify == 1) {
						myship_houtou_status = 0;
					}
					this.transform.eulerAngles = new Vector3 (0, houtou_y_eulerAngle + g_parent_battleship.transform.eulerAngles.y, 0);
				}
			}
		} else {
			// Reached on frames after a failure; the turret gets one random orientation and keeps
			// it, since aiming at the top of Update is skipped once thisgun_fail is 1.
			if (gun_fail_model_enable == 1 && thisgun_fail == 1) {
				gun_fail_model_enable = 0;
				this.transform.localEulerAngles = new Vector3 (360.0f * Random.value, 360.0f * Random.value, 360.0f * Random.value);
			}
		}
	}
    
}
