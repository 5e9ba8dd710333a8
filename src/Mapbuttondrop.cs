/*
 * Starts a battle on the owning map panel when clicked.
 */
using UnityEngine;

public class Mapbuttondrop : MonoBehaviour {

	public MapDargController manager;

	void OnClick()
	{
		manager.GoBattle ();
	}
}
