/*
 * Drives one of the six scene objects named enemy_carrier_1 to enemy_carrier_6, either a carrier
 * or, in later stages, a gun ship. Start finds this object's slot by matching names, builds its
 * mesh and plane groups from the chosen team and stage, places the fleet, fills the route tables
 * and rolls the timers. Update then runs a wait, accelerate and cruise phase sequence, steers
 * toward waypoints or toward the player ship, launches planes, and walks HP through smoke, final
 * explosion and sinking. Two helper scans each visit one of seven targets per frame: the six slots
 * plus the player ship. Ramming between instances goes through OnCollisionReceive, which only sets
 * a flag that the struck ship reads in its next Update.
 */
using UnityEngine;

public class carrier_control : MonoBehaviour
{

    public GameObject g_my_ship_mesh;
    public GameObject g_player_battleship;
    public GameObject prefab_akagi_mesh;
    public GameObject prefab_usscv_mesh;

    public GameObject prefab_critical_smoke;       
    public GameObject prefab_final_explosion;       

   public GameObject g_carrier_0;
   public GameObject g_carrier_1;
   public GameObject g_carrier_2;
   public GameObject g_carrier_3;
   public GameObject g_carrier_4;
   public GameObject g_carrier_5;
   public GameObject g_critical_smoke;
   public GameObject g_final_explosion;

    public GameObject g_plane_one;       
    public GameObject g_plane_team1;       
    public GameObject g_plane_team2;       
   public GameObject prefab_zero_one;       
   public GameObject prefab_zero_team;       
    public GameObject prefab_daun_one;       
    public GameObject prefab_daun_team;       
   public GameObject prefab_bismark_mesh;       
   public GameObject prefab_repulse_mesh;       


    private float cruse_start_time; 
    private float move_speed;
    private float move_speed_max;
    private float plane_start_time_bonus2;
    private float carrier_forward_distance;
    private float carrier_right_distance;
    private float plane_takeoff_timer;       
    private float plane_not_takeoff_timer;       
    private Vector3 target_position;
    private Vector3 target_offset_position_for_torped;
    /// <summary>
    /// Offset added to every waypoint, indexed by carrier_select_id, so ships on the same route row
    /// do not aim at one point; e.g. index 4 shifts each waypoint 70 units along +z.
    /// </summary>
    private Vector3[] minor_off_set_target = new Vector3 [6];
    /// <summary>
    /// Per-slot offset from the player ship's position, used as the chase target by non-carrier
    /// ships once bonus_battleship_attackstart has passed.
    /// </summary>
    private Vector3[] magor_offset_bonus_battleship = new Vector3 [6];
    /// <summary>
    /// Route table: the row is a route, the column a waypoint; Start fills only columns 0 to 2 and
    /// Update reads only those.
    /// </summary>
    private Vector3[,] major_target = new Vector3 [3, 6];
    /// <summary>
    /// Route row for each slot, indexed by my_carrier_id.
    /// </summary>
    private int[] carrier_path_select = new int [6];
    private Vector3 original_position;
    private Vector3 target_goal_position;
    private Vector3 akagi_y_offset;
    private Vector3 usscv_y_offset;
    private Vector3 carrier_y_offset;
    private int select_operation;
   /// <summary>
   /// Index into minor_off_set_target and must stay in 0..5; it is not set anywhere in this class.
   /// </summary>
   public int carrier_select_id;
   public int carrier_type; 
   /// <summary>
   /// 0 while healthy, 1 once the smoke effect is spawned, 2 once the final explosion has played,
   /// so each effect is spawned once.
   /// </summary>
   public int critical_smoke_ena; 
   /// <summary>
   /// Stays 1 until the first ram hit received is processed; after that further hits are ignored.
   /// </summary>
   public int collision_receive_ena;
   public int my_carrier_id;
   /// <summary>
   /// 0 for carriers (the only type that launches planes), 1 and 2 for the two gun ship meshes.
   /// </summary>
   public int ship_type_id;
    private int target_number;
    private int myship_select;
    private int ship_carrier_collision_detect;
    private int carrier_scan;
    private int collision_receive;
    /// <summary>
    /// Cleared after this ship rams another ship; nothing in this class sets it back to 1, so it
    /// rams at most once.
    /// </summary>
    private int collision_send_ena;
    private int carrier_collision_check_scan;
    private int bonus_stage_game_collision;
   /// <summary>
   /// Chase start time in seconds; Start gives it a value only when stage_start_setup is above 15.
   /// </summary>
   public float bonus_battleship_attackstart;


   /// <summary>
   /// Starts at 100; below 80 the ship smokes, slows and stops launching, and at 0 it sinks.
   /// </summary>
   public float carrier_HP;
   public float all_time;  
   public float start_time;  
   public float sink_time; 
   public float actual_move_speed;
   /// <summary>
   /// Speed multiplier from damage: 1 while healthy, 0.2 after smoke starts, 0.1 after a ram or
   /// grounding.
   /// </summary>
   public float damage_speed_ratio;
   /// <summary>
   /// Speed multiplier from the avoidance scan; each close reading multiplies it by 0.9 and Update
   /// lets it recover toward 1.
   /// </summary>
   public float speed_control_factor;
   /// <summary>
   /// Planes left to launch; Start sets 24 and Update restores 24 after a pause once it hits 0.
   /// </summary>
   private int attack_plane_num;   

   /// <summary>
   /// Stage code used by every branch below; Start derives it as the bonus stage minus 10, e.g. a
   /// bonus stage of 30 gives 20.
   /// </summary>
   public int stage_start_setup;
   public AudioSource sound_big_explosion;


    void Start()
    {
		// 0 selects the usscv mesh and daun plane groups, any other value the akagi mesh and zero
		// plane groups.
		myship_select=game_manager.gamegod_myship_select;
		carrier_HP=100.0f;
        attack_plane_num=24;
        stage_start_setup = game_manager.gamegod_bonus_stage-10;


        // Every instance looks up all six slots by name, so all six objects must exist when any
        // Start runs or the name tests below throw.
        g_carrier_0 = GameObject.Find("enemy_carrier_1"); 
        g_carrier_1 = GameObject.Find("enemy_carrier_2"); 
        g_carrier_2 = GameObject.Find("enemy_carrier_3"); 
        g_carrier_3 = GameObject.Find("enemy_carrier_4"); 
        g_carrier_4 = GameObject.Find("enemy_carrier_5"); 
        g_carrier_5 = GameObject.Find("enemy_carrier_6"); 

        // my_carrier_id keeps its inspector value if none of the six names matches this object.
        if (gameObject.name == g_carrier_0.name){ my_carrier_id=0;}
        if (gameObject.name == g_carrier_1.name){ my_carrier_id=1;}
        if (gameObject.name == g_carrier_2.name){ my_carrier_id=2;}
        if (gameObject.name == g_carrier_3.name){ my_carrier_id=3;}
        if (gameObject.name == g_carrier_4.name){ my_carrier_id=4;}
        if (gameObject.name == g_carrier_5.name){ my_carrier_id=5;}


		// Below 9 every slot gets a carrier mesh with two plane groups; from 9 up the slot
		// decides: 0 and 1 are carriers, 2 and 3 use the bismark mesh, 4 and 5 the repulse mesh.
		if (stage_start_setup < 9 ) {  // for 8station battle

			if (myship_select==0){
				g_my_ship_mesh=Instantiate(prefab_usscv_mesh,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
				g_my_ship_mesh.transform.parent = transform;
				// Each prefab needs its own local offset; the usscv mesh is raised 16.9 units
				// while the akagi mesh sits at the origin.
				g_my_ship_mesh.transform.localPosition =new Vector3(0.0f,16.9f,0.0f);
				g_my_ship_mesh.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				g_plane_team1=Instantiate(prefab_daun_team,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
				g_plane_team1.transform.parent = transform;
				g_plane_team1.transform.localPosition =new Vector3(-3.4f,14.9f,29.2f);
				g_plane_team1.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				// Only the daun plane groups are scaled down to 0.07; the zero groups keep their
				// prefab scale.
				g_plane_team1.transform.localScale =new Vector3(0.07f,0.07f,0.07f);
				g_plane_team2=Instantiate(prefab_daun_team,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
				g_plane_team2.transform.parent = transform;
				g_plane_team2.transform.localPosition =new Vector3(-3.8f,14.9f,3.499f);
				g_plane_team2.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				g_plane_team2.transform.localScale =new Vector3(0.07f,0.07f,0.07f);
				
				ship_type_id=0;
			}
			else {

				g_my_ship_mesh=Instantiate(prefab_akagi_mesh,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
				g_my_ship_mesh.transform.parent = transform;
				g_my_ship_mesh.transform.localPosition =new Vector3(0.0f,0.0f,0.0f);
				g_my_ship_mesh.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				g_plane_team1=Instantiate(prefab_zero_team,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
				g_plane_team1.transform.parent = transform;
				g_plane_team1.transform.localPosition =new Vector3(1.8f,16.75f,0.0f);
				g_plane_team1.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				g_plane_team2=Instantiate(prefab_zero_team,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
				g_plane_team2.transform.parent = transform;
				g_plane_team2.transform.localPosition =new Vector3(1.8f,16.75f,-23.5f);
				g_plane_team2.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				
				ship_type_id=0;
			}
		}
		else {	

			// Same slot split for both teams; only the carrier mesh and plane prefab differ by
			// team.
			if (myship_select==0){
				// team USA fleet
				if (my_carrier_id < 2) {   // CV-1
					ship_type_id=0;
					g_my_ship_mesh=Instantiate(prefab_usscv_mesh,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_my_ship_mesh.transform.parent = transform;
					g_my_ship_mesh.transform.localPosition =new Vector3(0.0f,16.9f,0.0f);
					g_my_ship_mesh.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
					g_plane_team1=Instantiate(prefab_daun_team,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_plane_team1.transform.parent = transform;
					g_plane_team1.transform.localPosition =new Vector3(-3.4f,14.9f,29.2f);
					g_plane_team1.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
					g_plane_team1.transform.localScale =new Vector3(0.07f,0.07f,0.07f);
					g_plane_team2=Instantiate(prefab_daun_team,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_plane_team2.transform.parent = transform;
					g_plane_team2.transform.localPosition =new Vector3(-3.8f,14.9f,3.499f);
					g_plane_team2.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
					g_plane_team2.transform.localScale =new Vector3(0.07f,0.07f,0.07f);
				} else if (my_carrier_id < 4) { // Alabama
					ship_type_id=1;
					g_my_ship_mesh=Instantiate(prefab_bismark_mesh,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_my_ship_mesh.transform.parent = transform;
					g_my_ship_mesh.transform.localPosition =new Vector3(0.0f,0.2f,0.0f);
					g_my_ship_mesh.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				} else { // repulse
					ship_type_id=2;
					g_my_ship_mesh=Instantiate(prefab_repulse_mesh,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_my_ship_mesh.transform.parent = transform;
					g_my_ship_mesh.transform.localPosition =new Vector3(0.0f,0.2f,0.0f);
					g_my_ship_mesh.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				}
			}
			else {
				// team JAPAN fleet
				if (my_carrier_id < 2) {  // CV-2
					ship_type_id=0;
					g_my_ship_mesh=Instantiate(prefab_akagi_mesh,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_my_ship_mesh.transform.parent = transform;
					g_my_ship_mesh.transform.localPosition =new Vector3(0.0f,0.0f,0.0f);
					g_my_ship_mesh.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
					g_plane_team1=Instantiate(prefab_zero_team,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_plane_team1.transform.parent = transform;
					g_plane_team1.transform.localPosition =new Vector3(1.8f,16.75f,0.0f);
					g_plane_team1.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
					g_plane_team2=Instantiate(prefab_zero_team,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_plane_team2.transform.parent = transform;
					g_plane_team2.transform.localPosition =new Vector3(1.8f,16.75f,-23.5f);
					g_plane_team2.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				} else if (my_carrier_id < 4) {
					ship_type_id=1;
					g_my_ship_mesh=Instantiate(prefab_bismark_mesh,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_my_ship_mesh.transform.parent = transform;
					g_my_ship_mesh.transform.localPosition =new Vector3(0.0f,0.2f,0.0f);
					g_my_ship_mesh.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				} else {
					ship_type_id=2;
					g_my_ship_mesh=Instantiate(prefab_repulse_mesh,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
					g_my_ship_mesh.transform.parent = transform;
					g_my_ship_mesh.transform.localPosition =new Vector3(0.0f,0.2f,0.0f);
					g_my_ship_mesh.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
				}
			}
		}


        // Each instance writes the start pose of all six slots; every instance writes the same
        // values, so the order in which their Start methods run does not change the result.
        if (stage_start_setup ==20){  // 10vs10 drawn battle start position
            g_carrier_0.transform.position = new Vector3(-1979.0f,0.0f,2005.0f);
            g_carrier_0.transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f );
            g_carrier_1.transform.position = new Vector3(-1527.0f,0.0f,2019.0f);
            g_carrier_1.transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f );
            g_carrier_2.transform.position = new Vector3(-1994.0f,0.0f,1512.0f);
            g_carrier_2.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f);
            g_carrier_3.transform.position = new Vector3(-1497.0f,0.0f,1514.0f);
            g_carrier_3.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
            g_carrier_4.transform.position = new Vector3(-2001.0f,0.0f,1003.0f);
            g_carrier_4.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
            g_carrier_5.transform.position = new Vector3(-1493.0f,0.0f,1008.0f);
            g_carrier_5.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
        }

        if (stage_start_setup ==21){  // 10vs10 left drawn battle start position
            g_carrier_0.transform.position = new Vector3(-1979.0f,0.0f,2405.0f);
            g_carrier_0.transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f );
            g_carrier_1.transform.position = new Vector3(-1727.0f,0.0f,2419.0f);
            g_carrier_1.transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f );
            g_carrier_2.transform.position = new Vector3(-1994.0f,0.0f,1512.0f);
            g_carrier_2.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f);
            g_carrier_3.transform.position = new Vector3(-1797.0f,0.0f,1514.0f);
            g_carrier_3.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
            g_carrier_4.transform.position = new Vector3(-2001.0f,0.0f,803.0f);
            g_carrier_4.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
            g_carrier_5.transform.position = new Vector3(-1793.0f,0.0f,808.0f);
            g_carrier_5.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
        }

        if (stage_start_setup ==22){  // 10vs10 side drawn position
            g_carrier_0.transform.position = new Vector3(-2479.0f,0.0f,2505.0f);
            g_carrier_0.transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f );
            g_carrier_1.transform.position = new Vector3(-1527.0f,0.0f,2219.0f);
            g_carrier_1.transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f );
            g_carrier_2.transform.position = new Vector3(-1694.0f,0.0f,1312.0f);
            g_carrier_2.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f);
            g_carrier_3.transform.position = new Vector3(-1497.0f,0.0f,1314.0f);
            g_carrier_3.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
            g_carrier_4.transform.position = new Vector3(-1601.0f,0.0f,703.0f);
            g_carrier_4.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
            g_carrier_5.transform.position = new Vector3(-1493.0f,0.0f,708.0f);
            g_carrier_5.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
        }

        // Captured before the stage 0 to 2 layouts below move the ships, so in those stages it
        // holds the pre-layout position.
        original_position = this.transform.position;
        // A point 10000 units along -z; ships in stages 5 and up head for it while waiting.
        target_goal_position=original_position + new Vector3 (0.0f,0.0f,-10000.0f);
        target_position = target_goal_position;
		g_player_battleship=GameObject.Find("myyamato");
        all_time=0;
        sink_time=0;
        // Launch delay in seconds, uniform in 50 to 150; stage 1 scales it to 40 to 120 and stage
        // 2 to 25 to 75.
        start_time = 100.0f*Random.value+50.0f;

        if (stage_start_setup==1){start_time*=0.8f;}
        if (stage_start_setup==2){start_time*=0.5f;}



        // The ramp from launch to full speed lasts 80 to 110 seconds, e.g. start 100 and roll 0.5
        // gives cruise from 195.
        cruse_start_time = start_time + 80.0f + 30.0f *Random.value;

        // Stages above 15 skip the long wait: ships are moving after 1 second and at full speed
        // after 3, while plane launch and the chase get their own delays.
        if (stage_start_setup>15){
            start_time=1.0f;
            cruse_start_time = 3.0f;
            if (stage_start_setup==20){
                // Stage 20 gives the longest delays, 21 shorter ones and every other stage above
                // 15 the shortest, e.g. chase after 3 to 13 seconds.
                plane_start_time_bonus2 = 150.0f*Random.value+100.0f;
                bonus_battleship_attackstart = 60.0f*Random.value+50.0f;
            }else if (stage_start_setup==21){
                plane_start_time_bonus2 = 100.0f*Random.value+50.0f;
                bonus_battleship_attackstart = 30.0f*Random.value+30.0f;
            }else{
                plane_start_time_bonus2 = 20.0f*Random.value+15.0f;
                bonus_battleship_attackstart = 10.0f*Random.value+3.0f;
            }
        }


        plane_takeoff_timer=0;
        plane_not_takeoff_timer=0;
        move_speed = 0;
        move_speed_max  = 6;
        actual_move_speed=0;
        target_number=0;
        ship_carrier_collision_detect = 0;
        carrier_scan=0;
        collision_receive=0;
        collision_receive_ena=1;
        collision_send_ena=1;
        damage_speed_ratio=1.0f;
        carrier_collision_check_scan=0;
        critical_smoke_ena=0;
        select_operation=0;
        akagi_y_offset=new Vector3(0.0f,0.0f,0.0f);
        usscv_y_offset=new Vector3(0.0f,0.0f,0.0f);
        speed_control_factor=1.0f;

        // Both offsets are zero vectors, so this choice adds nothing to the waypoints as written.
        carrier_y_offset=akagi_y_offset;
        if (carrier_type==1){carrier_y_offset=usscv_y_offset;}

        minor_off_set_target[0] = new Vector3 (-50.0f,0.0f,0.0f);
        minor_off_set_target[1] = new Vector3 ( 50.0f,0.0f,20.0f);
        minor_off_set_target[2] = new Vector3 (-20.0f,0.0f,50.0f);
        minor_off_set_target[3] = new Vector3 ( 0.0f,0.0f,0.0f);
        minor_off_set_target[4] = new Vector3 ( 0.0f,0.0f,70.0f);
        minor_off_set_target[5] = new Vector3 ( 20.0f,0.0f,-50.0f);

        magor_offset_bonus_battleship[0] = new Vector3 (-2000.0f,0.0f,0.0f);
        magor_offset_bonus_battleship[1] = new Vector3 (-2000.0f,0.0f,0.0f);
        magor_offset_bonus_battleship[2] = new Vector3 (-1000.0f,0.0f,-200.0f);
        magor_offset_bonus_battleship[3] = new Vector3 (-600.0f,0.0f,700.0f);
        magor_offset_bonus_battleship[4] = new Vector3 (-800.0f,0.0f,-1000.0f);
        magor_offset_bonus_battleship[5] = new Vector3 (-200.0f,0.0f,1000.0f);



        // carrier path table
        if (stage_start_setup==0){   // pacific defence 
            // In stage 0 all six slots share route row 0 and are kept apart only by
            // minor_off_set_target.
            carrier_path_select[0]=0;
            carrier_path_select[1]=0;
            carrier_path_select[2]=0;
            carrier_path_select[3]=0;
            carrier_path_select[4]=0;
            carrier_path_select[5]=0;
            major_target[0,0] = new Vector3(-983.0f,0.0f,-120.0f);
            major_target[0,1] = new Vector3(-1004.0f,0.0f,-492.0f);
            major_target[0,2] = new Vector3(-1405.0f,0.0f,-1154.0f);
            major_target[1,0] = new Vector3(-1570.0f,0.0f,-28.0f);
            major_target[1,1] = new Vector3(-1474.0f,0.0f,-468.0f);
            major_target[1,2] = new Vector3(-1474.0f,0.0f,-1163.0f);
            major_target[2,0] = new Vector3(-1282.0f,0.0f,-16.0f);
            major_target[2,1] = new Vector3(-994.0f,0.0f,-256.0f);
            major_target[2,2] = new Vector3(-593.0f,0.0f,-1289.0f);
            // Half the time slot 0 starts from an alternate position. Its route stays row 0. Only
            // slot 0's own instance rolls, once.
            if (my_carrier_id == 0 && Random.value < 0.5f){
                g_carrier_0.transform.position = new Vector3(-918.0f,0.0f,237.0f);
                g_carrier_0.transform.eulerAngles = new Vector3(0.0f,160.0f,0.0f );
                carrier_path_select[0]=0;
            }
        } else if (stage_start_setup==1){ // even drawn battle
            // In stages 1 and 2 slots are split over route rows 0, 1 and 2 and placed with their
            // headings here.
            g_carrier_0.transform.position = new Vector3(-1511.0f,0.0f,407.0f);
            g_carrier_0.transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f );
            carrier_path_select[0]=0;
           g_carrier_1.transform.position = new Vector3(-1723.0f,0.0f,283.0f);
            g_carrier_1.transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f );
            carrier_path_select[1]=0;
           g_carrier_2.transform.position = new Vector3(-1043.0f,0.0f,283.0f);
            g_carrier_2.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f);
            carrier_path_select[2]=1;
           g_carrier_3.transform.position = new Vector3(-407.0f,0.0f,399.0f);
            g_carrier_3.transform.eulerAngles = new Vector3( 0.0f,220.0f,0.0f );
            carrier_path_select[3]=1;
           g_carrier_4.transform.position = new Vector3(-519.0f,0.0f,-113.0f);
            g_carrier_4.transform.eulerAngles = new Vector3( 0.0f,270.0f,0.0f );
            carrier_path_select[4]=1;
            g_carrier_5.transform.position = new Vector3(-227.0f,0.0f,-581.0f);
            g_carrier_5.transform.eulerAngles = new Vector3( 0.0f,220.0f,0.0f );
            carrier_path_select[5]=2;

            major_target[0,0] = new Vector3(-1452.0f,0.0f,-616.0f);
            major_target[0,1] = new Vector3(-1452.0f,0.0f,-1353.0f);
            major_target[0,2] = new Vector3(-1405.0f,0.0f,-2654.0f);
            major_target[1,0] = new Vector3( -988.0f,0.0f, -344.0f);
            major_target[1,1] = new Vector3( -780.0f,0.0f, -787.0f);
            major_target[1,2] = new Vector3( -294.0f,0.0f, -2416.0f);
            major_target[2,0] = new Vector3( -510.0f,0.0f,-1078.0f);
            major_target[2,1] = new Vector3( -590.0f,0.0f,-2200.0f);
            major_target[2,2] = new Vector3( -793.0f,0.0f,-3289.0f);

        } else if (stage_start_setup==2){ //  defence  drawn battle
            g_carrier_0.transform.position = new Vector3(-1461.0f,0.0f,377.0f);
            g_carrier_0.transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f );
            carrier_path_select[0]=0;
           g_carrier_1.transform.position = new Vector3(-1368.0f,0.0f,-344.0f);
            g_carrier_1.transform.eulerAngles = new Vector3(0.0f,170.0f,0.0f );
            carrier_path_select[1]=0;
           g_carrier_2.transform.position = new Vector3(-1547.0f,0.0f,-376.0f);
            g_carrier_2.transform.eulerAngles = new Vector3( 0.0f,160.0f,0.0f);
            carrier_path_select[2]=0;
           g_carrier_3.transform.position = new Vector3(-135.0f,0.0f,-660.0f);
            g_carrier_3.transform.eulerAngles = new Vector3( 0.0f,220.0f,0.0f );
            carrier_path_select[3]=1;
           g_carrier_4.transform.position = new Vector3(-294.0f,0.0f,-522.0f);
            g_carrier_4.transform.eulerAngles = new Vector3( 0.0f,220.0f,0.0f );
            carrier_path_select[4]=1;
            g_carrier_5.transform.position = new Vector3(-950.0f,0.0f,-509.0f);
            g_carrier_5.transform.eulerAngles = new Vector3( 0.0f,180.0f,0.0f );
            carrier_path_select[5]=1;


            major_target[0,0] = new Vector3(-1452.0f,0.0f,-616.0f);
            major_target[0,1] = new Vector3(-1452.0f,0.0f,-1353.0f);
            major_target[0,2] = new Vector3(-1305.0f,0.0f,-2654.0f);
            major_target[1,0] = new Vector3( -563.0f,0.0f, -1092.0f);
            major_target[1,1] = new Vector3( -493.0f,0.0f, -2096.0f);
            major_target[1,2] = new Vector3( -294.0f,0.0f, -3416.0f);
            major_target[2,0] = new Vector3( -510.0f,0.0f,-1078.0f);
            major_target[2,1] = new Vector3( -590.0f,0.0f,-2200.0f);
            major_target[2,2] = new Vector3( -793.0f,0.0f,-3289.0f);
        }

        // The explosion sound is the first AudioSource on this object; the object must carry at
        // least one or this index throws.
        AudioSource[] audioSources = GetComponents<AudioSource>();
        sound_big_explosion=audioSources[0];

    }       


    void Update()
    {
        // Seconds since Start; every phase, delay and the chase start are compared against this.
        all_time+=Time.deltaTime;

        if (all_time < start_time){ //沈黙（発艦準備中）
            move_speed=0;
            if (stage_start_setup<5){
                // In stages below 5 the waiting ship keeps aiming at waypoint 0 of its row plus
                // its formation offset.
                target_position = major_target[carrier_path_select[my_carrier_id],0] + minor_off_set_target[carrier_select_id] + carrier_y_offset;
            }else{
                target_position = target_goal_position;                
            }
        }else if (all_time < cruse_start_time){ //艦載機発進して徐々に加速
            // Linear ramp from 0 to move_speed_max over the launch window; e.g. start 100, cruise
            // 200, time 150 gives 6*50/100 = 3.
            move_speed=move_speed_max*(all_time - start_time)/(cruse_start_time-start_time);
        }else{
            move_speed=move_speed_max;
        }

        // Gun ships drop their route and chase the player ship's current position plus their slot
        // offset; this overrides the waypoint set above every frame.
        if (all_time > bonus_battleship_attackstart && ship_type_id!=0){
            target_position = g_player_battleship.transform.position + magor_offset_bonus_battleship[my_carrier_id];
        }

        // 100 units is both the steering threshold and the arrival radius for waypoints.
        float distance = (Vector3.Distance(target_position, this.transform.position));
		if (distance > 100.0f && all_time > start_time)
		{
		    // Turn rate grows with speed: at speed 6 and 60 frames per second each frame turns
		    // about 0.1 percent of the way, so a standing ship does not turn.
		    this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.LookRotation (target_position - this.transform.position), Time.deltaTime*0.01f*move_speed);
		}
		else {
		    // Arrival advances one waypoint per frame: 0 to 1, 1 to 2, and after the last the ship
		    // heads for one fixed world point.
		    if (distance < 100.0f && target_number==0){
		        target_position = major_target[carrier_path_select[my_carrier_id],1] + minor_off_set_target[carrier_select_id]  + carrier_y_offset;
		        target_number=1;
		    }
		    else if (distance < 100.0f && target_number==1){
		        target_position = major_target[carrier_path_select[my_carrier_id],2] + minor_off_set_target[carrier_select_id]  + carrier_y_offset;
		        target_number=2;
		    }
		    else if (distance < 100.0f && target_number==2){
                // The final point ignores route row and formation offset, so all ships converge on
                // it.
                target_position =new Vector3(-1410.0f,0,-4523.0f);
		    }
		}
        // Stages below 5 launch from start_time on; stages above 15 launch only from carriers and
        // only after plane_start_time_bonus2.
        if ((all_time > start_time && stage_start_setup < 5) || (all_time > plane_start_time_bonus2 && stage_start_setup > 15 && ship_type_id==0)){
                plane_takeoff_timer += (Time.deltaTime);
                // One plane every 10 seconds while planes remain and HP is above 80, so smoke (HP
                // below 80) also ends launching.
                if (plane_takeoff_timer > 10.0f && attack_plane_num>0 && carrier_HP > 80.0f){
                    attack_plane_num--;
                    plane_takeoff_timer=0;
                    GameObject plane_one=Instantiate(prefab_zero_one,this.transform.position,this.transform.rotation); 
                    // Parity after the decrement alternates the role: 23 is odd and tags bomb, 22
                    // tags topedo, so the first plane is a bomber.
                    if (attack_plane_num % 2==0){
                        plane_one.tag="topedo";  // for 艦載機雷撃機
                    }else{
                        plane_one.tag="bomb";  // 艦載機爆撃機
                    }
                }
             }
        
        
        // With all 24 launched, the count is restored once this timer passes 120 seconds; the
        // timer is never reset here.
        if (attack_plane_num <= 0){
            plane_not_takeoff_timer += (Time.deltaTime);
            if (plane_not_takeoff_timer > 120){
                attack_plane_num = 24;
            }
        }
        

        // Both scans must run before the move below so this frame's speed uses the factor they
        // just lowered.
        carrier_collision_detect_scan();
        carrier_collision_check();

 

        // e.g. full speed 6, smoking ratio 0.2 and factor 1 give 1.2 units per second.
        actual_move_speed = move_speed*damage_speed_ratio*speed_control_factor;
        this.transform.position += this.transform.forward * actual_move_speed * Time.deltaTime; // move for cross

        // Recovers 0.1 per second, so one 0.9 cut is undone in about 1 second; capped at 1.
        if (speed_control_factor < 1.0f){
            speed_control_factor += 0.1f*Time.deltaTime;
            if (speed_control_factor > 1.0f){
                speed_control_factor = 1.0f;
            }
        }


        // Runs once: critical_smoke_ena moves to 1, so the slowdown and smoke spawn are not
        // repeated.
        if(carrier_HP < 80.0f && critical_smoke_ena==0){
            damage_speed_ratio = 0.2f;
            critical_smoke_ena=1;
            g_critical_smoke=Instantiate(prefab_critical_smoke,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
            g_critical_smoke.transform.parent = transform;
            g_critical_smoke.transform.localPosition =new Vector3(0.0f,11.0f,-10.0f);
            g_critical_smoke.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
        }

        // HP between 40 and 90 regenerates at 0.2 per second; below 5 it drains at 0.1 per second,
        // so 4.5 HP reaches 0 in about 45 seconds; from 5 to 40 it stays put.
        if (carrier_HP < 90.0f && carrier_HP > 40.0f){
            carrier_HP += Time.deltaTime*0.2f;
        } else if (carrier_HP < 5.0f){
            carrier_HP -= Time.deltaTime*0.1f;
        }


        // First frame at or below zero: final explosion, smoke removed, state 2; HP is clamped to
        // 0 here, so sinking starts on a later frame.
        if (carrier_HP <= 0 ){
            if (critical_smoke_ena==1 || critical_smoke_ena==0){
                critical_smoke_ena=2;
                carrier_HP=0.0f;
                g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                g_final_explosion.transform.parent = transform;
                g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,-10.0f);
                g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                if (g_critical_smoke != null){
                    Destroy(g_critical_smoke);
                }
            }
        }

        // Reads the flag set by another ship's OnCollisionReceive; collision_receive_ena makes it
        // take effect once.
        if (collision_receive==1 && collision_receive_ena==1){
            sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
            collision_receive_ena=0;
            move_speed=0;
            // Received rams hit harder than the sender's own damage: 0 to 150 against 0 to 100.
            carrier_HP -= 150.0f*Random.value;
            if (carrier_HP > 0.0f){
                g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                g_final_explosion.transform.parent = transform;
                g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,-10.0f);
                g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
            }else {
                // Forced slightly negative so the sinking block below runs this same frame.
                carrier_HP=-0.1f;
                g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                g_final_explosion.transform.parent = transform;
                g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,-10.0f);
                g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
            }
        }

        // HP is reset to 0 here, but the drain below 5 pushes it negative again each frame, so
        // this block runs every frame from then on: the ship sinks 0.21 units per second while
        // rolling and pitching.
        if (carrier_HP < 0.0f){
                carrier_HP=0.0f;
                sink_time+=Time.deltaTime;
                this.transform.position += new Vector3(0.0f,-0.21f*Time.deltaTime,0.0f);
                this.transform.eulerAngles+= new Vector3(Time.deltaTime*2.0f,0.0f,Time.deltaTime*0.7f);
            }
        
        // From a waterline at 0 this takes about 48 seconds; the hull is then parked far outside
        // the play area instead of being destroyed.
        if (this.transform.position.y < -10.0f){
            this.transform.position=new Vector3(12000.0f,-10000.0f,12000.0f);
        }
        
    }

    
    /// <summary>
    /// Avoidance: each call measures against one slot, cycling 0 to 6, so a full sweep takes seven
    /// frames.
    /// </summary>
    void carrier_collision_detect_scan(){
        
        // A ship skips its own slot; the distances from the previous slot then stay in the fields
        // and are tested again below.
        if (carrier_scan==0 && my_carrier_id != 0){
            // Forward probe 150 units ahead of the bow; right probe 50 units to starboard and 30
            // ahead.
            carrier_forward_distance = Vector3.Distance(this.transform.forward * 150.0f + this.transform.position ,g_carrier_0.transform.position);
            carrier_right_distance = Vector3.Distance(this.transform.right * 50.0f + this.transform.forward * 30.0f + this.transform.position ,g_carrier_0.transform.position);
        }
        if (carrier_scan==1 && my_carrier_id != 1){
            carrier_forward_distance = Vector3.Distance(this.transform.forward * 150.0f + this.transform.position ,g_carrier_1.transform.position);
            carrier_right_distance = Vector3.Distance(this.transform.right * 50.0f + this.transform.forward * 30.0f + this.transform.position ,g_carrier_1.transform.position);
        }
        if (carrier_scan==2 && my_carrier_id != 2){
            carrier_forward_distance = Vector3.Distance(this.transform.forward * 150.0f + this.transform.position ,g_carrier_2.transform.position);
            carrier_right_distance = Vector3.Distance(this.transform.right * 50.0f + this.transform.forward * 30.0f + this.transform.position ,g_carrier_2.transform.position);
        }
        if (carrier_scan==3 && my_carrier_id != 3){
            carrier_forward_distance = Vector3.Distance(this.transform.forward * 150.0f + this.transform.position ,g_carrier_3.transform.position);
            carrier_right_distance = Vector3.Distance(this.transform.right * 50.0f + this.transform.forward * 30.0f + this.transform.position ,g_carrier_3.transform.position);
        }
        if (carrier_scan==4 && my_carrier_id != 4){
            carrier_forward_distance = Vector3.Distance(this.transform.forward * 150.0f + this.transform.position ,g_carrier_4.transform.position);
            carrier_right_distance = Vector3.Distance(this.transform.right * 50.0f + this.transform.forward * 30.0f + this.transform.position ,g_carrier_4.transform.position);
        }
        if (carrier_scan==5 && my_carrier_id != 5){
            carrier_forward_distance = Vector3.Distance(this.transform.forward * 150.0f + this.transform.position ,g_carrier_5.transform.position);
            carrier_right_distance = Vector3.Distance(this.transform.right * 50.0f + this.transform.forward * 30.0f + this.transform.position ,g_carrier_5.transform.position);
        }
        // The player ship is tested only with the forward probe; the right distance keeps its slot
        // 5 value.
        if (carrier_scan==6){
            carrier_forward_distance = Vector3.Distance(this.transform.forward * 150.0f + this.transform.position ,g_player_battleship.transform.position);
        }

        // A target within 140 of the forward probe cuts speed by 10 percent per check; cuts
        // compound, e.g. two cuts give 0.81.
        if (carrier_forward_distance < 140.0f){
            speed_control_factor *=0.9f;
        }
        if (carrier_right_distance < 60.0f){
            speed_control_factor *=0.9f;
        }

        carrier_scan++;
        if (carrier_scan > 6){
            carrier_scan=0;
        }

    }
    
    /// <summary>
    /// Called by another ship that rammed this one; only sets the flag, so the effects happen in
    /// this ship's own next Update.
    /// </summary>
    public void OnCollisionReceive()
    {
        collision_receive = 1;
    }
    
    /// <summary>
    /// Ramming: each call tests one slot, cycling 0 to 6 like the avoidance scan, and slot 6 also
    /// runs the terrain check.
    /// </summary>
    void carrier_collision_check(){
        
        // Only ships within 110 units are tested, which skips the transform math for distant ones.
        if (carrier_collision_check_scan == 0 && my_carrier_id !=0 && Vector3.Distance(g_carrier_0.transform.position , this.transform.position ) < 110.0f ){
            // A point 70 units ahead of this bow is expressed in the other ship's local space; a
            // local x within 8 means it lies in a narrow band along that ship's forward axis.
            Vector3 localpos1 = g_carrier_0.transform.InverseTransformPoint(this.transform.position + this.transform.forward * 70.0f);
            // collision_send_ena makes the first ram the only one this ship can deliver.
            if (localpos1.x < 8.0f && localpos1.x >-8.0f && collision_send_ena==1){
                sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                damage_speed_ratio = 0.1f;
                collision_send_ena = 0;
                // Requires the other slot to carry a carrier_control component.
                g_carrier_0.GetComponent<carrier_control>().OnCollisionReceive ();
                // The rammer takes 0 to 100 damage and drops to 10 percent speed; the explosion
                // sits 60 units ahead, at the bow.
                carrier_HP -= 100.0f*Random.value;
                if (carrier_HP > 0.0f){
                    g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                    g_final_explosion.transform.parent = transform;
                    g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,60.0f);
                    g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                } 
            }
        }
 
        if (carrier_collision_check_scan == 1 && my_carrier_id !=1 && Vector3.Distance(g_carrier_1.transform.position , this.transform.position ) < 110.0f){
            Vector3 localpos2 = g_carrier_1.transform.InverseTransformPoint(this.transform.position + this.transform.forward * 70.0f);
            if (localpos2.x < 8.0f && localpos2.x >-8.0f && collision_send_ena==1){
                sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                damage_speed_ratio = 0.1f;
                collision_send_ena = 0;
                g_carrier_1.GetComponent<carrier_control>().OnCollisionReceive ();
                carrier_HP -= 100.0f*Random.value;
                if (carrier_HP > 0.0f){
                    g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                    g_final_explosion.transform.parent = transform;
                    g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,60.0f);
                    g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                } 
            }
        }
 
        if (carrier_collision_check_scan == 2 && my_carrier_id != 2 && Vector3.Distance(g_carrier_2.transform.position , this.transform.position ) < 110.0f){
            Vector3 localpos3 = g_carrier_2.transform.InverseTransformPoint(this.transform.position + this.transform.forward * 70.0f);
            if (localpos3.x < 8.0f && localpos3.x >-8.0f && collision_send_ena==1){
                sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                damage_speed_ratio = 0.1f;
                collision_send_ena = 0;
                g_carrier_2.GetComponent<carrier_control>().OnCollisionReceive ();
                carrier_HP -= 100.0f*Random.value;
                if (carrier_HP > 0.0f){
                    g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                    g_final_explosion.transform.parent = transform;
                    g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,60.0f);
                    g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                } 
            }
        }
 
        if (carrier_collision_check_scan == 3 && my_carrier_id != 3 && Vector3.Distance(g_carrier_3.transform.position , this.transform.position ) < 110.0f){
            Vector3 localpos4 = g_carrier_3.transform.InverseTransformPoint(this.transform.position + this.transform.forward * 70.0f);
            if (localpos4.x < 8.0f && localpos4.x >-8.0f && collision_send_ena==1){
                sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                damage_speed_ratio = 0.1f;
                collision_send_ena = 0;
                g_carrier_3.GetComponent<carrier_control>().OnCollisionReceive ();
                carrier_HP -= 100.0f*Random.value;
                if (carrier_HP > 0.0f){
                    g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                    g_final_explosion.transform.parent = transform;
                    g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,60.0f);
                    g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                } 
            }
        }
 
        if (carrier_collision_check_scan == 4 && my_carrier_id != 4 && Vector3.Distance(g_carrier_4.transform.position , this.transform.position ) < 110.0f){
            Vector3 localpos5 = g_carrier_4.transform.InverseTransformPoint(this.transform.position + this.transform.forward * 70.0f);
            if (localpos5.x < 8.0f && localpos5.x >-8.0f && collision_send_ena==1){
                sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                damage_speed_ratio = 0.1f;
                collision_send_ena = 0;
                g_carrier_4.GetComponent<carrier_control>().OnCollisionReceive ();
                carrier_HP -= 100.0f*Random.value;
                if (carrier_HP > 0.0f){
                    g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                    g_final_explosion.transform.parent = transform;
                    g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,60.0f);
                    g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                } 
            }
        }
 
        if (carrier_collision_check_scan == 5 && my_carrier_id != 5 && Vector3.Distance(g_carrier_5.transform.position , this.transform.position ) < 110.0f){
            Vector3 localpos6 = g_carrier_5.transform.InverseTransformPoint(this.transform.position + this.transform.forward * 70.0f);
            if (localpos6.x < 8.0f && localpos6.x >-8.0f && collision_send_ena==1){
                sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                damage_speed_ratio = 0.1f;
                collision_send_ena = 0;
                g_carrier_5.GetComponent<carrier_control>().OnCollisionReceive ();
                carrier_HP -= 100.0f*Random.value;
                if (carrier_HP > 0.0f){
                    g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                    g_final_explosion.transform.parent = transform;
                    g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,60.0f);
                    g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                } 
            }
        }
 
        // collision battleship

        if (carrier_collision_check_scan == 6 && my_carrier_id != 10 && Vector3.Distance(g_player_battleship.transform.position , this.transform.position ) < 110.0f){
            // Same ram test against the player ship, which is notified through its ship_navigate
            // component instead.
            Vector3 localpos6 = g_player_battleship.transform.InverseTransformPoint(this.transform.position + this.transform.forward * 70.0f);
            if (localpos6.x < 8.0f && localpos6.x >-8.0f && collision_send_ena==1){
                sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                damage_speed_ratio = 0.1f;
                collision_send_ena = 0;
                g_player_battleship.GetComponent<ship_navigate>().OnCollisionReceive ();
                carrier_HP -= 100.0f*Random.value;
                if (carrier_HP > 0.0f){
                    g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                    g_final_explosion.transform.parent = transform;
                    g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,60.0f);
                    g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                } 
            }
        }
        // Grounding check against the active terrain, run once per seven-frame sweep.
        if (carrier_collision_check_scan == 6 && my_carrier_id != 10){
                bonus_stage_game_collision = 0;
                float x_check = (this.transform.position + this.transform.forward * 60.0f).x;
                float z_check = (this.transform.position + this.transform.forward * 60.0f).z;
                // The point 60 units ahead is shifted by fixed offsets and divided by the terrain
                // size to get the normalized coordinates GetInterpolatedHeight expects; 50 is
                // subtracted from the sampled height.
                float terrain_height = 
                    Terrain.activeTerrain.terrainData.GetInterpolatedHeight ((x_check+2117.0f)/Terrain.activeTerrain.terrainData.size.x, (z_check+1455.0f)/Terrain.activeTerrain.terrainData.size.z) -50.0f;
                // Sampled height above 51 counts as hitting land. This check does not read
                // collision_send_ena, so it repeats every seven frames while the bow stays over
                // high ground, each time costing up to 100 HP.
                if (terrain_height > 1.0f){   // for bonus stage collision check
                    bonus_stage_game_collision = 1;
                    sound_big_explosion.PlayOneShot(sound_big_explosion.clip);
                    damage_speed_ratio = 0.1f;
                    collision_send_ena = 0;
                    carrier_HP -= 100.0f*Random.value;
                    if (carrier_HP > 0.0f){
                        g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,60.0f);
                        g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                    } else {
                        g_final_explosion=Instantiate(prefab_final_explosion,new Vector3(0.0f,0.0f,0.0f),Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f)));
                        g_final_explosion.transform.parent = transform;
                        g_final_explosion.transform.localPosition =new Vector3(0.0f,5.0f,60.0f);
                        g_final_explosion.transform.localRotation=Quaternion.Euler(new Vector3(0.0f,0.0f,0.0f));
                        
                    }
                }
        }
        // Wraps after slot 6, so slot 0 comes up again on the next frame.
        carrier_collision_check_scan++;
        if (carrier_collision_check_scan > 6){
            carrier_collision_check_scan=0;
        }
    }
}
