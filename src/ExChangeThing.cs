/*
 * Fills one exchange slot from a MagicChangeData entry and opens the magic's detail view when
 * clicked. SetPanel shows the gem cost and enables the exchange button only when the matching gem
 * count covers it. It also stores the magic id that ExChangeThingButton sends.
 */
using UnityEngine;

public class ExChangeThing : MonoBehaviour {
    public GameObject changeButton;
    public UISprite img_icon;
    public UILabel Label_describe;
    public UILabel Label_Name;
    public UILabel Label_Need;
    /// <summary>
    /// Key into ConfigManager.Instance.MagicDataDic, set by SetPanel; OnClick and
    /// ExChangeThingButton both read it.
    /// </summary>
    public uint Thingid;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void SetPanel(MagicChangeData data)
    {
        // needid 34, 35 and 36 test gem counts 0, 1 and 2. Any other value leaves the cost label
        // and button as an earlier SetPanel left them. Example: needid 35 with amount 4 and
        // HuntinggemData[1] of 3 disables the button.
        switch (data.needid)
        {
            case 34:
                Label_Need.text = "需要蓝色的宝石" + data.amount + "个";
                if (HuntingFateMain.Instance.HuntinggemData[0] >= data.amount)
                {
                    changeButton.GetComponent<UIButton>().isEnabled = true;
                }
                else {
                    changeButton.GetComponent<UIButton>().isEnabled = false;
                }
                break;
            case 35:
                Label_Need.text = "需要紫色的宝石" + data.amount + "个";
                if (HuntingFateMain.Instance.HuntinggemData[1] >= data.amount)
                {
                    changeButton.GetComponent<UIButton>().isEnabled = true;
                }
                else
                {
                    changeButton.GetComponent<UIButton>().isEnabled = false;
                }
                break;
            case 36:
                Label_Need.text = "需要金彩的宝石" + data.amount + "个";
                if (HuntingFateMain.Instance.HuntinggemData[2] >= data.amount)
                {
                    changeButton.GetComponent<UIButton>().isEnabled = true;
                }
                else
                {
                    changeButton.GetComponent<UIButton>().isEnabled = false;
                }
                break;
        }
        main.Instance.ShowIconByID(img_icon, ConfigManager.Instance.MagicDataDic[data.id].ico);
        Label_describe.text = "发动条件:" + ConfigManager.Instance.SkillDesDic[ConfigManager.Instance.MagicDataDic[data.id].magicconditions];
        Label_Name.text = ConfigManager.Instance.MagicDataDic[data.id].magicname;
        Thingid = data.id;
    }
    void OnClick()
    {
        main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[Thingid]);
    }
}
