/*
 * Button handlers step the training index forward or back, wrapping between 0 and
 * training_step_last, and set training_timer_next 0.3 past training_time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class ship_navigate : MonoBehaviour {

	public void OnTrainingNextButton(){
		training_step++;
		if (training_step > training_step_last) {
			training_step = 0;
		}
		training_timer_next = training_time + 0.3f;
	}

	public void OnTrainingBackButton(){
		training_step--;
		if (training_step < 0) {
			training_step = training_step_last;
		}
		training_timer_next = training_time + 0.3f;
	}
}
