using UnityEngine;

/// <summary>
/// The player-information panel opened from the hub header; it shows the cached player data.
/// </summary>
public class PlayerInformation : InterfacePanelBasic
{
    public UISprite Img_Head;
    public UILabel Label_Name;
    public UILabel Label_Level;
    public UILabel Label_Exp;
    public UILabel Label_Gold;
    public UILabel Label_Diamond;
    public UILabel Label_Honor;
    public UILabel Label_Credit;

    void OnEnable()
    {
        ShowPanel();
        RefreshInformation();
    }

    public bool IsShow()
    {
        return gameObject.activeSelf;
    }

    public void RefreshInformation()
    {
        Player player = main.Instance.playInfo;
        main.Instance.SetHeadIcon(Img_Head, player.head);
        Label_Name.text = player.name;
        Label_Level.text = player.level.ToString();
        // Exp against the current level's requirement, as the header's bar shows it.
        Label_Exp.text = player.exp + "/" + ConfigManager.Instance.HeroDic[player.level].experience;
        Label_Gold.text = player.gold.ToString();
        Label_Diamond.text = player.diamond.ToString();
        Label_Honor.text = player.honor.ToString();
        Label_Credit.text = player.credit.ToString();
    }

    public void ShowPlayerInformation(bool show)
    {
        if (show)
        {
            gameObject.SetActive(true);
            DragMenuMain.Instance.ShowDragMenu(false);
        }
        else
        {
            ClosePanel();
        }
    }
}
