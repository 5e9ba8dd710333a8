/*
 * Fixed menu button that, depending on MenuType, opens a panel, loads a scene or sends a server
 * request. Some entries are gated by main.Instance.CheckLevel and do nothing when the check fails.
 * Alliance has no action.
 */
using UnityEngine;

public class FixedMenuButton : MonoBehaviour
{
    public enum FixedMenuType
    {
        CardGroup,
        Alliance,
        Store,
        Menu,
        Achievement,
        Chuzhan,
        DarwCard,
        Strengthen,
        Temple,
        Battle,
        GameReward,
        HotAct
    }

    public FixedMenuType MenuType;

    // Use this for initialization
    void Start()
    {
        
    }

    public void TweenMunu()
    {

    }
    void OnClick()
    {
        switch (MenuType)
        {
            case FixedMenuType.Menu :
                InterfaceMain.Instance.ShowMenu(true);
                break;
            case FixedMenuType.Store :
                InterfaceMain.Instance.ShowShop(true);
                break;
            case FixedMenuType.CardGroup :
                main.Instance.LoadLeveL(Level.Group);
                break;
            case FixedMenuType.Achievement :
                // The drag menu is hidden before the achievement panel is shown.
                DragMenuMain.Instance.ShowDragMenu(false);
                InterfaceMain.Instance.ShowAchievementPanel(true);
                break;
            case FixedMenuType.Chuzhan :
                // GoSceneType is set before LoadLeveL is called; the draw-card entry resets it to
                // Null instead.
                main.Instance.GoSceneType = SecondaryButton.Mission;
                main.Instance.LoadLeveL(Level.Map);
                break;
            case FixedMenuType.DarwCard:
                // Draw card, Temple and Battle pass different values to CheckLevel (4, 12 and 8).
                // When the check fails, nothing else happens here.
                if (main.Instance.CheckLevel(4))
                {
                    main.Instance.GoSceneType = SecondaryButton.Null;
                    main.Instance.LoadLeveL(Level.DrawCard);
                }
                break;
            case FixedMenuType.Strengthen:
                DragMenuMain.Instance.ShowDragMenu(false);
                // Strengthen, Temple and Battle all use ShowStrengthen and differ only in the
                // DragMenuType passed.
                DragMenuMain.Instance.ShowStrengthen(true, DragMenuType.Strengthen);
                break;
            case FixedMenuType.Temple:
                if (main.Instance.CheckLevel(12))
                {
                    DragMenuMain.Instance.ShowDragMenu(false);
                    DragMenuMain.Instance.ShowStrengthen(true, DragMenuType.Temple);
                }
                break;
            case FixedMenuType.Battle:
                if (main.Instance.CheckLevel(8))
                {
                    DragMenuMain.Instance.ShowDragMenu(false);
                    DragMenuMain.Instance.ShowStrengthen(true, DragMenuType.Battle);
                }
                break;
            case FixedMenuType.Alliance:
                break;
            case FixedMenuType.GameReward:
                {
                    // Requests reward info, shows the reward panel at once and turns on the
                    // loading circle. The circle is not turned off in this method.
                    stUserRequestEncourageInfoCmd stCmd = new stUserRequestEncourageInfoCmd();
                    NetworkManager.Instance.Send(stCmd);
                    InterfaceMain.Instance.ShowGameRewardPanel(true);
                    main.Instance.LoadingCircle(true);
                }
                break;
            case FixedMenuType.HotAct:
                {
                    // Only sends the hot-activity request and resets NowopenPanel to 0; no panel
                    // is shown here.
                    stUserRequestHotInfoCmd act = new stUserRequestHotInfoCmd();
                    NetworkManager.Instance.Send(act);
                    InterfaceMain.Instance.HotactManager.NowopenPanel = 0;
                }
                break;
            default:
                break;
        }
    }

}
