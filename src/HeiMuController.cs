using UnityEngine;

public class HeiMuController : MonoBehaviour {

	public UISprite img;

	public GameObject[] HeimuButton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// index is both the sprite name and a 1-based button number, e.g. "3" shows HeimuButton[2]; a
	/// non-numeric name makes int.Parse throw.
	/// </summary>
	public void SetHeiMu(string index)
	{
		img.spriteName=index;
		for(int i=0;i<HeimuButton.Length;++i)
		{
			if(i==int.Parse(index)-1)
			{
				HeimuButton[i].SetActive(true);
			}
			else
			{
				HeimuButton[i].SetActive(false);
			}
		}
	}

}
