using UnityEngine;

public class move_target_circle : MonoBehaviour {

	/// <summary>
	/// These fields are held for the Inspector only. This component has no behaviour of its own.
	/// </summary>
	public GameObject parent_battleship1;
	public float circle_time1;
	public float circle_distance1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
