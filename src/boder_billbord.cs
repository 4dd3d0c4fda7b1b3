using UnityEngine;

public class boder_billbord : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(Camera.main.transform.position);
        // LookAt points the forward axis at the camera. The 90-degree turn about X then faces the
        // mesh's other axis toward it.
        transform.Rotate(new Vector3(90, 0, 0));
    }
}
