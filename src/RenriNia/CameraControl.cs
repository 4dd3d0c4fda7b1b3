/*
 * Runs a Unity camera rig whose behaviour each frame is chosen by the integer camera_mode, with
 * sky, fog and ocean settings applied alongside it. Start finds the ships, fire target, ocean and
 * trace objects by scene name, picks a skybox and fog for the current stage, parents the camera 30
 * units above the player's ship and enters mode 2. Update reads two stick axes into a small stick
 * state machine, then runs the mode branches in a fixed order: the orbit views (7, 8, 18), the
 * timed view switch to mode 10, the fire-target follow (2), the flight along a ballistic arc (3)
 * and the overhead map (6). After those branches come keyboard moves and field-of-view zoom. The
 * public button handlers only set camera_mode and its parameters, which the next Update then acts
 * on; camera_mode, chakudan_camera_timer and camera_fly_one_shot are the state all these paths
 * share.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityStandardAssets.CrossPlatformInput;

namespace RenriNia
{
	/// <summary>
	/// Attached to the camera object; it reads the static fields of game_manager and the
	/// ship_navigate components on the ships, and it writes the global RenderSettings for skybox
	/// and fog.
	/// </summary>
	public class CameraControl : MonoBehaviour
	{
		// camera mode
		//   0 : fire target view
		//   1 : myship view
		//   2 : drag : Battleship view
		//   3 : houdan view
		//   4 : sky view
		//   5 : enemyship view
		public int camera_mode;
		/// <summary>
		/// Starts at -7 in Start and grows by Time.deltaTime every frame, acting as a clock for the
		/// small sine and cosine wobble added to the camera offsets in modes 2 and 10.
		/// </summary>
		public float camera_fractuation;
		/// <summary>
		/// Start fills these in with GameObject.Find, and Update reads their transforms every
		/// frame, so each named object has to exist in the scene.
		/// </summary>
		public GameObject g_my_battleship;
		public GameObject g_enemy_battleship;
		public GameObject g_my_fire_target;
		public GameObject g_ocean;
		public GameObject g_enemy_houdan_trace;
		
		/// <summary>
		/// Looked up only when gamegod_bonus_stage is above 9; mode 7 on those stages orbits the
		/// one picked by carrier_watch_select (0 to 5).
		/// </summary>
		public GameObject g_carrier_0;
		public GameObject g_carrier_1;
		public GameObject g_carrier_2;
		public GameObject g_carrier_3;
		public GameObject g_carrier_4;
		public GameObject g_carrier_5;

		public float default_field_of_view;
		/// <summary>
		/// With ui_zoom_on, Update moves current_field_of_view between these two limits at
		/// 2*(60-15) = 90 degrees per second, so a full zoom takes half a second.
		/// </summary>
		public float zoom_field_of_view;
		public float current_field_of_view;
		public float ship_distance;
		public float map_field_of_view;
		/// <summary>
		/// Set to 1 by OnZoomButton and to 0 by OffZoomButton; Update ramps the field of view
		/// toward the matching limit.
		/// </summary>
		public int ui_zoom_on;
		/// <summary>
		/// Camera offset from the ship, recomputed in mode 2 and when the high timed views are
		/// picked.
		/// </summary>
		public Vector3 local_camera_offset_position;
		// houdan
		private float camera_fly_height;
		/// <summary>
		/// Held at 1000 until the flight in mode 3 passes its highest point, so no slowdown starts
		/// before then.
		/// </summary>
		private float camera_fly_stop_time;
		/// <summary>
		/// Start point and direction of the mode 3 flight, captured once when the flight begins.
		/// </summary>
		private Vector3 original_position;
		private Vector3 original_forward;
		/// <summary>
		/// Seconds of real time since mode 3 began.
		/// </summary>
		private float camera_fly_time;
		private float temp_camera_distance;
		/// <summary>
		/// Speed and gravity shared by the launch-angle formula and by the mode 3 flight path, so
		/// the camera follows the same arc the angle was computed for.
		/// </summary>
		private float houdan_initial_speed;
		private float gravity_acceleration;
		/// <summary>
		/// Offset along the ship's forward axis and height used by timed view mode 1 and plane view
		/// mode 2.
		/// </summary>
		private float chakudan_view_position_forward;
		private float chakudan_view_position_height;
		/// <summary>
		/// Frozen copy of the fire target position that the camera keeps looking at during the mode
		/// 3 flight.
		/// </summary>
		public Vector3 initial_fire_target_position;
		public double camera_special_time;
		public double camera_special_time_duration;
		/// <summary>
		/// Slowdown state for mode 3: camera_fly_reduce_factor/10 scales flight time, so 10 plays
		/// the arc at real speed and smaller values slow it.
		/// </summary>
		public double camera_fly_reduce_speed;
		public double camera_fly_reduce_length;
		public double camera_fly_reduce_factor;
		/// <summary>
		/// Vertical drop of the mode 3 camera, 0.5*g*t² in the scaled time.
		/// </summary>
		private double houdan_grabity_down_length;
		/// <summary>
		/// Latch that lets a fire event start mode 3 only once; it is cleared when the timed view
		/// ends, when mode 3 finishes, in mode 6 and when leaving the map.
		/// </summary>
		private int camera_fly_one_shot;
		private float time_slow;
		private int time_count;
		// high flight camera view
		private float high_flight_time;
		private float high_flight_height;
		private float high_flight_radius;
		private float high_flight_angle;
		private float high_flight_angle_speed;
		// stick
		private float stick_zoom;
		private float stick_lookforward;
		private float stick_lookhorizontal;
		/// <summary>
		/// Raw stick axes; the cubed values in stick_lookforward and stick_lookhorizontal are what
		/// the rest of Update uses.
		/// </summary>
		private float stick_lookforward_raw;
		private float stick_lookhorizontal_raw;
		/// <summary>
		/// Yaw offset in degrees built up from the horizontal stick, reset to 0 whenever both axes
		/// are back inside the dead zone.
		/// </summary>
		private float stick_local_rotation;

		/// <summary>
		/// Distance and reversed yaw recorded in mode 2 while stick_control_mode is not 3; they are
		/// the base of the ship orbit once the stick is pulled back.
		/// </summary>
		private float camera_ship_distance;
		private float camera_ship_rotation_y;

		/// <summary>
		/// Countdown in seconds for the timed view; a new one can start only after it reaches zero.
		/// </summary>
		private float chakudan_camera_timer;
		/// <summary>
		/// 0 when the stick is centred, 1 when it was first pushed forward, 2 when it was first
		/// moved sideways, 3 when it was first pulled back.
		/// </summary>
		private int stick_control_mode;

		/// <summary>
		/// Trigger flag for the timed view, copied each frame from the enemy ship or from
		/// plane_attack_view_request.
		/// </summary>
		private int myship_chakudan_view_enable_copy;
		private int current_camera_mode_copy;
		/// <summary>
		/// Index 0 to 5 of the skybox materials below; Start and OnChangeSky map it to the same
		/// materials and ocean horizon colours.
		/// </summary>
		public int current_sky_select;
		public int myship_houtou_status;

		private Vector3 oldPos;
		public Material sky5X1;
		public Material sky5X2;
		public Material sky5X3;
		public Material SkiesLL_42;
		public Material sky2;
		public Material SkiesLL_9;


		/// <summary>
		/// Both buttons are hidden while mode 6 runs.
		/// </summary>
		public Button ui_button_watch_enemyship;
		public Button ui_button_watch_myship;

		/// <summary>
		/// Target point of the timed view; the camera sits at this point plus timer times the move
		/// vector, so it slides onto the point as the timer reaches zero.
		/// </summary>
		private Vector3 chakudan_view_point;
		private int chakudan_view_mode;
		/// <summary>
		/// Set to 1 when a trigger arrives during the mode 3 flight, which lets the next trigger
		/// interrupt that flight.
		/// </summary>
		private int chakudan_view_priority;
		private float chakudan_view_camera_move_x;
		private float chakudan_view_camera_move_y;
		private float chakudan_view_camera_move_z;
		/// <summary>
		/// Orbit radius, height above the target, angular speed in radians per second and current
		/// angle for modes 7, 8 and 18.
		/// </summary>
		private float watch_length;
		private float watch_height;
		private float watch_speed;
		private float watch_time;

		/// <summary>
		/// Chooses among three fog setups on stages 10 to 14.
		/// </summary>
		public int sky_and_fog_select;
		/// <summary>
		/// Set to 1 by OnWatchPlaneAttack; on stages 9 and above it is the trigger for the timed
		/// view and is cleared when consumed.
		/// </summary>
		public int plane_attack_view_request;

		/// <summary>
		/// Starts at 5, so the first press of either watch button wraps it to 0.
		/// </summary>
		private int carrier_watch_select;

		/// <summary>
		/// Cycles 0, 1, 2 on each OnWatchPlane; starting at 0 means the first press gives 1.
		/// </summary>
		private int plane_watch_position_sel;
		private int plane_view_mode;

		/// <summary>
		/// Fog end distance grows from the initial value toward the final one at
		/// fog_distance_change_speed units per second, for example 600 to 3000 at 10 per second
		/// takes 240 seconds.
		/// </summary>
		private float fog_initial_end_distance;
		private float fog_clear_time;
		private float fog_end_distance;
		private float fog_final_end_distance;
		private float fog_distance_change_speed;
		/// <summary>
		/// Offsets along the trace object's own back, up and right axes used by plane view mode 0.
		/// </summary>
		private float plane_back_length;
		private float plane_up_length;
		private float plane_right_length;


		/// <summary>
		/// Sets camera_mode to 0; the name argument is not read.
		/// </summary>
		private void setupFocusObject(string name)
		{
			camera_mode = 0;// fire mode
		}
		// Use this for initialization
		void Start ()
		{
			// Fog applies only on stages 10 to 14; the sum of the three level numbers modulo 3
			// picks the setup, for example 2+3+4 = 9 gives 0.
			if(game_manager.gamegod_bonus_stage>9 && game_manager.gamegod_bonus_stage<15)
			{
				sky_and_fog_select = (game_manager.gamegod_bonus_level1_number+game_manager.gamegod_bonus_level2_number+game_manager.gamegod_bonus_level3_number)%3;
				fog_distance_change_speed = 10.0f;
				if(sky_and_fog_select==0)
				{
					current_sky_select = 1;
				    RenderSettings.fog = true;
		            RenderSettings.fogMode = FogMode.Linear;
					RenderSettings.fogColor = new Color(0.1f,0.1f,0.1f);
					fog_initial_end_distance = 600.0f;
	 		        fog_final_end_distance = 3000.0f;
		            fog_clear_time = 1000;
		            fog_end_distance = fog_initial_end_distance;
				}
				else if(sky_and_fog_select==1)
				{
					current_sky_select = 4;
				    RenderSettings.fog = true;
		            RenderSettings.fogMode = FogMode.Linear;
					RenderSettings.fogColor = new Color(0.2f,0.2f,0.2f);
					fog_initial_end_distance = 600.0f;
					fog_clear_time = 1000;
		            fog_final_end_distance = 3000.0f;
		            fog_end_distance = fog_initial_end_distance;
				}
				else
				{
					current_sky_select = 5;
				    RenderSettings.fog = true;
		            RenderSettings.fogMode = FogMode.Linear;
					RenderSettings.fogColor = new Color(0.56f,0.639f,0.796f);
					fog_initial_end_distance = 1200.0f;
		            fog_final_end_distance = 3400.0f;
		            fog_clear_time = 1000;
		            fog_end_distance = fog_initial_end_distance;
				}
		        // Applies the starting end distance; Update then grows it each frame.
		        RenderSettings.fogEndDistance = fog_end_distance;
			}
			g_my_battleship = GameObject.Find("myyamato");
			g_enemy_battleship = GameObject.Find("enemyyamato");
			g_my_fire_target = GameObject.Find("myyamato_fire_target_null");
			g_ocean = GameObject.Find("WaterProDaytime");
			g_enemy_houdan_trace = GameObject.Find("enemy_houdan_trace");
			camera_mode = 0;

			if(game_manager.gamegod_bonus_stage>9)
			{
			g_carrier_0 = GameObject.Find("enemy_carrier_1");
			g_carrier_1 = GameObject.Find("enemy_carrier_2");
			g_carrier_2 = GameObject.Find("enemy_carrier_3");
			g_carrier_3 = GameObject.Find("enemy_carrier_4");
			g_carrier_4 = GameObject.Find("enemy_carrier_5");
			g_carrier_5 = GameObject.Find("enemy_carrier_6");
			}

			ui_button_watch_enemyship = GameObject.Find ("Watch_enemyship").GetComponent<Button>();
			ui_button_watch_myship = GameObject.Find("Watch_myship").GetComponent<Button> ();

			myship_houtou_status = 0;
			default_field_of_view = 60.0f;
			map_field_of_view = 90.0f;
			zoom_field_of_view = 15.0f;
			// Distance from the player's ship to the fire target, used as the divisor for the
			// camera offsets and as the range in the launch-angle formula.
			ship_distance = Vector3.Distance (g_my_battleship.transform.position,g_my_fire_target.transform.position);
			current_field_of_view = default_field_of_view;
			houdan_initial_speed = 100.0f;
			gravity_acceleration = 5.0f;
			houdan_grabity_down_length = 0.0;
			temp_camera_distance = 50.0f;
			high_flight_time = 0.0f;
			high_flight_height = 100.0f;
			high_flight_radius = 500.0f;
			high_flight_angle = 40.0f;
			high_flight_angle_speed = 10.0f;
			camera_special_time = 0.0;
			camera_special_time_duration = 5.0;
			camera_fly_height = 0.0f;
			camera_fly_stop_time = 1000.0f;
			camera_fly_reduce_speed = 1.0;
			camera_fly_reduce_factor = 100.0;
			camera_fly_one_shot = 0;
			// Keeps the ocean under the camera at a fixed height of 4 so the water covers the view
			// wherever the camera goes.
			g_ocean.transform.position = new Vector3(transform.position.x,4f,transform.position.z);
			time_count = 0;
			time_slow = 1f;
			camera_fractuation = -7f;
			// Placing the camera 30 above the ship and parenting it makes it ride along with the
			// ship between frames.
			transform.position =g_my_battleship.transform.position + new Vector3(0f,30f,0f);
			transform.parent = g_my_battleship.transform;

			camera_mode = 2;
			stick_zoom = 0.0f;
			stick_lookforward = 0.0f;
			stick_lookhorizontal = 0.0f;
			stick_lookforward_raw = 0.0f;
			stick_lookhorizontal_raw = 0.0f;
			stick_local_rotation = 0.0f;
			camera_ship_distance = 10.0f;
			camera_ship_rotation_y = 0.0f;
			stick_control_mode = 0;
			// Stages below 9 get a random sky, stages 9 to 18 pick by game number, and stages
			// above 29 pick by level numbers; stages 19 to 29 keep whatever value was set before,
			// which is 0 there.
			if(game_manager.gamegod_bonus_stage<9)
			{
		
			// The integer overload of Random.Range excludes its upper bound, so this yields 0 to
			// 4.
			current_sky_select = Random.Range(0,5);
			}
			else if(game_manager.gamegod_bonus_stage<19)
			{
			   // Game number modulo 3 maps 0 to sky 2, 1 to sky 3 and 2 to sky 5, for example game
			   // 7 gives sky 3; on stages 10 to 14 this replaces the sky picked with the fog.
			   if((game_manager.gamegod_game_num%3) == 0)current_sky_select = 2; else if((game_manager.gamegod_game_num%3) == 1) current_sky_select = 3; else current_sky_select = 5;
			}
			else if(game_manager.gamegod_bonus_stage>29)
			{
				// Sum of the three level numbers plus 3, modulo 6, for example 1+2+4+3 = 10 gives
				// sky 4.
				current_sky_select = (game_manager.gamegod_bonus2_level1_number+game_manager.gamegod_bonus2_level2_number+game_manager.gamegod_bonus2_level3_number+3)%6;
			}

       	    Debug.Log("Current SKY SELECT =");
	        Debug.Log(current_sky_select);	  
			// Applies the skybox material and ocean horizon colour for the chosen index; an index
			// outside 0 to 5 leaves both unchanged.
			if(current_sky_select==1)
			{
				RenderSettings.skybox = sky5X2;
				current_sky_select = 1;
			    g_ocean.GetComponent<Renderer>().material.SetColor("_HorizonColor", new Color(0.211f,0.227f,0.27f));       
			}
			else if(current_sky_select==2)
			{
				RenderSettings.skybox = SkiesLL_42;
				current_sky_select = 2;
			    g_ocean.GetComponent<Renderer>().material.SetColor("_HorizonColor", new Color(0.125f,0.133f,0.148f));               
			}
			else if(current_sky_select==3) 
			{
				RenderSettings.skybox = sky5X1;
				current_sky_select = 3;
			    g_ocean.GetComponent<Renderer>().material.SetColor("_HorizonColor", new Color(0.238f,0.238f,0.235f));                     
			}
			else if(current_sky_select==4)
			{
				RenderSettings.skybox = sky2;
				current_sky_select = 4;
			    g_ocean.GetComponent<Renderer>().material.SetColor("_HorizonColor", new Color(0.816f,0.832f,0.832f));                     
			}
			else if(current_sky_select==5)
			{
				RenderSettings.skybox = SkiesLL_9;
				current_sky_select = 5;
			    g_ocean.GetComponent<Renderer>().material.SetColor("_HorizonColor", new Color(0.137f,0.215f,0.277f));                     
			}
			else if(current_sky_select==0)
			{
				RenderSettings.skybox = sky5X3;
				current_sky_select = 0;
			 g_ocean.GetComponent<Renderer>().material.SetColor("_HorizonColor", new Color(0.367f,0.613f,1.0f));                     
			}


			// The sky button's label is written only on stages below 9.
			if(game_manager.gamegod_bonus_stage<9)
			{
			    GameObject.Find ("button_cange_sky").transform.Find("Text").gameObject.GetComponent<Text>().text = "sky\n"+current_sky_select.ToString();
			}
			chakudan_camera_timer = 0.0f;
			chakudan_view_position_forward = 10.0f;
			chakudan_view_position_height = 20.0f;
			chakudan_view_priority = 0;

			// The carrier index wraps to 0 on the first watch button press.
			carrier_watch_select = 5;
			plane_watch_position_sel = 0;

			plane_attack_view_request = 0;
		}
		
		// Update is called once per frame
		void Update ()
		{
			mouseEvent();
			// Grows the fog end distance on fog stages and clamps it at the final distance.
			if(game_manager.gamegod_bonus_stage>9 && game_manager.gamegod_bonus_stage < 15)
			{
			fog_end_distance += fog_distance_change_speed*Time.deltaTime;
			if(fog_end_distance>fog_final_end_distance)
			{
				fog_end_distance = fog_final_end_distance;
			}
			RenderSettings.fogEndDistance = fog_end_distance;
			}
			// The ocean is moved before the mode branches, so it follows the camera position from
			// the end of the previous frame.
			g_ocean.transform.position = new Vector3(transform.position.x,4f,transform.position.z);
			ship_distance = Vector3.Distance (g_my_battleship.transform.position,g_my_fire_target.transform.position);
			camera_fractuation += Time.deltaTime;

			// The axis names must exist in the CrossPlatformInput setup.
			stick_lookforward_raw = CrossPlatformInputManager.GetAxisRaw("Lookforward");
			stick_lookhorizontal_raw = CrossPlatformInputManager.GetAxisRaw("Lookhorizontal");

			// Cubing keeps the sign and flattens the centre, so raw 0.5 becomes 0.125 and raw
			// values below about 0.46 fall inside the ±0.1 dead zone used below.
			stick_lookforward = stick_lookforward_raw*stick_lookforward_raw*stick_lookforward_raw;
			stick_lookhorizontal = stick_lookhorizontal_raw*stick_lookhorizontal_raw*stick_lookhorizontal_raw;
			// The first axis to leave the dead zone from rest fixes the stick mode, and that mode
			// holds until both axes are centred again; modes 1, 2 and 3 never switch directly into
			// one another.
			if(stick_lookhorizontal < 0.1f && stick_lookhorizontal > -0.1f)
			{
				if(stick_lookforward<0.1f && stick_lookforward>-0.1f)
				{
				    stick_control_mode = 0;
					stick_local_rotation = 0.0f;
				}
				else if(stick_control_mode==0 && stick_lookforward < -0.1f)
				{
				    stick_control_mode = 3;
				}
				else if(stick_control_mode==0 && stick_lookforward >0.1f)
				{
					stick_control_mode = 1;
				}
			}
			else
			{
				if(stick_lookforward<0.1f && stick_lookforward>-0.1f && stick_control_mode==0)
				{
				    stick_control_mode = 2;
				}
			}
			// In mode 1 the view turns only when the stick is almost fully sideways (cubed value
			// beyond 0.95), at 3 degrees per second.
			if(stick_control_mode == 1)
			{
			    if(stick_lookhorizontal>0.95f)
				{
				    stick_local_rotation += (3.0f * Time.deltaTime);
				}
				if(stick_lookhorizontal < -0.95f)
				{
				    stick_local_rotation -= (3.0f * Time.deltaTime);
				}
			}
			// In modes 2 and 3 the turn is proportional, up to 100 degrees per second at full
			// deflection.
			if(stick_control_mode == 2)
			{
			    stick_local_rotation += (100.0f * stick_lookhorizontal * Time.deltaTime);
			}
			if(stick_control_mode == 3)
			{
			    stick_local_rotation += (100.0f * stick_lookhorizontal * Time.deltaTime);
			}


			// Orbit view: the position is the target plus (L sin t, h, L cos t) and the camera
			// looks 10 units above the target; below stage 9 the target is the enemy battleship,
			// otherwise the carrier picked by carrier_watch_select.
			if(camera_mode == 7)
			{
				if(game_manager.gamegod_bonus_stage<9)
				{
			    watch_time += (watch_speed * Time.deltaTime);
			    transform.position = g_enemy_battleship.transform.position + new  Vector3(watch_length*Mathf.Sin(watch_time),watch_height,watch_length*Mathf.Cos(watch_time));
			    transform.LookAt (g_enemy_battleship.transform.position + new Vector3(0,10.0f,0));
				}
				else
				{
				    watch_time += (watch_speed * Time.deltaTime);
					if(carrier_watch_select==0)
					{
				    transform.position = g_carrier_0.transform.position + new  Vector3(watch_length*Mathf.Sin(watch_time),watch_height,watch_length*Mathf.Cos(watch_time));
				    transform.LookAt (g_carrier_0.transform.position + new Vector3(0,10.0f,0));
					}
					if(carrier_watch_select==1)
					{
				    transform.position = g_carrier_1.transform.position + new  Vector3(watch_length*Mathf.Sin(watch_time),watch_height,watch_length*Mathf.Cos(watch_time));
				    transform.LookAt (g_carrier_1.transform.position + new Vector3(0,10.0f,0));
					}
					if(carrier_watch_select==2)
					{
				    transform.position = g_carrier_2.transform.position + new  Vector3(watch_length*Mathf.Sin(watch_time),watch_height,watch_length*Mathf.Cos(watch_time));
				    transform.LookAt (g_carrier_2.transform.position + new Vector3(0,10.0f,0));
					}
					if(carrier_watch_select==3)
					{
				    transform.position = g_carrier_3.transform.position + new  Vector3(watch_length*Mathf.Sin(watch_time),watch_height,watch_length*Mathf.Cos(watch_time));
				    transform.LookAt (g_carrier_3.transform.position + new Vector3(0,10.0f,0));
					}
					if(carrier_watch_select==4)
					{
				    transform.position = g_carrier_4.transform.position + new  Vector3(watch_length*Mathf.Sin(watch_time),watch_height,watch_length*Mathf.Cos(watch_time));
				    transform.LookAt (g_carrier_4.transform.position + new Vector3(0,10.0f,0));
					}
					if(carrier_watch_select==5)
					{
				    transform.position = g_carrier_5.transform.position + new  Vector3(watch_length*Mathf.Sin(watch_time),watch_height,watch_length*Mathf.Cos(watch_time));
				    transform.LookAt (g_carrier_5.transform.position + new Vector3(0,10.0f,0));
					}
				}
			}
			
			// Same orbit around the player's ship.
			if(camera_mode == 8)
			{
			    watch_time += (watch_speed * Time.deltaTime);
			    transform.position = g_my_battleship.transform.position + new  Vector3(watch_length*Mathf.Sin(watch_time),watch_height,watch_length*Mathf.Cos(watch_time));
			    transform.LookAt (g_my_battleship.transform.position + new Vector3(0,10.0f,0));
			}


			// Camera fixed at one of three points relative to the player's ship (50 ahead and 20
			// up, 10 behind and 40 up, or 50 behind and 20 up) while the look direction sweeps
			// round, with a vertical bob of 13 units at 2.234 times the orbit rate.
			if(camera_mode == 18)
			{
			    watch_time += (watch_speed * Time.deltaTime);
				if(plane_watch_position_sel==0)
				{
					transform.position = g_my_battleship.transform.position + g_my_battleship.transform.forward*50.0f + new  Vector3(0,20.0f,0);
				}
				else if(plane_watch_position_sel==1)
				{
					transform.position = g_my_battleship.transform.position + g_my_battleship.transform.forward*(-10.0f) + new  Vector3(0,40.0f,0);
				}
				else if(plane_watch_position_sel==2)
				{
					transform.position = g_my_battleship.transform.position + g_my_battleship.transform.forward*(-50.0f) + new  Vector3(0,20.0f,0);
				}


			    transform.LookAt (transform.position+ new  Vector3(watch_length*Mathf.Sin(watch_time),watch_height + 13.0f*Mathf.Sin(watch_time*2.234f),watch_length*Mathf.Cos(watch_time)));
			}

		// The timed view is skipped entirely in map mode 6 and whenever the game_manager disable
		// flag is nonzero.
		if((camera_mode !=6) && game_manager.gamegod_chakudan_view_disable == 0)
		{
			if(game_manager.gamegod_bonus_stage<9)
			{
			  myship_chakudan_view_enable_copy = g_enemy_battleship.GetComponent<ship_navigate>().myship_chakudan_view_enable;
			}
			else
			{
			  myship_chakudan_view_enable_copy = plane_attack_view_request;
			}
			// The timer may go below zero here; the expiry branch below clamps it back to 0.
			chakudan_camera_timer-= Time.deltaTime;

			// A new timed view starts only when the trigger is 1 and the previous one has run out.
			if(((myship_chakudan_view_enable_copy==1) && (chakudan_camera_timer <= 0.0f)))
            {
				// The mode 3 flight is not cut off unless a trigger arrived during it earlier,
				// which set the priority to 1.
				if((camera_mode!=3) || (chakudan_view_priority == 1))
				{

				chakudan_view_priority = 0;
				// A view lasts 5 seconds, or 12 seconds when started by a plane attack request,
				// which is cleared here so it fires once.
				chakudan_camera_timer = 5.0f;
				if(plane_attack_view_request==1)
				{
				plane_attack_view_request = 0;
				chakudan_camera_timer = 12.0f;
				}
				// chakudan view enable
				current_camera_mode_copy = camera_mode;
				camera_mode = 10;
				if(game_manager.gamegod_bonus_stage<9)
				{
				  float view_selector;
				  // Below stage 9: above 0.7 picks a free point near the ship, 0.3 to 0.7 a point
				  // fixed to the ship, and 0.3 or less a high point over the ship.
				  view_selector = Random.value;
				  if(view_selector >0.7f)
				  {
					chakudan_view_mode = 0;
					// A point 100 to 250 units ahead of or behind the ship, scattered ±150
					// sideways, 12 units up; with a move of up to ±100 per second over 5 seconds
					// the camera starts as much as 500 units away from it.
					if(Random.value>0.5f)chakudan_view_point = g_my_battleship.transform.position + g_my_battleship.transform.forward*(100.0f+Random.value*150.0f) + new Vector3(300f*(0.5f-Random.value),12.0f,300f*(0.5f-Random.value)); else chakudan_view_point = g_my_battleship.transform.position - g_my_battleship.transform.forward*(100.0f+Random.value*150.0f) + new Vector3(300f*(0.5f-Random.value),12.0f,300f*(0.5f-Random.value));
					chakudan_view_camera_move_x = 200f*(0.5f-Random.value);
					chakudan_view_camera_move_y = 50.0f*Random.value;
					chakudan_view_camera_move_z = 200f*(0.5f-Random.value);
				  }
				  else if(view_selector > 0.3f)
				  {
				    chakudan_view_mode = 1;
					chakudan_view_position_forward = 10.0f;
					chakudan_view_position_height = 20.0f;
					// Defaults to 10 ahead and 20 up; two thirds of the time it becomes 60 behind
					// and 10 up, and half of those 60 ahead and 15 up.
					if(Random.value>0.33f)
				    {
					  chakudan_view_position_forward = -60.0f;
					  chakudan_view_position_height = 10.0f;
					  if(Random.value>0.5f)
					  {
					  chakudan_view_position_forward = 60.0f;
					  chakudan_view_position_height = 15.0f;
					  }
				    }
				    chakudan_view_camera_move_x = 5f*(0.5f-Random.value);
				    chakudan_view_camera_move_y = 5.0f*Random.value;
				    chakudan_view_camera_move_z = 5f*(0.5f-Random.value);
				  }
				  else
				  {
                    chakudan_view_mode = 2;
				    temp_camera_distance = 200.0f;
				    // The horizontal direction from the fire target to the camera, rescaled to
				    // 200/ship_distance, with a height of 100 to 600 units above the ship.
				    local_camera_offset_position = new Vector3((transform.position.x-g_my_fire_target.transform.position.x)*temp_camera_distance/ship_distance + Mathf.Cos(camera_fractuation*0.7f),100.0f+500.0f*Random.value,(transform.position.z-g_my_fire_target.transform.position.z)*temp_camera_distance/ship_distance + Mathf.Sin(camera_fractuation*0.89f));
					chakudan_view_point = g_my_battleship.transform.position +local_camera_offset_position;
					chakudan_view_camera_move_x = 200f*(0.5f-Random.value);
					chakudan_view_camera_move_y = 50.0f*Random.value;
					chakudan_view_camera_move_z = 200f*(0.5f-Random.value);
				  }
				}
				else
				{
				  float view_selector;
				  view_selector = Random.value;
				  // Above 0.5 gives a chase view behind the trace object, any other positive value
				  // gives a point near the ship, and exactly 0 falls through to the high view in
				  // the last branch.
				  if(view_selector >0.5f)
				  {
				      plane_view_mode = 0;
					  plane_back_length = 10.0f+50.0f*Random.value;
					  plane_up_length = 3.0f+20.0f*Random.value;
					  plane_right_length = 20.0f*(Random.value-0.5f);
					chakudan_view_camera_move_x = 20f*(0.5f-Random.value);
					chakudan_view_camera_move_y = 5.0f*Random.value;
					chakudan_view_camera_move_z = 20f*(0.5f-Random.value);
				  }
				  else if(view_selector > 0)
				  {
					plane_view_mode = 1;
					  // About 65% of the time the point is 100 to 115 units ahead, otherwise 100
					  // to 250 behind, with only the x scatter applied in that case.
					  if(Random.value>0.35f)chakudan_view_point = g_my_battleship.transform.position + g_my_battleship.transform.forward*(100.0f+Random.value*15.0f) + new Vector3(30f*(0.5f-Random.value),12.0f,30f*(0.5f-Random.value)); else chakudan_view_point = g_my_battleship.transform.position - g_my_battleship.transform.forward*(100.0f+Random.value*150.0f) + new Vector3(30f*(0.5f-Random.value),12.0f,0f*(0.5f-Random.value));
					chakudan_view_camera_move_x = 20f*(0.5f-Random.value);
					chakudan_view_camera_move_y = 5.0f*Random.value;
					chakudan_view_camera_move_z = 20f*(0.5f-Random.value);
				  }
				  else if(view_selector > 0.2f)
				  {
				    plane_view_mode = 2;
					chakudan_view_position_forward = 10.0f;
					chakudan_view_position_height = 30.0f;
					if(Random.value>0.2f)
				    {
					  chakudan_view_position_forward = -60.0f;
					  chakudan_view_position_height = 20.0f;
					  if(Random.value>0.5f)
					  {
					  chakudan_view_position_forward = 60.0f;
					  chakudan_view_position_height = 25.0f;
					  }
				    }
				    chakudan_view_camera_move_x = 5f*(0.5f-Random.value);
				    chakudan_view_camera_move_y = 5.0f*Random.value;
				    chakudan_view_camera_move_z = 5f*(0.5f-Random.value);
				  }
				  else
				  {
                    plane_view_mode = 3;
				    temp_camera_distance = 200.0f;
					float view_y = Random.value*20.0f;
				    // The horizontal offset stays within ±1 unit, so the camera looks almost
				    // straight down from 100 to 400 units above the ship.
				    local_camera_offset_position = new Vector3(Mathf.Cos(view_y*0.7f),100.0f+300.0f*Random.value,Mathf.Sin(view_y*0.89f));
					chakudan_view_point = g_my_battleship.transform.position +local_camera_offset_position;
				    chakudan_view_camera_move_x = 20f*(0.5f-Random.value);
				    chakudan_view_camera_move_y = 5.0f*Random.value;
				    chakudan_view_camera_move_z = 20f*(0.5f-Random.value);
				  }
				}
				}
			}
			// A trigger during the flight does not switch views; it restarts the timer (8 seconds
			// for a plane request) and raises the priority so the next trigger can interrupt.
			if(((myship_chakudan_view_enable_copy==1) && (chakudan_camera_timer <= 0.0f) && camera_mode == 3))
			{
				chakudan_view_priority = 1;
				chakudan_camera_timer = 5.0f;
				if(plane_attack_view_request==1)
				{
				  plane_attack_view_request = 0;
				  chakudan_camera_timer = 8.0f;
				}
			}

			// On expiry the timer is held at 0 and every mode other than 3, 7, 8 and 18 returns to
			// mode 2; the field of view is reset here every such frame, and the zoom code below
			// may then override it.
			if(chakudan_camera_timer<=0.0f)
			{
				chakudan_camera_timer = 0.0f;
				if(camera_mode != 3 && camera_mode != 7 && camera_mode != 8 && camera_mode != 18)
				{
			    camera_mode = 2;
				}
		        camera_fly_one_shot = 0;
	  		    Camera.main.fieldOfView  = 60.0f;
			}
			else if((chakudan_camera_timer > 3.0f) && game_manager.gamegod_bonus_stage<9)
			{
	  		  Camera.main.fieldOfView  = 25.0f*(6.0f-chakudan_camera_timer)-15.0f;
			}
		}
			// The position is always the view point plus timer times the move vector, so the
			// motion is linear and lands on the point as the timer reaches zero.
			if(camera_mode == 10)
			{
				if(game_manager.gamegod_bonus_stage<9)
				{
			    if(chakudan_view_mode == 0)
				{
				    transform.position = chakudan_view_point + new Vector3(chakudan_camera_timer * chakudan_view_camera_move_x,chakudan_camera_timer * chakudan_view_camera_move_y,chakudan_camera_timer * chakudan_view_camera_move_z);
				}
				else if(chakudan_view_mode == 1)
				{
				    transform.position = g_my_battleship.transform.position + chakudan_view_position_forward*g_my_battleship.transform.forward + new Vector3(chakudan_camera_timer * chakudan_view_camera_move_x,chakudan_view_position_height,chakudan_camera_timer * chakudan_view_camera_move_z);
				}
				else if(chakudan_view_mode == 2)
				{
				    transform.position = chakudan_view_point + new Vector3(chakudan_camera_timer * chakudan_view_camera_move_x,chakudan_camera_timer * chakudan_view_camera_move_y,chakudan_camera_timer * chakudan_view_camera_move_z);
				}

				// The trace object is looked at only while its height is above -9000; otherwise
				// the camera keeps last frame's rotation.
				if(g_enemy_houdan_trace.transform.position.y > -9000.0f)transform.LookAt (g_enemy_houdan_trace.transform.position);
				}
				else
				{
					if(plane_view_mode == 0)
					{
						// The chase position updates only while the trace object is above height
						// 100; below that the camera stays where it last was.
						if(g_enemy_houdan_trace.transform.position.y > 100.0f)
						{
                          transform.position = g_enemy_houdan_trace.transform.position - plane_back_length*g_enemy_houdan_trace.transform.forward + plane_up_length*g_enemy_houdan_trace.transform.up + plane_right_length*g_enemy_houdan_trace.transform.right;
						}
					}
				    else if(plane_view_mode == 1)
				    {
					  transform.position = chakudan_view_point + new Vector3(chakudan_camera_timer * chakudan_view_camera_move_x,chakudan_camera_timer * chakudan_view_camera_move_y,chakudan_camera_timer * chakudan_view_camera_move_z);
				    }
				    else if(plane_view_mode == 2)
				    {
					  transform.position = g_my_battleship.transform.position + chakudan_view_position_forward*g_my_battleship.transform.forward + new Vector3(chakudan_camera_timer * chakudan_view_camera_move_x,chakudan_view_position_height,chakudan_camera_timer * chakudan_view_camera_move_z);
				      }
				    else
				    {
					  transform.position = chakudan_view_point + new Vector3(chakudan_camera_timer * chakudan_view_camera_move_x,chakudan_camera_timer * chakudan_view_camera_move_y,chakudan_camera_timer * chakudan_view_camera_move_z);
				     }
					if(g_enemy_houdan_trace.transform.position.y > -9000.0f)
					{
					transform.LookAt (g_enemy_houdan_trace.transform.position);
					}

				}
			}

			// Follow view: the camera stays on the line from the fire target through its previous
			// position, at a new distance from the ship each frame.
			if(camera_mode == 2)
			{
				float ship_distance_copy = ship_distance;
				// Flooring the divisor at 200 stops the offset growing large when the fire target
				// comes close to the ship.
				if(ship_distance_copy <200.0f)ship_distance_copy = 200.0f;
				// Sways between 30 and 100 units with a period of about 63 seconds; pulling the
				// stick back replaces this with 50 + f²·100, for example f = -0.5 gives 75.
				temp_camera_distance = 65.0f + 35.0f*Mathf.Sin(camera_fractuation/10.0f);
				if(stick_lookforward < 0.0f)
				{
				  temp_camera_distance = 50.0f + stick_lookforward*stick_lookforward*100.0f;
				}
				// The camera-to-target vector is scaled by temp/distance, for example 1000 units
				// at distance 1000 with temp 65 becomes 65, plus a 1-unit wobble and a lift of
				// (temp-50)*0.4.
				local_camera_offset_position = new Vector3((transform.position.x-g_my_fire_target.transform.position.x)*temp_camera_distance/ship_distance_copy + Mathf.Cos(camera_fractuation*0.7f),(transform.position.y-g_my_fire_target.transform.position.y)*temp_camera_distance/ship_distance_copy + Mathf.Sin(camera_fractuation*1.1f) + (temp_camera_distance-50.0f)*0.4f,(transform.position.z-g_my_fire_target.transform.position.z)*temp_camera_distance/ship_distance_copy + Mathf.Sin(camera_fractuation*0.89f));
				if(stick_control_mode != 3)
				{
			      transform.position =g_my_battleship.transform.position + new Vector3(0f,30f,0f) + local_camera_offset_position;
			      Quaternion rotationInfo = Quaternion.LookRotation(g_my_fire_target.transform.position-transform.position);
				  transform.rotation = rotationInfo;

				  // Stick pushed forward: the camera rises to 130 above the ship; if the enemy
				  // lies within 15 degrees of yaw from the fire target direction it looks at the
				  // enemy, otherwise the stick steers the view.
				  if(stick_control_mode == 1)
				  {
			         transform.position =g_my_battleship.transform.position + new Vector3(0f,130f,0f);
				     Quaternion enemyrotationInfo = Quaternion.LookRotation(g_enemy_battleship.transform.position-transform.position);
					if(enemyrotationInfo.eulerAngles.y - rotationInfo.eulerAngles.y < 15f && enemyrotationInfo.eulerAngles.y - rotationInfo.eulerAngles.y > -15f)
					{
			    		  transform.LookAt (g_enemy_battleship.transform.position + new Vector3(0,10.0f,0));
					}
					else
					{
			   	      // Pitch is -2 times the forward stick and yaw shrinks as the stick goes
			   	      // further forward; with f = 0.5 and h = 1 the yaw is 180/10.1, about 18
			   	      // degrees, plus the accumulated rotation.
			   	      transform.Rotate (new Vector3 (-2.0f*stick_lookforward, 180.0f*stick_lookhorizontal/(1.1f + 18.0f*stick_lookforward) + stick_local_rotation, 0));
					}
				  }
				  else if(stick_control_mode == 2)
				  {
			   	    transform.Rotate (new Vector3 (0.0f, stick_local_rotation, 0));
				  }
	              // Recording these here gives the pulled-back orbit below its starting radius and
	              // heading.
	              camera_ship_distance = Vector3.Distance(transform.position,g_my_battleship.transform.position);
		          camera_ship_rotation_y = transform.rotation.eulerAngles.y + 180f;
				}
				else
				{
					float ship_distance2,ship_distance3;
					// Pulled-back orbit around the ship: height d·f²/0.5 and radius d·f²/0.2,
					// floored at 10 and 30; for example d = 80 and f = -0.5 give height 40 and
					// radius 100, and 0.0175 converts degrees to radians.
					ship_distance2 = camera_ship_distance * stick_lookforward * stick_lookforward / 0.5f;
					ship_distance3 = camera_ship_distance * stick_lookforward * stick_lookforward / 0.2f;
                    if(ship_distance2 < 10.0f)ship_distance2 = 10.0f;
                    if(ship_distance3 < 30.0f)ship_distance3 = 30.0f;
			      transform.position =g_my_battleship.transform.position + new Vector3(ship_distance3 * Mathf.Sin(0.0175f*(camera_ship_rotation_y+stick_local_rotation/2.0f)),ship_distance2,ship_distance3 * Mathf.Cos(0.0175f*(camera_ship_rotation_y+stick_local_rotation/2.0f)));
			      transform.LookAt (g_my_battleship.transform.position + new Vector3(0,20.0f,0));
				}

				// A fire control value between 5.0 and 5.3 starts the flight, and the latch keeps
				// it from starting again while the value stays in that window.
				float at_fire_pos = g_my_battleship.GetComponent<ship_navigate>().all_fire_control;
				if(at_fire_pos > 5.0f && at_fire_pos < 5.3f && camera_fly_one_shot == 0)
				{
				    camera_fly_one_shot = 1;
					camera_mode = 3;
	                initial_fire_target_position = g_my_fire_target.transform.position;
					houdan_initial_speed = 100.0f;
					gravity_acceleration = 5.0f;

					float Sin2theta_one,Sin1atheta2,AngleRadian,AngleRadianAngle;
					// From the range formula R = v² sin2θ / g: g = 5, R = 1000 and v = 100 give
					// sin2θ = 0.5 and θ = 15 degrees; ranges past v²/g = 2000 are clamped to 45
					// degrees.
					Sin2theta_one = (gravity_acceleration * ship_distance)/(houdan_initial_speed*houdan_initial_speed);
					if(Sin2theta_one >1.0f) Sin2theta_one = 1.0f;
					Sin1atheta2 = Mathf.Asin(Sin2theta_one);
					AngleRadian = Sin1atheta2 / 2;
					AngleRadianAngle = AngleRadian*180/3.1415f;
					transform.rotation = Quaternion.LookRotation(g_my_fire_target.transform.position-g_my_battleship.transform.position);
					// A negative x Euler angle tilts the camera up by the launch angle from the
					// ship-to-target heading.
					transform.localEulerAngles = new Vector3(-1.0f*AngleRadianAngle, transform.localEulerAngles.y, transform.localEulerAngles.z);
					original_position = transform.position;
					original_forward = transform.forward;
					camera_fly_time = 0f;
					camera_fly_height = 0.0f;
					camera_fly_stop_time = 1000.0f;
					camera_fly_reduce_speed = 1.0;
					camera_fly_reduce_factor = 10.0;
					houdan_grabity_down_length = 0.0;
					camera_fly_reduce_length = 0.0;
				}
			}

			if(camera_mode ==3)
			{
				// With k = factor/10, the position is start + forward·v·t·k minus 0.5·g·(k·t)², so
				// k scales time along the same arc; for example t = 2 and k = 1 give 200 forward
				// and a drop of 10.
				houdan_grabity_down_length = 0.5*camera_fly_time*camera_fly_time*gravity_acceleration*(camera_fly_reduce_factor/10.0)*(camera_fly_reduce_factor/10.0);
				transform.position = original_position + original_forward*houdan_initial_speed*camera_fly_time*(float)camera_fly_reduce_factor/10.0f;
				transform.position -= new Vector3(0.0f,(float)houdan_grabity_down_length,0.0f);

				transform.rotation = Quaternion.LookRotation(initial_fire_target_position-transform.position);
				// While the camera is still rising, its peak height and the stop time keep
				// updating (2t-3 after 3 seconds, t+1 before), so the stop time is fixed once the
				// descent begins.
				if(transform.position.y > camera_fly_height)
				{
					camera_fly_height = transform.position.y;
					if(camera_fly_time>3.0f)	
					{
						camera_fly_stop_time = camera_fly_time*2.0f-3.0f;
					}
					else
					{
						camera_fly_stop_time = camera_fly_time+1.0f;
					}
				}
				// After the stop time, the effective time k·t equals stop time plus reduce length,
				// which grows at a rate falling from 1 to 0 at 0.3 per second, so the camera
				// glides about 1.67 more seconds of arc and then holds still.
				if(camera_fly_time>camera_fly_stop_time)
				{
			        camera_fly_reduce_speed = camera_fly_reduce_speed - Time.deltaTime*0.30;
				    if(camera_fly_reduce_speed < 0.0)camera_fly_reduce_speed = 0.0;
				    camera_fly_reduce_length = camera_fly_reduce_length + camera_fly_reduce_speed*Time.deltaTime;
				    camera_fly_reduce_factor = 10.0*(camera_fly_reduce_length+camera_fly_stop_time)/camera_fly_time;
					
				}
				camera_fly_time+=Time.deltaTime;
				// The flight ends at 1.333 times the stop time plus 3 seconds, for example 12.33
				// seconds for a stop time of 7; it then resets to mode 2 above the ship and
				// retargets the fire target onto the enemy.
				if(camera_fly_time>(camera_fly_stop_time*1.333f+3.0f))
				{
				    camera_mode = 2;
				    transform.position = g_my_battleship.transform.position +new Vector3(0f,30f,0f);
				    transform.parent = g_my_battleship.transform;
				    g_my_fire_target.transform.position = g_enemy_battleship.transform.position;
   		            camera_fly_one_shot = 0;
				}
			}

			// Map view from a fixed point looking straight down with a 90 degree lens; it runs
			// every frame while the mode is 6.
			if(camera_mode == 6)
			{
			    transform.position = new Vector3(2000.0f,-100.0f,2000.0f);
			    transform.LookAt (new Vector3(2000.0f,-1000.0f,2000.0f));
			    Camera.main.fieldOfView  = map_field_of_view;
				camera_fly_one_shot = 0;
				ui_button_watch_enemyship.gameObject.SetActive (false);
				ui_button_watch_myship.gameObject.SetActive (false);
			}


			Vector3 old_position;
			// Saved so the w and x keys move only horizontally.
			old_position = transform.position;


			// for computer simulation

			
        if (Input.GetKey("w"))
        {
		    // Moves along the view direction at 30 units per second, then restores the starting
		    // height.
		    transform.position = transform.position + transform.forward*30.0f*Time.deltaTime;
		    transform.position = new Vector3(transform.position.x,old_position.y,transform.position.z);
        }
		
        if (Input.GetKey("x"))
        {
		    transform.position = transform.position - transform.forward*30.0f*Time.deltaTime;
		    transform.position = new Vector3(transform.position.x,old_position.y,transform.position.z);
        }


		// Mode 10 and mode 6 set the lens themselves, so the zoom ramp is skipped there.
		if(ui_zoom_on==1&& camera_mode != 6 && camera_mode != 10)
		{
	  		current_field_of_view = current_field_of_view - 2.0f*(default_field_of_view-zoom_field_of_view)*Time.deltaTime;
	  		if(current_field_of_view < zoom_field_of_view)current_field_of_view = zoom_field_of_view;
	  		Camera.main.fieldOfView  = current_field_of_view;
		}
		
		if(ui_zoom_on==0&& camera_mode != 6 && camera_mode != 10)
		{
	  		current_field_of_view = current_field_of_view + 2.0f*(default_field_of_view-zoom_field_of_view)*Time.deltaTime;
	  		if(current_field_of_view > default_field_of_view)current_field_of_view = default_field_of_view;
	  		Camera.main.fieldOfView  = current_field_of_view;
		}
		// Runs after the zoom code, so pushing the stick forward overrides it: full push gives 5
		// degrees in stick mode 1 and 25 degrees otherwise.
		if(stick_lookforward>0.0f)
		{
		if(stick_control_mode==1)
		{
	  		Camera.main.fieldOfView  = 60.0f - 55.0f*stick_lookforward; 
		}
		else
		{
	  		Camera.main.fieldOfView  = 60.0f - 35.0f*stick_lookforward; 
		}
		}

        if (Input.GetKey("d"))
        {
			// d and a yaw around the world up axis at 50 degrees per second; q and z raise or
			// lower at 10 units per second; e and c pitch about the camera's own axis.
			transform.Rotate(0, 50.0f*Time.deltaTime, 0,Space.World);
        }
			
        if (Input.GetKey("a"))
        {
			transform.Rotate(0,-50.0f*Time.deltaTime, 0,Space.World);
        }

        if (Input.GetKey("q"))
        {
		    transform.position = new Vector3(transform.position.x,transform.position.y+10.0f*Time.deltaTime,transform.position.z);
        }

        if (Input.GetKey("z"))
        {
		    transform.position = new Vector3(transform.position.x,transform.position.y-10.0f*Time.deltaTime,transform.position.z);
        }

        if (Input.GetKey("e"))
        {
			transform.Rotate(-50.0f*Time.deltaTime, 0,0,Space.Self);
        }

        if (Input.GetKey("c"))
        {
			transform.Rotate(50.0f*Time.deltaTime, 0,0,Space.Self);
        }

   
   	    if (Input.GetKey("up"))
        {
		    // Unlike w and x, the arrow keys move along the full view direction, height included,
		    // and turn about the local axis.
		    transform.position = transform.position + transform.forward*30.0f*Time.deltaTime;
        }
		
        if (Input.GetKey("down"))
        {
		    transform.position = transform.position - transform.forward*30.0f*Time.deltaTime;
        }

        if (Input.GetKey("right"))
        {
			transform.Rotate(0, 50.0f*Time.deltaTime, 0);
        }
			
        if (Input.GetKey("left"))
        {
			transform.Rotate(0,-50.0f*Time.deltaTime, 0);
        }
		}


		void mouseEvent()
		{
		}
		
		
		void mouseDragEvent(Vector3 mousePos)
		{
		}

	
		public void mouseWheelEvent(float delta)
		{
		}
		
		
		void cameraTranslate(Vector3 vec)
		{
		}
		
		public void cameraRotate(Vector3 eulerAngle)
		{
		}
		
		public void OnZoomButton()
		{
	  		ui_zoom_on = 1;
		}

		public void OffZoomButton()
		{
	  		ui_zoom_on = 0;
		}

		/// <summary>
		/// Picks a random orbit: start angle 0 to 10 radians, radius 10 to 110, height 8 to 38 and
		/// speed between -0.25 and 0.25 radians per second in either direction.
		/// </summary>
		public void OnWatchEnemy()
		{
			camera_mode = 7;
			watch_time = (10.0f*Random.value);
			watch_length = 10.0f + 100.0f*Random.value;
			watch_height = 8.0f+30.0f*Random.value;
			watch_speed = 0.5f*(0.5f-Random.value);
			if(game_manager.gamegod_bonus_stage>9)
			{
				// On stages above 9 the height is raised by 120 (60% chance) or 50, and half the
				// time the orbit is replaced by one of radius 200 to 500 at height 120 to 150.
				if(Random.value >0.4f)watch_height+=120.0f; else watch_height+=50.0f;
				if(Random.value > 0.5f)
				{
					watch_length = 200.0f + 300*Random.value;
					watch_height = 120.0f + 30.0f*Random.value;
				}
			    // Each press moves to the next carrier, wrapping from 5 to 0.
			    carrier_watch_select = carrier_watch_select + 1;
			    if(carrier_watch_select>5) carrier_watch_select = 0;
			}
		}
		
		public void OffWatchEnemy()
		{
			camera_mode = 2;
		}

		public void OnWatchMyship()
		{
			camera_mode = 8;
			watch_time = (10.0f*Random.value);
			watch_length = 10.0f + 100.0f*Random.value;
			watch_height = 8.0f+30.0f*Random.value;
			watch_speed = 0.5f*(0.5f-Random.value);
			if(game_manager.gamegod_bonus_stage>9)
			{
				float view_low_height = Random.value;
				// Above 0.6 adds 120 to the height, 0.3 to 0.6 adds 250, and 0.3 or less keeps the
				// low orbit; the shared carrier index also advances here.
				if(view_low_height>0.6f) watch_height+=120.0f; else  if(view_low_height>0.3f) watch_height+=250.0f;
				carrier_watch_select = carrier_watch_select + 1;
				if(carrier_watch_select>5) carrier_watch_select = 0;
			}
		}
		
		public void OffWatchmyship()
		{
			camera_mode = 2;
		}
		public void OnWatchPlane()
		{
			camera_mode = 18;
			watch_time = (10.0f*Random.value);
			watch_length = 10.0f + 100.0f*Random.value;
			watch_height = 8.0f+30.0f*Random.value;
			watch_speed = 0.5f*(0.5f-Random.value);
			// Each press moves to the next of the three fixed watch points, wrapping from 2 to 0.
			plane_watch_position_sel = plane_watch_position_sel + 1;
			if(plane_watch_position_sel>2) plane_watch_position_sel = 0;
		}

		public void OffWatchPlane()
		{
			camera_mode = 2;
		}
		
		/// <summary>
		/// Puts the camera back above and under the player's ship, aims the fire target at the
		/// enemy's current position and returns to the follow view with zoom released.
		/// </summary>
		public void OnFiremode()
		{
			transform.position =g_my_battleship.transform.position + new Vector3(0f,30f,0f);
			transform.parent = g_my_battleship.transform;
			g_my_fire_target.transform.position = g_enemy_battleship.transform.position;
			camera_mode = 2;
			ui_zoom_on = 0;
		}
		public void OnEnemyshipmode()
		{
			// Parents the camera to the enemy ship and clears the zoom.
			transform.parent = g_enemy_battleship.transform;
			camera_mode = 5;
			ui_zoom_on = 0;
		}
		public void OnSkyviewmode()
		{
			transform.parent = g_my_battleship.transform;
			camera_mode = 4;
			ui_zoom_on = 0;
		}
		/// <summary>
		/// Toggles between the map and the follow view; leaving the map also clears the flight
		/// latch so a later fire event can start mode 3 again.
		/// </summary>
		public void OnMapviewmode()
		{
			if(camera_mode!=6)camera_mode = 6; else 
			{
				camera_mode = 2;
				camera_fly_one_shot = 0;
			}
			Debug.Log("Timeup_camera_map");
			ui_zoom_on = 0;
		}

		public void OnWatchPlaneAttack()
		{
			// Consumed by Update on stages 9 and above as the timed view trigger.
			plane_attack_view_request = 1;
		}

		/// <summary>
		/// Steps the sky through 0 to 5 and back to 0, using the same materials and horizon colours
		/// as Start.
		/// </summary>
		public void OnChangeSky(){
			if (current_sky_select == 0) {
				RenderSettings.skybox = sky5X2;
				current_sky_select = 1;
				g_ocean.GetComponent<Renderer> ().material.SetColor ("_HorizonColor", new Color (0.211f, 0.227f, 0.27f));       
			} else if (current_sky_select == 1) {
				RenderSettings.skybox = SkiesLL_42;
				current_sky_select = 2;
				g_ocean.GetComponent<Renderer> ().material.SetColor ("_HorizonColor", new Color (0.125f, 0.133f, 0.148f));               
			} else if (current_sky_select == 2) {
				RenderSettings.skybox = sky5X1;
				current_sky_select = 3;
				g_ocean.GetComponent<Renderer> ().material.SetColor ("_HorizonColor", new Color (0.238f, 0.238f, 0.235f));                     
			} else if (current_sky_select == 3) {
				RenderSettings.skybox = sky2;
				current_sky_select = 4;
				g_ocean.GetComponent<Renderer> ().material.SetColor ("_HorizonColor", new Color (0.816f, 0.832f, 0.832f));                     
			} else if (current_sky_select == 4) {
				RenderSettings.skybox = SkiesLL_9;
				current_sky_select = 5;
				g_ocean.GetComponent<Renderer> ().material.SetColor ("_HorizonColor", new Color (0.137f, 0.215f, 0.277f));                     
			} else if (current_sky_select == 5) {
				RenderSettings.skybox = sky5X3;
				current_sky_select = 0;
				g_ocean.GetComponent<Renderer> ().material.SetColor ("_HorizonColor", new Color (0.367f, 0.613f, 1.0f));                     
			}			    GameObject.Find ("button_cange_sky").transform.Find("Text").gameObject.GetComponent<Text>().text = "sky\n"+current_sky_select.ToString();
			}
	}
}
