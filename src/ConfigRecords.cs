/*
 * Plain field holders with no behaviour of their own; other scripts read the rows once they are
 * loaded. For example, CardManager draws a card from CardAttribute and a magic circle from
 * MagicXMLData, and AltarItem shows an AltarData row's bonus, cost and level limit. The using is
 * only for GiftData's reward list.
 */
using System.Collections.Generic;

/// <summary>
/// Rows of the config tables that ConfigManager reads, one class per table, fields in column
/// order; like DataStructs.cs, the field names are the ones the readers fill.
/// </summary>
public class CardAttribute
{
	public uint cardid;
	public string cardname;
	public uint level;
	public uint atk;
	public uint hp;
	public uint group;
	/// <summary>
	/// CardManager.SetObjType uses quality as the star count of a table-only card. It picks the
	/// bg_level and cardborder_ art and the number of lit stars: quality 3 lights Img_Star 0 to 2
	/// and dims the rest.
	/// </summary>
	public uint quality;
	public uint standbytime;
	public uint cost;
	public uint levelcap;
	public uint skill1id;
	public uint skill2id;
	public uint skill3id;
	public uint skill4id;
	public uint iflevel;
	public uint ifstar;
	public uint intensiveexperience;
	public uint icon;
	/// <summary>
	/// When the screen passes no texture, CardManager loads the card picture from Resources at
	/// "CardImgSimple/" + pic.
	/// </summary>
	public string pic;
	public uint maxcard;
}

/// <summary>
/// fwlevel rows have the columns of cardlevel rows.
/// </summary>
public class MagicLevel : CardLevel
{
}

public class UpStar
{
	public uint id;
	public string material;
	public uint expenses;
}

public class TransMigration
{
	public uint cardid;
	public string propid;
	public uint expenses;
}

public class MapXMLData
{
	public uint mapid;
	public uint maptype;
	public uint maptag;
	public uint opencondition;
	public uint tag;
	public uint starnum;
	public string mapname;
	public uint completetype;
	public uint completevalue;
	public uint completevalue2;
	public uint day;
	public uint action;
	public uint rewardthief;
	public uint rewardexp;
	public uint rewardgold;
	public string rewardcard;
	public string rewardmagic;
	public string muname;
	public string rewardshow;
}

public class DrawCardData
{
	public byte id;
	public uint value;
}

public class PvPRewardData
{
	public string PvPRank;
	public string PvPName;
	public uint RewardGold;
	public uint RewardCard;
}

public class MagicXMLData
{
	public uint magicID;
	public string magicname;
	public uint magicSkillID;
	public uint style;
	/// <summary>
	/// SetObjType(MagicXMLData) shows this star and the level below as they are, while a player's
	/// Magic brings its own star and level.
	/// </summary>
	public uint star;
	public uint level;
	public uint description;
	public uint ico;
	public uint intensiveexperience;
	public uint magicconditions;
	/// <summary>
	/// CardManager puts this straight on Img_Magic as a sprite name, so it must match a sprite in
	/// that widget's atlas.
	/// </summary>
	public string manaeffect;
}

public class HunYuData
{
	public uint id;
	public uint attack;
	public uint hp;
	public uint momentum;
	public uint attper;
	public uint hpper;
	public uint consumption;
	public uint reset;
}

public class MagicChangeData
{
	public uint id;
	public string needname;
	public uint needid;
	public uint amount;
}

public class AltarData
{
	public uint id;
	public byte camp;
	/// <summary>
	/// AltarItem shows either atk or hp, chosen by the altar type it is given. The camp stamp comes
	/// from the camp it is passed, not from the camp field above.
	/// </summary>
	public uint atk;
	public uint hp;
	/// <summary>
	/// AltarItem shows consumevalue as the honor cost and levellimit as the level the upgrade
	/// needs.
	/// </summary>
	public uint consumevalue;
	public uint levellimit;
}

public class NewHelperData
{
	public uint point;
	public uint step;
	public int MessageBoxXpos;
	public int MessageBoxYpos;
	public string blackcurtain;
	public int arrowangle;
	public int ArrowXpos;
	public int ArrowYpos;
	public string dialogue;
}

public class CardHandBook
{
	public uint id;
	public byte group;
}

public class MagicHandBook
{
	public uint id;
	public byte style;
}

/// <summary>
/// One tower floor; the monster arrays hold one entry per camp, 1 to 4 (fightCamp - 1).
/// </summary>
public class ikkitousenData
{
	public uint pliesid;
	public uint typeid;
	public uint[] monsterhead = new uint[4];
	public uint[] monsterLevel = new uint[4];
}

public class yqdqCostValue
{
	public uint Cost;
	public uint CostCount;
}

public class WardrumData
{
	public byte id;
	public byte atk;
	public byte hp;
	public byte momentum;
}

public class ItemSale
{
	public uint itemID;
	public uint rewardid;
}

/// <summary>
/// Type 1 rows fill the attack fields, type 2 rows the Buff.
/// </summary>
public class ThreedimensionalEffect
{
	public uint SkillID;
	public byte Type;
	public string ActEffect;
	public float ActTime;
	public string Track;
	public string Hurt;
	public float HurtTime;
	public string Buff;
	public string SpeSkillSN;
}

public class GameRewardData
{
	public uint Id;
	public uint Type;
	public uint Value;
	public uint GiftId;
}

public class GiftData
{
	public uint Id;
	/// <summary>
	/// The list is created with the row, so a reader can add reward ids to it without creating it
	/// first.
	/// </summary>
	public List<uint> RewardId = new List<uint>();
}

public class accumulateData
{
	public uint Id;
	public uint RechargeValue;
	public uint GiftID;
}

public class ARideShopItemData
{
	public uint id;
	public uint itemid;
	public string name;
	public uint group;
	public uint value;
	public string icon;
	public string des;
}
