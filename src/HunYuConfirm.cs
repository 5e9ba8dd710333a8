using UnityEngine;

/// <summary>
/// Confirm button; runs the parent popup's pending action once.
/// </summary>
public class HunYuConfirm : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	   
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        HunYuPopUp hunYuPoup = transform.parent.GetComponent<HunYuPopUp>();
        if (hunYuPoup != null)
        {
            hunYuPoup.RequesthunYu();
        }
        
    }
}
