/*
 * Game-wide enums with no behaviour of their own, naming constants for battle actions, menus,
 * chat, tasks, sounds, sorting filters and similar screens. Most number implicitly from zero in
 * declaration order, so inserting a member mid-list renumbers every member after it, while several
 * pin explicit values instead. Where members are pinned, a cast to or from int uses those numbers,
 * and enums that start at 1 leave 0, the default of an unset field, without a name.
 */
using UnityEngine;

public enum ActType
{
    Battle,
    DarwCard,
    ARide,
    Mission,
    GoldExchange,
    Recharge,
}

public enum ActionType
{
    Clear,
    Cemetery,
    DarwCard,
    ToBattle,
    DamageAttack,
    Buffer,
    MultiAction,
    Parry,
    IceParry,
    Dodge,
    Counterattack,
    MagicParry,
    Immune,
    ManaBurn,
    AddTempATT,
    Move,
    OnlyAnmi,
    /// <summary>
    /// NULL is the last member, 17, not zero, so an unset ActionType field defaults to Clear.
    /// </summary>
    NULL,
}

public enum BattleActionType
{
    BATTLE_NONE,
    BATTLE_PAIDUITOHAND,
    BATTLE_HANDTOBATTLE,
    BATTLE_START,
    BATTLE_DAMAGESKILL,
    BATTLE_DAMAGEBUFFERSKILL,
    BATTLE_BUFFER,
    BATTLE_HPSKILL,
    BATTLE_DAMAGE,
    BATTLE_DAMAGEHERO,
    BATTLE_TURNOVER,
    BATTLE_HPCHANGE,
    BATTLE_HANDTOGRAVE,
    BATTLE_BATTLETOSTACK,
    BATTLE_GRAVETOSTACK,
    BATTLE_BATTLETOGRAVE,
    BATTLE_GRAVETOBATTLE,
    BATTLE_GRAVETOHAND,
    BATTLE_ADDTEMPATT,
    BATTLE_HANDTOBATTLEOVER,
    BATTLE_ADDMAGICSKILL,
    BATTLE_MAGICSHOW,
    BATTLE_OVER,
}

public enum BattleMapLevelType
{
    /// <summary>
    /// Starts at 1, so a default value of 0 matches no member; the same holds for BattleType,
    /// Buffattributetype, MainMenuLevel and TaskType.
    /// </summary>
    Normal = 1,
    Hero = 2,
    Active = 3,
}

public enum BattleType
{
    PVE = 1,
    PVP = 2,
    Tower = 3,
}

public enum BtnDirection
{
    Left,
    Right,
}

public enum Buffattributetype
{
    NowAtt = 1,
    NowHp = 2,
    NowMaxHp = 3,
    MaxHp = 4,
    NowAttAndNowMaxHp = 5,
    NowMaxHpAndNowHp = 6,
    NowHpAndNowMaxHpChangeToMaxHp = 7,
}

public enum ButtonType
{
    Return,
    Team,
    World,
    Horn,
    ShowChat,
}

public enum CardChangeResult
{
    CARDCHANGE_NONE,
    CARDCHANGE_ADD,
    CARDCHANGE_REFERSH,
    CARDCHANGE_DEL,
}

public enum CardObjType
{
    BattleCard,
    MagicCircle,
    CardCheck,
}

public enum CardType
{
    CenterCard,
    HandCard,
    CemeteryCard,
}

public enum ChatType
{
    CHAT_TYPE_NONE,
    CHAT_TYPE_PRIVATE,
    CHAT_TYPE_CURRENT,
    CHAT_TYPE_UNION,
    CHAT_TYPE_GM,
    CHAT_TYPE_SYSTEM,
    CHAT_TYPE_BROADCASE,
    CHAT_TYPE_WORLD,
}

public enum DragMenuType
{
    DrawCard,
    War,
    Strengthen,
    Battle,
    Temple,
    Gamble,
    PvP_reward,
    HuntingFate_Hunting,
    HuntingFate_AutoSell,
    HuntingFate_ExChange,
    Magic_Upgrade,
    Magic_Preview,
    Tower_Fight,
    Tower_Refresh,
    Tower_Reset,
    Tower_ExChange,
    Card_Upgrade,
    Card_Preview,
    Card_RisingStar,
    Card_SkillUp,
    Card_Reborn,
    Group_CardSet,
    Group_MagicSet,
    Group_AutoSet,
    Card_Sale,
    Magic_Sale,
    ARide,
    PvP_Rule,
}

[System.Serializable]
public enum FrameAnimMode
{
    Once,
    Loop,
    StayEnd,
    EndLoop,
    Rotate,
}

public enum HandCardType
{
    None,
    EnabelToBattle,
    EnabelToBack,
}

public enum HotActType
{
    FirstRecharge,
    RechargeReward,
    OnlinePower,
    MonCardReward,
    GoldExchange,
}

/// <summary>
/// Shares member names with MainMenuLevel but not values: Level.PvP is 7 and Level.Interface is 4,
/// while MainMenuLevel gives 2 and 1, so casting between the two does not map like-named members.
/// </summary>
public enum Level
{
    None,
    Login,
    Battle,
    Card,
    Interface,
    Group,
    Map,
    PvP,
    HuntingFate,
    Magic,
    DrawCard,
    Fane,
    CardSell,
    Battle3D,
}

public enum MagicPanelType
{
    magic1,
    magic2,
    magic3,
    magic4,
}

public enum MainMenuLevel
{
    Interface = 1,
    PvP = 2,
    HuntingFate = 3,
    Magic = 4,
    Tower = 5,
    Card = 6,
    CardStar = 7,
    CardSkillUp = 8,
    CardReborn = 9,
    Group = 10,
    GroupMagic = 11,
    CardSell = 12,
}

public enum MessageButtonType
{
    AddMoney,
    Strengthen,
    StrengthenMagic,
    Yes,
    No,
    AddPackage,
}

public enum MessagePanelStr
{
    AddAction,
    AddPackage,
}

public enum MessagePanelType
{
    AddMoney,
    YesOrNo,
    AddPackage,
    AddMagicPackage,
    OnlyOk,
}

public enum NeedCardType
{
    NeedCardOne,
    NeedCardTwo,
}

public enum PlayerPrefsKey
{
    Server,
    Guest,
    UserName,
    PassWork,
}

public enum RewardButtonType
{
    TimeReward,
    LevelReward,
    LoginReward,
    ActReward,
    KeyExchange,
    KeyReward,
}

public enum SDKVersion
{
    None,
    ipay,
    LjSdk,
    IOS91,
    IOSUC,
    IOSTB,
    IOSDJ,
    IOSPP,
    IOSItools,
    IOSKy,
    mo9,
    SDKNull,
    Localtest,
    iOSLocal,
    appstore,
    ChannelSN,
}

public enum SecondaryButton
{
    Mission = 0,
    ARide = 1,
    RoleStreng = 2,
    MagicStreng = 3,
    Sell = 4,
    SuperfitAge = 5,
    Soul = 6,
    Altar = 7,
    Wardrum = 8,
    Tavern = 9,
    ZhenTu = 10,
    Battle = 11,
    /// <summary>
    /// Null is pinned at 99, leaving 12 to 98 unused, so buttons added after Battle can take 12
    /// onward without meeting it.
    /// </summary>
    Null = 99,
}

/// <summary>
/// Values are not in declaration order: the level, leadership and wait-turn pairs take 28 to 33 and
/// SixStar takes 34, while the rest run 0 to 27. Together they use each number from 0 to 34 once,
/// so a new member needs 35 or above, since C# accepts a duplicate value without error.
/// </summary>
public enum SelectItemType
{
    None = 0,
    AtkDesc = 1,
    AtkAsc = 2,
    HpDesc = 3,
    HpAsc = 4,
    LevelDesc = 28,
    LevelAsc = 29,
    LeadShipDesc = 30,
    LeadShipAsc = 31,
    WaitTurnDesc = 32,
    WaitTurnAsc = 33,
    NoneStar = 5,
    OneStar = 6,
    TwoStar = 7,
    ThreeStar = 8,
    FourStar = 9,
    FiveStar = 10,
    SixStar = 34,
    NoneCamp = 11,
    WestShu = 12,
    EastWu = 13,
    NouthWei = 14,
    QunXiong = 15,
    GroupOne = 16,
    GroupTwo = 17,
    GroupThree = 18,
    GroupFour = 19,
    MagicNone = 20,
    MagicLevelAsc = 21,
    MagicLevelDesc = 22,
    MagicStyleAll = 23,
    MagicStyleWind = 24,
    MagicStyleFire = 25,
    MagicStyleWater = 26,
    MagicStyleEarth = 27,
}

public enum SelectType
{
    SortAtt,
    SortStar,
    SortCamp,
    SortGroup,
    MagicSort,
    MagicStar,
    MagicCamp,
}

public enum SellType
{
    SellCard,
    SellMagic,
}

public enum ServerType
{
    /// <summary>
    /// INIT takes the implicit 0, just before the pinned 1 and 2.
    /// </summary>
    INIT,
    Eight = 1,
    EightOut = 2,
}

public enum ShowInterface
{
    ShowUpgrade,
    ShowRisingStar,
    ShowSkillUp,
    ShowReborn,
    // The upgrade screen under the names the picker scripts check it by.
    ShowStrengThen = ShowUpgrade,
    /// <summary>
    /// None, like ShowStrengThen, equals 0, so a value of 0 cannot tell ShowUpgrade, ShowStrengThen
    /// and None apart, and Enum.ToString on it may return any of those names.
    /// </summary>
    None = ShowUpgrade,
}

public enum SpecialSkill
{
    /// <summary>
    /// Each member is pinned to a fixed number, and converting between int and SpecialSkill goes
    /// through those numbers, not through declaration order.
    /// </summary>
    Dodge = 138001,
    Parry = 122001,
    IceParry = 121001,
    Counterattack = 103001,
    Immune = 141001,
    MagicParry = 152001,
    ExploitWeakness = 142001,
    ManaBurn = 153001,
}

public enum SysInfoType
{
    SYS_INFO_TYPE_NONE,
    SYS_INFO_TYPE_NORMAL,
    SYS_INFO_TYPE_BANNER,
    SYS_INFO_TYPE_POP,
    SYS_INFO_TYPE_GHOST,
    SYS_INFO_TYPE_NEWPOP,
    SYS_INFO_TYPE_NEWBANNER,
}

public enum TaskState
{
    TASK_STATE_NONE,
    TASK_STATE_ING,
    TASK_STATE_FINISH,
}

public enum TaskType
{
    TaskNewHelper = 1,
    TaskActivity = 2,
    TaskEveryDay = 3,
    TaskAchievement = 4,
}

public enum UnLoadType
{
    Card,
    Magic,
}

public enum enumDialogType
{
    DIALOG_TYPE_DRAWCARD,
}

public enum wipeoffbuttontype
{
    Wipeoff,
    Cancel,
    Darw,
    Unenable,
}
