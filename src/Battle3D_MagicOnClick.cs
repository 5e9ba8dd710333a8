/*
 * Forwards a click to the controller's MagicOnClick with its inspector-set slot index.
 */
using UnityEngine;

public class Battle3D_MagicOnClick : MonoBehaviour {
    public byte index;
    public Battle3D_MagicController manager;

	void OnClick()
	{
		manager.MagicOnClick(index);
	}
}
