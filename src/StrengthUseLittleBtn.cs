using UnityEngine;

/// <summary>
/// NGUI calls OnClick on tap, and the empty body does nothing.
/// </summary>
public class StrengthUseLittleBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
    }
}
