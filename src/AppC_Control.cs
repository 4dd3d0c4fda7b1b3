/*
 * Empty component: its lifecycle hooks and push_buy do nothing.
 */
using UnityEngine;

public class AppC_Control : MonoBehaviour {

	void Awake()
	{
	}



	void Start(){
	}
		
	void Update(){
	}

	public void push_buy(){

	}
}
