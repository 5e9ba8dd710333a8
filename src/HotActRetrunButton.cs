using UnityEngine;

public class HotActRetrunButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        InterfaceMain.Instance.HotactManager.Show(false);
    }
}
