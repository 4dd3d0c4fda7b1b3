/*
 * Destroys its own object once no camera renders it, or when a once-per-second check finds
 * GameMaster's map_sprite_enable at 0.
 */
using UnityEngine;

public class my_panel_control : MonoBehaviour {

	private float timer_1second;

		public GameObject g_gamemaster;
	// Use this for initialization
	void Start () {
		g_gamemaster = GameObject.Find ("GameMaster");
		timer_1second = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
			timer_1second += Time.deltaTime;
		if (timer_1second >= 1.0f) {
			timer_1second = 0.0f;
			int map_sprite_enable = g_gamemaster.GetComponent<GameMaster> ().map_sprite_enable;
			if (map_sprite_enable == 0) {
				Destroy (this.gameObject);
			}
		}
	}
		
	void OnBecameInvisible(){
				Destroy(this.gameObject);

		}


}
