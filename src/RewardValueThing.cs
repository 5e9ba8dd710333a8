/*
 * Shows one reward entry by type. Card and magic icons come from their config entries with a frame
 * sprite, and data rewards use the ID itself as the icon with the background and click disabled.
 * Items use their configured picture. The ID and type are kept so a click opens the card or magic
 * detail view.
 */
using UnityEngine;

public class RewardValueThing : MonoBehaviour {

    public UISprite img;
    public UISprite img_bg;
    public UILabel count;
    public UISprite img_Akuang;

    private uint id;
    private RewardValue.type type;

    //设置显示信息
    public void SetValue(RewardValue value)
    {
        switch (value.ValueType)
        {
            case RewardValue.type.card:
                main.Instance.ShowIconByID(img, ConfigManager.Instance.CardAttributeDic[value.Rewardid].icon,img_Akuang);
                break;
            case RewardValue.type.data:
                main.Instance.ShowIconByID(img, value.Rewardid);
                img_bg.enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                break;
            case RewardValue.type.magic:
                main.Instance.ShowIconByID(img, ConfigManager.Instance.MagicDataDic[value.Rewardid].ico,img_Akuang);
                break;
            case RewardValue.type.Item:
                // Items set the sprite name directly instead of going through ShowIconByID.
                img.spriteName = ConfigManager.Instance.itemDic[value.Rewardid].picture;
                break;
        }

        count.text = value.count.ToString();
        id = value.Rewardid;
        type = value.ValueType;
    }

    private void OnClick()
    {
        switch (type)
        {
            case RewardValue.type.magic:
                main.Instance.CheckMagicView(ConfigManager.Instance.MagicDataDic[id]);
                break;
            case RewardValue.type.card:
                main.Instance.CheckCardView(ConfigManager.Instance.CardAttributeDic[id]);
                break;
            case RewardValue.type.data :
                break;
            // Items, data and any other types do nothing on click.
            default:
            case RewardValue.type.Item:
                return;
        }
    }
}
