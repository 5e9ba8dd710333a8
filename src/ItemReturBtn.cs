using UnityEngine;

public class ItemReturBtn : MonoBehaviour
{
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnClick()
    {
        // Plays the same close tween and hides both tip popups, as ShowItemPanel(false) does.
        InterfaceMain.Instance.ShowItemPanel(false);
    }
}
