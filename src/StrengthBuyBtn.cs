using UnityEngine;

/// <summary>
/// OnClick is called by NGUI on tap. Its body is empty, so a tap has no effect.
/// </summary>
public class StrengthBuyBtn : MonoBehaviour {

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
