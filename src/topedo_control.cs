/*
 * Moves a dropped torpedo: it falls with growing speed until it reaches water level 4, then runs
 * flat through the water and checks for contact with the ship found as "myyamato". Contact is
 * tested against a chain of spheres along the ship's forward axis; a hit spawns explosion and
 * water effects, takes a random amount from the ship's ship_HP and destroys the torpedo. If the
 * shared "enemy_houdan_trace" object was made a child before Start, the torpedo parks it back at y
 * -10000 when it ends, which frees it for the next plane.
 */
using UnityEngine;

public class topedo_control : MonoBehaviour {

	public GameObject g_user_battleship;
	public GameObject g_enemy_houdan_trace;
	public GameObject prefab_water_trail;
	public GameObject prefab_water_pile;
	public GameObject prefab_explosion;
	public GameObject prefab_smoke;

	float topedo_all_time;
	float move_speed_horizontal;
	float move_speed_vertical;
	float water_level;
	float move_speed_in_water;
	float gravity_acceleration;
	float water_in_timer;

	float direction_x;
	float direction_z;

	int water_in_once_ena;
	int hit_enable;
	int enemy_houdan_trace_enable;
	
	void Start () {
		
		g_user_battleship=GameObject.Find("myyamato");
		topedo_all_time=0;
		move_speed_horizontal=30;
		move_speed_vertical=0;
		water_level=4;
		move_speed_in_water=15;
		gravity_acceleration=5;

		water_in_once_ena=1;
		water_in_timer=0.0f;
		hit_enable=1;

		// Only a direct child with this exact name counts; the plane that drops the torpedo
		// reparents it before this Start runs.
		if(transform.Find("enemy_houdan_trace") != null){//if it is child of topedo...
			g_enemy_houdan_trace=transform.Find("enemy_houdan_trace").gameObject;
			enemy_houdan_trace_enable=1;
		}else{enemy_houdan_trace_enable=0;}
		//if enemy houdan trace conected to topedo enable...

	}
	
	// Update is called once per frame
	void Update () {
		topedo_all_time+=Time.deltaTime;
		if(transform.position.y>water_level+0.2f){

			// Falling speed is elapsed time times 5, so after 2 seconds it drops 10 units per
			// second while moving 30 forward.
			transform.position+=transform.forward*move_speed_horizontal*Time.deltaTime+new Vector3(0,-topedo_all_time*gravity_acceleration*Time.deltaTime,0);
			// Keeps the nose level so only the horizontal heading remains.
			transform.LookAt(transform.position+new Vector3(transform.forward.x,0,transform.forward.z));

		}else{//water in!

			// Runs once: the wake effect is parented to the torpedo so it moves with it.
			if(water_in_once_ena==1){
				water_in_once_ena=0;
				GameObject water_trail_instance=GameObject.Instantiate(prefab_water_trail, transform.position, transform.rotation);
				water_trail_instance.transform.parent=transform;
				water_trail_instance.transform.localPosition=new Vector3(0,5.5f,0.0f);
			}

			if(hit_enable==1){
				transform.position+=transform.forward*move_speed_in_water*Time.deltaTime;
				// Pins the torpedo at height 3.8, under the 4.2 threshold, so it stays in the
				// water branch.
				transform.position=new Vector3(transform.position.x,water_level-0.2f,transform.position.z);
			}

			water_in_timer+=Time.deltaTime;
			// A torpedo that misses is removed 8 seconds after entering the water.
			if(water_in_timer>8){
				if(enemy_houdan_trace_enable==1){
					g_enemy_houdan_trace.transform.parent=null;
					g_enemy_houdan_trace.transform.position=new Vector3(0,-10000,0);
				}

				Destroy(this.gameObject);
			}

			float distance_to_battleship=Vector3.Distance(transform.position,g_user_battleship.transform.position);
			// A 120-unit distance check comes first, before the hull zone tests.
			if(distance_to_battleship<120 && hit_enable==1){
			// Hull zones: radius 20 at the centre and at 20 and 40 units fore and aft, radius 10
			// at 60 ahead and radius 15 at 65 astern.
			if(
				distance_to_battleship<20 ||
				Vector3.Distance(transform.position,g_user_battleship.transform.position+g_user_battleship.transform.forward*20)<20 ||
				Vector3.Distance(transform.position,g_user_battleship.transform.position-g_user_battleship.transform.forward*20)<20 ||
				Vector3.Distance(transform.position,g_user_battleship.transform.position+g_user_battleship.transform.forward*40)<20 ||
				Vector3.Distance(transform.position,g_user_battleship.transform.position-g_user_battleship.transform.forward*40)<20 ||
				Vector3.Distance(transform.position,g_user_battleship.transform.position+g_user_battleship.transform.forward*60)<10 ||
				Vector3.Distance(transform.position,g_user_battleship.transform.position-g_user_battleship.transform.forward*65)<15 
				){

				hit_enable=0;

				// The look direction (x, 1000000, z) points almost straight up for any position on
				// the map.
				GameObject.Instantiate(prefab_explosion,transform.position+new Vector3(0,-10,0),Quaternion.LookRotation(new Vector3(transform.position.x,1000000,transform.position.z)));
				GameObject.Instantiate(prefab_water_pile,transform.position+new Vector3(0,3,0),Quaternion.LookRotation(new Vector3(transform.position.x,1000000,transform.position.z)));

				// Damage is a random amount up to 9.8 when this flag equals 72, otherwise up to
				// 14.
				if(game_manager.gamegod_ads_privilege3==72){
					g_user_battleship.GetComponent<ship_navigate>().ship_HP-=9.8f*Random.value;
				}else{
					g_user_battleship.GetComponent<ship_navigate>().ship_HP-=14f*Random.value;
				}

				// Parked below -9000 so the plane check treats it as free again.
				if(enemy_houdan_trace_enable==1){
					g_enemy_houdan_trace.transform.parent=null;
					g_enemy_houdan_trace.transform.position=new Vector3(0,-10000,0);
				}

				Destroy(this.gameObject);
			}
			}//hit check distance
		}
	}//void end.
}
