using UnityEngine;

public class GameBackGroud : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		// Keeps this background object alive across scene loads.
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
