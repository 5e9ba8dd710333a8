/*
 * Fills the payout labels of the gamble reward table from the text resource Config/gamble when the
 * object starts. Each property setter looks up a named child UILabel on every call, so the
 * children must exist under exactly these names. ReadGambleXml splits the text into records at '|'
 * and into fields at ','. The id in field 0 picks which of eight labels receives field 2.
 */
using UnityEngine;

public class GambleReward : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ReadGambleXml ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Diamond, gold and Number are not set by ReadGambleXml; only gold can also be read back.
	/// </summary>
	public string Diamond  {
    set{this.transform.FindChild("Action").GetComponent<UILabel>().text=value;}
	}
  //赢取金币
  public string gold
  {
    get { return this.transform.FindChild("gold").GetComponent<UILabel>().text; }
    set { this.transform.FindChild("gold").GetComponent<UILabel>().text = value; }
  }
	//双倍
	public string Number  {
    set{this.transform.FindChild("Number").GetComponent<UILabel>().text=value;}
	}
    //任意单点
  public string AnyPoint
  {
    set { this.transform.FindChild("AnyPointObj").FindChild("AnyPoint").GetComponent<UILabel>().text = value; }
  }
    //顺子5点或36
  public string Order5p
  {
    set { this.transform.FindChild("Order5pObj").FindChild("Order5p").GetComponent<UILabel>().text = value; }
  }
    //单点
  public string Same1d
  {
    set { this.transform.FindChild("Same1dObj").FindChild("Same1d").GetComponent<UILabel>().text = value; }
  }
    //对子
  public string Same2d
  {
    set { this.transform.FindChild("Same2dObj").FindChild("Same2d").GetComponent<UILabel>().text = value; }
  }
    //三条3p
  public string Same3p
  {
    set { this.transform.FindChild("Same3pObj").FindChild("Same3p").GetComponent<UILabel>().text = value; }
  }
    //三条对子3p2p
  public string Same3p2p
  {
    set { this.transform.FindChild("Same3p2pObj").FindChild("Same3p2p").GetComponent<UILabel>().text = value; }
  }
    //四条同点4p
  public string Same4p
  {
    set { this.transform.FindChild("Same4pObj").FindChild("Same4p").GetComponent<UILabel>().text = value; }
  }
    //五条同点5p
  public string Same5P
  {
    set { this.transform.FindChild("Same5PObj").FindChild("Same5P").GetComponent<UILabel>().text = value; }
  }

  void ReadGambleXml()
  {
     TextAsset xmlData = Resources.Load("Config/gamble", typeof(TextAsset)) as TextAsset;
     if (xmlData == null)
     {

         Debug.LogError("TXT item is null!");
         return;

     }

    string xml = xmlData.text;

    
      string[] xmlList = xml.Split('|');
      // Example: the record "3, x, 10" sets Order5p to "10", and ids outside 1–8 are ignored. An
      // empty record, such as one after a trailing '|', makes byte.Parse throw. A record with
      // fewer than three fields throws on xmlItem[2].
      for (int i = 0; i < xmlList.Length; i++)
      {
          string[] xmlItem = xmlList[i].Split(',');
          byte id = byte.Parse(xmlItem[0].Trim());
          if(id==1)
            Same5P=xmlItem[2].Trim();
          if(id==2)
            Same4p=xmlItem[2].Trim();
          if(id==3)
            Order5p=xmlItem[2].Trim();
          if(id==4)
            Same3p2p=xmlItem[2].Trim();
          if(id==5)
            Same3p=xmlItem[2].Trim();
          if(id==6)
            Same2d=xmlItem[2].Trim();
          if(id==7)
            Same1d=xmlItem[2].Trim();
          if(id==8)
             AnyPoint=xmlItem[2].Trim();

      }
      // Dropping the reference first lets UnloadUnusedAssets release the text asset.
      xmlData=null;
     
      Resources.UnloadUnusedAssets();
  }
}
