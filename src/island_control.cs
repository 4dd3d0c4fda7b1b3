using UnityEngine;

public class island_control : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				// Kept at a fixed offset from the camera so the backdrop never gets closer as the
				// camera moves.
				this.transform.position = new Vector3(Camera.main.transform.position.x,-600f,Camera.main.transform.position.z + 9000f);
	}
}
