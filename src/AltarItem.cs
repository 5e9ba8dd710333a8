using UnityEngine;

/// <summary>
/// 祭坛项: the attack or hp altar of the chosen faction, with its bonus, honor cost and level
/// limit. Its upgrade button (UpgradeAltar) checks level and honor before UpgradeAltar.
/// </summary>
public class AltarItem : MonoBehaviour
{
    public UISprite Img_Camp;       //阵营
    public UILabel Label_Value;     //攻击或生命加成
    public UILabel Label_Cost;      //升级消耗的荣誉
    public UILabel Label_Level;     //升级需要的等级

    [HideInInspector]
    public AltarData altarData;

    public void SetItem(AltarData data, AltarControler.AltarType type, AltarControler.Camp camp)
    {
        altarData = data;
        Img_Camp.spriteName = "Stamp_" + (int)camp;
        if (type == AltarControler.AltarType.atk)
        {
            Label_Value.text = data.atk.ToString();
        }
        else
        {
            Label_Value.text = data.hp.ToString();
        }
        Label_Cost.text = data.consumevalue.ToString();
        Label_Level.text = data.levellimit.ToString();
    }

    /// <summary>
    /// The reply is the new altar list (stUserReturnAltarInfoCmd), which clears the loading circle.
    /// </summary>
    public void UpgradeAltar()
    {
        stUserUpdataAltarCmd cmd = new stUserUpdataAltarCmd();
        cmd.altarID = altarData.id;
        NetworkManager.Instance.Send(cmd);
        main.Instance.LoadingCircle(true);
    }
}
