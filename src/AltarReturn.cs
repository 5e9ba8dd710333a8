/*
 * A click loads the Interface level and resets GoSceneType to Null.
 */
using UnityEngine;

public class AltarReturn : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnClick()
	{
		main.Instance.LoadLeveL (Level.Interface);
		main.Instance.GoSceneType = SecondaryButton.Null;
	}
}
