using UnityEngine;

/// <summary>
/// 征途_Btn_重置
/// </summary>

public class ShuffleButton : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnClick()
	{
		MapMain.Instance.TowerManager.Shuffle ();
		// The button hides itself after one use.
		this.gameObject.SetActive (false);

	}

}
