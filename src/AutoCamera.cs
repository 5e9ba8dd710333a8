/*
 * On start, hands this object's Camera component to main.Instance.AutoCamera.
 */
using UnityEngine;

public class AutoCamera : MonoBehaviour {
    private Camera ThisCamera;
	// Use this for initialization
	void Start () {
        ThisCamera = transform.GetComponent<Camera>();
        main.Instance.AutoCamera(ThisCamera);
	}
}
