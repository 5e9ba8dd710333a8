using UnityEngine;

/// <summary>
/// A sub-screen button on a page of the side menu's sub-menu; ButtonType, set in the inspector,
/// names the sub-screen.
/// </summary>
public class SecondaryMenuButton : MonoBehaviour
{
	public SecondaryButton ButtonType;
	
	void OnClick()
	{
		DragMenuMain.Instance.SecondaryController.GoScene(ButtonType);
	}
}
