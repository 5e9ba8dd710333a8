using UnityEngine;

public class ShowItemPanel : MonoBehaviour {
	// Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
    void Update()
    {
	
	}

    /// <summary>
    /// Opens the inventory panel.
    /// </summary>
    void OnClick()
    {
        InterfaceMain.Instance.ShowItemPanel(true);
    }
}
