using UnityEngine;

/// <summary>
/// 升级动画 (ScenePrefab/Public/UpgradeAnim): shows the card or magic being upgraded. The change
/// handlers then store the upgraded one in cardNew/magicNew, which its detail button opens
/// (ShowUpgradeDetailInfo).
/// </summary>
public class UpgradeAnimController : MonoBehaviour
{
    private static UpgradeAnimController s_Instance;

    public CardManager Card;

    [HideInInspector]
    public Card cardNew;
    [HideInInspector]
    public Magic magicNew;

    void Awake()
    {
        s_Instance = this;
    }

    public void ShowCardInfo(Card card)
    {
        Card.SetObjType(CardObjType.CardCheck, card);
        Card.PlayLightAnimation(true);
    }

    public void ShowMagicInfo(Magic magic)
    {
        Card.SetObjType(CardObjType.MagicCircle, magic);
        Card.PlayLightAnimation(true);
    }

    public static UpgradeAnimController Instance
    {
        get { return s_Instance; }
    }
}
