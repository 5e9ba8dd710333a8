using UnityEngine;

public class Battle3D_Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 10 degrees on the Y axis every frame, so the speed follows the frame rate.
        transform.RotateAround(transform.position, Vector3.up, 10);
	}
}
