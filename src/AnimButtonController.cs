/*
 * Calls the frame animation's PlayAgain each time the component is enabled, and sets the icon's
 * sprite by name.
 */
using UnityEngine;

public class AnimButtonController : MonoBehaviour {

    public UISprite icon;
    public FrameAnimation Anim;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Unity runs this on every activation, not just the first, so each re-enable triggers
    /// PlayAgain again.
    /// </summary>
    void OnEnable()
    {
        Anim.PlayAgain();
    }
    public void SetIcon(string iconname)
    {
        icon.spriteName = iconname;
    }
}
