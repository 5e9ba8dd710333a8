using UnityEngine;

/// <summary>
/// The login scene's loading bar. Its LoadingPanel stays inactive until the notice board is
/// confirmed; the panel then fills the bar and loads the hub.
/// </summary>
public class ApplicationMethod : MonoBehaviour {

	public LoadingPanel LoadingPanel;
	
	public void CreatStartObject()
	{
		LoadingPanel.gameObject.SetActive(true);
	}
}
