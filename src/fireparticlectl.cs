using UnityEngine;

/// <summary>
/// Removes a fire effect once its particle duration has passed.
/// </summary>
public class fireparticlectl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//爆発エフェクトの発生場所,パーティクルを取得
		ParticleSystem particle = GetComponent<ParticleSystem> ();
		//開始から持続時間後に削除
		Destroy (gameObject, particle.duration);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
