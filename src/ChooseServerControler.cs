using UnityEngine;

public class ChooseServerControler : LoginControlerBase
{
    public GameObject ServerPrefab;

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
        // A ServerChoose button per entry of the server list, named by the entry.
        for (int i = 0; i < ConfigManager.Instance.ServerInfoList.Count; i++)
        {
            GameObject obj = Instantiate(ServerPrefab) as GameObject;
            obj.transform.parent = transform;
            obj.transform.localPosition = new Vector3(0, (180 - i * 70), 0);
            obj.GetComponent<ServerChoose>().ServerName = ConfigManager.Instance.ServerInfoList[i].name;
        }
    }
}
