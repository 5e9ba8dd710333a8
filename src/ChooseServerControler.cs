using UnityEngine;

public class ChooseServerControler : LoginControlerBase
{
    public ChooseServerControler ()
    {
    }

	// Use this for initialization
	void Start () {
        // Runs once, when the panel first starts.
        ReadServerXml();
	}
	
	// Update is called once per frame
	void Update () {
	}

    private void ReadServerXml()
    {

    }
}
