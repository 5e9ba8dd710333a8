using UnityEngine;

/// <summary>
/// Return button for the dice screen; it only shows the drag menu again.
/// </summary>
public class GambleReturn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {
		 DragMenuMain.Instance.ShowDragMenu(true);
	}
}
