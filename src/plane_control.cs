/*
 * Drives one attacking plane through a fixed sequence each frame: climb away from its spawn point,
 * turn toward a randomised approach point near the ship found as "myyamato", run in on that ship,
 * release a torpedo or bomb prefab, then turn away and destroy itself once more than 300 units
 * from the ship. The object's tag picks the torpedo or bomb path; both use the same mode numbers
 * and timers but different offsets and distance thresholds. All planes share one scene object
 * named "enemy_houdan_trace": a plane takes it only while it sits below y -9000, carries it, hands
 * it to the weapon it releases and asks the main camera to watch.
 */
using UnityEngine;
using UnityEngine.UI;
using RenriNia;

public class plane_control : MonoBehaviour {

	public GameObject g_user_battleship;
	public GameObject g_my_carrier;
	public GameObject g_enemy_houdan_trace;
	public GameObject prefab_plane_bomb;
	public GameObject prefab_plane_topedo;

	public Camera my_main_camera;
	/// <summary>
	/// Attack stage: 1 climb-out, 2 turn to approach point, 3 to 6 attack run (4 approaching, 5
	/// committed, 6 weapon released), 7 escape; Update tests them in that order.
	/// </summary>
	public int plane_sequence_mode;

	float this_plane_all_time;

	float move_start_time;
	float attack_start_time;
	float move_speed;
	float move_speed_max;

	float random_offset;
	float random_porarity;
	float random_offset2;
	float random_porarity2;

	/// <summary>
	/// Slerp fractions that rise 0.2 per second and stop at 1, so each turn completes after 5
	/// seconds; the mode-6 timer drives the mode-7 turn.
	/// </summary>
	float plane_sequence_mode2_timer;
	float plane_sequence_mode3_timer;
	float plane_sequence_mode6_timer;
	int attack_type_id;//0=topedo,1=bomb
	/// <summary>
	/// Set to 1 once this plane has taken the shared trace object, so it passes it on to the weapon
	/// it releases.
	/// </summary>
	int enemy_houdan_trace_active;

	Vector3 move_start_point;
	Vector3 attack_start_point;
	Vector3 target_point;
	Vector3 run_away_point;
	/// <summary>
	/// Rotation saved when a turn starts; each turn slerps from it, not from the current rotation.
	/// </summary>
	Quaternion preor_direction_rotation;

	public AudioSource sound_plane_flight;
	public AudioSource sound_topedo_down;
	public AudioSource sound_bomb_down;

	void Start () {
		// Counts every plane spawned in the shared game_manager tally.
		game_manager.gamegod_bonus_plane_number++;
		// Replaces any inspector values; both objects must exist in the scene.
		g_user_battleship=GameObject.Find("myyamato");
		g_enemy_houdan_trace=GameObject.Find("enemy_houdan_trace");

		plane_sequence_mode=0;
		// Any other tag leaves attack_type_id at its default 0, so the plane flies the torpedo
		// path.
		if(tag=="topedo"){attack_type_id=0;}else if(tag=="bomb"){attack_type_id=1;}
		move_speed_max=30;
		move_speed=0;
		this_plane_all_time=0;
		move_start_time=10f;
		// Computed once: the climb-out target sits 1000 units ahead of and 100 above the spawn
		// pose.
		move_start_point=transform.position+transform.forward*1000+new Vector3(0,100,0);
		plane_sequence_mode2_timer=0;
		plane_sequence_mode3_timer=0;
		plane_sequence_mode6_timer=0;
		enemy_houdan_trace_active=0;

		// Per-plane values in [0,1] and signs of plus or minus 1 vary the approach and aim points
		// between planes.
		random_offset=Random.value;
		random_offset2=Random.value;
		if(Random.value>0.5f){random_porarity=1f;}else{random_porarity=-1f;}
		if(Random.value>0.5f){random_porarity2=1f;}else{random_porarity2=-1f;}

		// The object needs at least three AudioSources in this order: flight, torpedo drop, bomb
		// drop.
		AudioSource[] audio_sources=gameObject.GetComponents<AudioSource>();
		sound_plane_flight=audio_sources[0];
		sound_topedo_down=audio_sources[1];
		sound_bomb_down=audio_sources[2];
	}
	
	// Update is called once per frame
	void Update () {

		this_plane_all_time+=Time.deltaTime;

		if(attack_type_id==0){

		// For the first 10 seconds the plane climbs out whatever its mode; speed grows 10 per
		// second and is capped at 30 after 3 seconds.
		if(this_plane_all_time<move_start_time){
			plane_sequence_mode=1;
			move_speed+=Time.deltaTime*10;
			if(move_speed>move_speed_max){move_speed=move_speed_max;}
			transform.LookAt(move_start_point);
			transform.position+=transform.forward*move_speed*Time.deltaTime;

		}else
		if(plane_sequence_mode==1 || plane_sequence_mode==2){

			// The first frame after climb-out saves the current heading as the start of the turn.
			if(plane_sequence_mode==1){plane_sequence_mode=2;preor_direction_rotation=transform.rotation;}

			plane_sequence_mode2_timer+=0.2f*Time.deltaTime;
			if(plane_sequence_mode2_timer>1.0f){plane_sequence_mode2_timer=1.0f;}

			// Recomputed each frame so it follows the ship: 350 units to one random side, 10 to 20
			// up, and up to 200 along world z; random_offset 0.25 gives height 17.5 and z offset
			// -100.
			attack_start_point=
				g_user_battleship.transform.position
				+g_user_battleship.transform.right*350f*random_porarity2
				+new Vector3(0,20-10*random_offset,400*(random_offset-0.5f));
			transform.rotation=Quaternion.Slerp(preor_direction_rotation,Quaternion.LookRotation(attack_start_point - transform.position),plane_sequence_mode2_timer);
			transform.position+=Time.deltaTime*move_speed*transform.forward;
			float attack_distance_calc=Vector3.Distance(transform.position,attack_start_point);
			// Within 50 units the attack run begins, turning from the heading held at this moment.
			if(attack_distance_calc<50){
				plane_sequence_mode=3;
				preor_direction_rotation=transform.rotation;
				// If the ship is already sunk, skip the run and go straight to mode 7 to escape.
				if(g_user_battleship.GetComponent<ship_navigate>().ship_HP<0){//stop attack!
					plane_sequence_mode=7;
					run_away_point=new Vector3((transform.forward*10000).x,300,(transform.forward*10000).z);
					preor_direction_rotation=transform.rotation;
				}
			}

		}else
		if(plane_sequence_mode==3|| plane_sequence_mode==4 || plane_sequence_mode==5 || plane_sequence_mode==6){

			if(plane_sequence_mode==3){plane_sequence_mode=4;}
			// Aim point 50 units along the ship's forward direction and 30 up, tracked every
			// frame.
			target_point=
				g_user_battleship.transform.position
				+g_user_battleship.transform.forward*50
				+new Vector3(0,30+0,0);

			plane_sequence_mode3_timer+=0.2f*Time.deltaTime;
			if(plane_sequence_mode3_timer>1.0f){plane_sequence_mode3_timer=1.0f;}

			transform.rotation=Quaternion.Slerp(preor_direction_rotation,Quaternion.LookRotation(target_point - transform.position),plane_sequence_mode3_timer);
			transform.position+=Time.deltaTime*move_speed*transform.forward;
			float attack_distance_calc=Vector3.Distance(transform.position,target_point);

			// The checks are separate ifs, so a plane already within 130 units goes from mode 4
			// through 5 to 6 in one frame.
			if(attack_distance_calc<200f && plane_sequence_mode==4){
				plane_sequence_mode=5;
				sound_plane_flight.PlayOneShot(sound_plane_flight.clip);
				// The trace object is free only while parked below -9000; a plane that finds it
				// elsewhere attacks without it.
				if(g_enemy_houdan_trace.transform.position.y<-9000){
					g_enemy_houdan_trace.transform.parent=transform;
					g_enemy_houdan_trace.transform.localPosition=new Vector3(0,0,0);
					g_enemy_houdan_trace.transform.rotation=transform.rotation;
					enemy_houdan_trace_active=1;
					Camera.main.GetComponent<RenriNia.CameraControl>().OnWatchPlaneAttack();
				}
			}

			// Releases the torpedo at the plane's pose; the else-if keeps the escape check from
			// running in the same frame.
			if(attack_distance_calc<130f && plane_sequence_mode==5){
				plane_sequence_mode=6;
				sound_topedo_down.PlayOneShot(sound_topedo_down.clip);
				GameObject topedo_instance=GameObject.Instantiate(prefab_plane_topedo, transform.position, transform.rotation);
				//if enemy houdan trace enable,change its parent to new topedo object...
				if(enemy_houdan_trace_active==1){
					g_enemy_houdan_trace.transform.parent=topedo_instance.transform;
					g_enemy_houdan_trace.transform.localPosition=new Vector3(0,0,0);
				}
				// Counted once per plane, because mode 5 is left here.
				game_manager.gamegod_bonus_plane_attacked_number++;
			}else
			if(attack_distance_calc<100f && plane_sequence_mode==6){
				plane_sequence_mode=7;
				// Escape target is the plane's heading scaled by 10000 from the world origin, with
				// its height set to 300.
				run_away_point=new Vector3((transform.forward*10000).x,300,(transform.forward*10000).z);
				preor_direction_rotation=transform.rotation;
			}

		}else
		if(plane_sequence_mode==7){//to run away
			plane_sequence_mode6_timer+=0.2f*Time.deltaTime;
			if(plane_sequence_mode6_timer>1.0f){plane_sequence_mode6_timer=1.0f;}
			
			transform.rotation=Quaternion.Slerp(preor_direction_rotation,Quaternion.LookRotation(run_away_point - transform.position),plane_sequence_mode6_timer);
			transform.position+=Time.deltaTime*move_speed*transform.forward;
		
			float attack_distance_calc2=Vector3.Distance(transform.position,g_user_battleship.transform.position);
			// Distance is measured to the ship, not to the escape point.
			if(attack_distance_calc2>300f){
				Destroy(this.gameObject);
			}
		}

		}else{//attack_type_id==1, bomb attack...

		if(this_plane_all_time<move_start_time){
			plane_sequence_mode=1;
			move_speed+=Time.deltaTime*10;
			if(move_speed>move_speed_max){move_speed=move_speed_max;}
			transform.LookAt(move_start_point);
			transform.position+=transform.forward*move_speed*Time.deltaTime;
			
		}else
			if(plane_sequence_mode==1 || plane_sequence_mode==2){
			
			if(plane_sequence_mode==1){plane_sequence_mode=2;preor_direction_rotation=transform.rotation;}
			
			plane_sequence_mode2_timer+=0.2f*Time.deltaTime;
			if(plane_sequence_mode2_timer>1.0f){plane_sequence_mode2_timer=1.0f;}
			
			// Bomb approach: up to 60 units to one side, 300 to 400 up and within 150 along world
			// z; random_offset 0.5 gives height 350 and z offset 0.
			attack_start_point=
				g_user_battleship.transform.position
				+g_user_battleship.transform.right*60*random_offset2*random_porarity2
				+new Vector3(0,400-100*random_offset,300*(random_offset-0.5f));
			transform.rotation=Quaternion.Slerp(preor_direction_rotation,Quaternion.LookRotation(attack_start_point - transform.position),plane_sequence_mode2_timer);
			transform.position+=Time.deltaTime*move_speed*transform.forward;
			float attack_distance_calc=Vector3.Distance(transform.position,attack_start_point);
			if(attack_distance_calc<50){
				plane_sequence_mode=3;
				preor_direction_rotation=transform.rotation;
				if(g_user_battleship.GetComponent<ship_navigate>().ship_HP<0){//stop attack!
					plane_sequence_mode=6;
					run_away_point=new Vector3((transform.forward*10000).x,300,(transform.forward*10000).z);
					preor_direction_rotation=transform.rotation;
				}
			}
			
		}else
			if(plane_sequence_mode==3|| plane_sequence_mode==4 || plane_sequence_mode==5 || plane_sequence_mode==6){
			
			if(plane_sequence_mode==3){plane_sequence_mode=4;}
			// Bomb aim point lies up to 90 units fore or aft and 50 to either side of the ship's
			// centre, at the ship's height.
			target_point=
				g_user_battleship.transform.position
					+g_user_battleship.transform.forward*90*random_offset*random_porarity
					+g_user_battleship.transform.right*50*random_offset2*random_porarity2;

			
			plane_sequence_mode3_timer+=0.2f*Time.deltaTime;
			if(plane_sequence_mode3_timer>1.0f){plane_sequence_mode3_timer=1.0f;}
			
			transform.rotation=Quaternion.Slerp(preor_direction_rotation,Quaternion.LookRotation(target_point - transform.position),plane_sequence_mode3_timer);
			transform.position+=Time.deltaTime*move_speed*transform.forward;
			float attack_distance_calc=Vector3.Distance(transform.position,target_point);
			
			// Bomb thresholds are wider than the torpedo's: 230 to commit, 180 to release, 130 to
			// escape.
			if(attack_distance_calc<230 && plane_sequence_mode==4){
				plane_sequence_mode=5;
				sound_plane_flight.PlayOneShot(sound_plane_flight.clip);
				if(g_enemy_houdan_trace.transform.position.y<-9000){
					g_enemy_houdan_trace.transform.parent=transform;
					g_enemy_houdan_trace.transform.localPosition=new Vector3(0,0,0);
					g_enemy_houdan_trace.transform.rotation=transform.rotation;
					enemy_houdan_trace_active=1;
					Camera.main.GetComponent<RenriNia.CameraControl>().OnWatchPlaneAttack();

				}
			}
			
			if(attack_distance_calc<180 && plane_sequence_mode==5){
				plane_sequence_mode=6;
				sound_bomb_down.PlayOneShot(sound_bomb_down.clip);
				GameObject bomb_instance=GameObject.Instantiate(prefab_plane_bomb, transform.position, transform.rotation);
				//if enemy houdan trace enable,change its parent to new bomb object...
				if(enemy_houdan_trace_active==1){
					g_enemy_houdan_trace.transform.parent=bomb_instance.transform;
					g_enemy_houdan_trace.transform.localPosition=new Vector3(0,0,0);
				}
				game_manager.gamegod_bonus_plane_attacked_number++;
			}else
			if(attack_distance_calc<130 && plane_sequence_mode==6){
				plane_sequence_mode=7;
				// Bombers escape toward height 3000 instead of 300.
				run_away_point=new Vector3((transform.forward*10000).x,3000,(transform.forward*10000).z);
				preor_direction_rotation=transform.rotation;
			}
			
		}else
			if(plane_sequence_mode==7){//to run away
			plane_sequence_mode6_timer+=0.2f*Time.deltaTime;
			if(plane_sequence_mode6_timer>1.0f){plane_sequence_mode6_timer=1.0f;}
			
			transform.rotation=Quaternion.Slerp(preor_direction_rotation,Quaternion.LookRotation(run_away_point - transform.position),plane_sequence_mode6_timer);
			transform.position+=Time.deltaTime*move_speed*transform.forward;
			
			float attack_distance_calc2=Vector3.Distance(transform.position,g_user_battleship.transform.position);
			if(attack_distance_calc2>300f){
				Destroy(this.gameObject);
			}
		}


		}

	}//void end.
}
