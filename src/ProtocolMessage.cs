/// <summary>
/// Message objects for the protocol: a base that holds two header bytes, and subclasses that set
/// those bytes in their constructors and list their body fields in Serialize. Construction runs
/// down the chain. ProtocolMessage first zeroes both bytes, a category class such as
/// stBattleUserCmd or stCardUserCmd then sets messageId from Protocol.Cmd, and the concrete class
/// sets subId from the matching Param enum. Serialize passes each field by reference to an Archive
/// in a fixed order, and each override handles only the fields declared in its own class. Two
/// battle replies build a text field from a separator-delimited stream.
/// </summary>
public class ProtocolMessage : System.EventArgs, ProtocolMessageBase, Serializable {	
	
	public const int MAX_NAMESIZE = 32;
	public const int MAX_CONTENT = 200;	//聊天内容最大值
	/// <summary>
	/// Length given to the two Card arrays of stUserReturnCardDataCmd when that message is
	/// constructed; MAX_BATTLEMAGIC does the same for its two BattleMagic arrays.
	/// </summary>
	public const int MAX_BATTLECARD = 10;
	public const int MAX_BATTLEMAGIC = 4;
	public const int MAX_CARDSKILL = 4;
    public const int MAX_MAPCOUNT = 2000; //最大地图个数
    public const int MAX_CARD = 400; //战士的最大卡牌数
    public const int MAX_MAGIC = 400; //战士最大的符咒数
    public const int PVP_MAXSHOW = 5; //竞技场排名显示人数
	
	/// <summary>
	/// Category byte, a Protocol.Cmd value. It stays 0 (NULL_USERCMD) until a subclass constructor
	/// sets it.
	/// </summary>
	public byte    messageId;
	/// <summary>
	/// Subcommand byte. It is read against the Param enum that belongs to the category in
	/// messageId.
	/// </summary>
	public byte    subId;
	  
	public ProtocolMessage() {
		messageId = 0;
		subId = 0;
	}
	
	public byte GetId() {
		return messageId;
	}
	
	public byte GetSubId() {
		return subId;
	}

	/// <summary>
	/// Transfers the header, messageId before subId. The overrides below replace this method with
	/// their own body fields.
	/// </summary>
	public virtual void Serialize(Archive ar) {
		ar.Transfer(ref messageId);
		ar.Transfer(ref subId);
	}	
};

/// <summary>
/// Category base for battle messages. It sets messageId to 3 (BATTLE_USERCMD) and subId to
/// NULL_PARA, and each subclass constructor then overwrites subId with its own BattleParam value.
/// </summary>
public class stBattleUserCmd : ProtocolMessage {
    public stBattleUserCmd() {
		messageId			=	(byte)Protocol.Cmd.BATTLE_USERCMD;
		subId				=	(byte)Protocol.BattleParam.NULL_PARA;
	}
};

public class stUserEnterBattleCmd : stBattleUserCmd {
	public stUserEnterBattleCmd() {
		subId			=	(byte)Protocol.BattleParam.USER_ENTER_BATTLE_PARA;		
	}

	/// <summary>
	/// No body fields: the header pair 3 and 1 alone marks this request.
	/// </summary>
	public override void Serialize(Archive ar) {
    }
};

//返回卡牌数据
public class stUserReturnCardDataCmd : stBattleUserCmd {
	public uint awayHeroHp;  //主副主角不再血上扣血 
	public uint homeHeroHp;
	public Card[] awayCard = new Card[MAX_BATTLECARD];	//我方卡牌列表
	public Card[] homeCard = new Card[MAX_BATTLECARD];	//对方卡牌列表
	public BattleMagic[] awayMagic = new BattleMagic[MAX_BATTLEMAGIC];	//我方符咒	
	public BattleMagic[] homeMagic = new BattleMagic[MAX_BATTLEMAGIC];	//对方符咒
	public uint enemyHead;	//敌人的头像
	public short enemyLevel; //敌人的等级

	public stUserReturnCardDataCmd() {
		subId			=	(byte)Protocol.BattleParam.USER_RETURN_CARD_DATA_PARA;
	}
	
	/// <summary>
	/// The order of these calls is the body layout: the two hero HP values, then the away and home
	/// Card arrays, then the away and home BattleMagic arrays, then the enemy head and level.
	/// Moving any line would shift every later field against the layout the other side uses.
	/// </summary>
	public override void Serialize(Archive ar) {
		ar.Transfer(ref awayHeroHp);
        ar.Transfer(ref homeHeroHp);
		ar.Transfer<Card>(awayCard);
        ar.Transfer<Card>(homeCard);
		ar.Transfer<BattleMagic>(awayMagic);
        ar.Transfer<BattleMagic>(homeMagic);
		ar.Transfer (ref enemyHead);
		ar.Transfer (ref enemyLevel);
    }
};

//请求战斗
public class stUserRequestBattleCmd : stBattleUserCmd {
	public uint MapID;
	public stUserRequestBattleCmd() {
		subId = (byte)Protocol.BattleParam.USER_REQUEST_BATTLE_PARA;
	}

	public override void Serialize(Archive ar) {
		ar.Transfer(ref MapID);
	}
}

//请求可扫荡地图
public class stUserRequestAutoBattleCmd : stBattleUserCmd {
	public stUserRequestAutoBattleCmd() {
		subId	=	(byte)Protocol.BattleParam.USER_REQUEST_AUTOBATTLE_PARA;
	}

    /// <summary>
    /// No body fields; the header bytes carry the whole request.
    /// </summary>
    public override void Serialize(Archive ar) {
    }
}

//返回扫荡战报
public class stUserReturnAutoBattleCmd : stBattleUserCmd {
	/// <summary>
	/// Running count of units consumed, compared with dwSize. Only this initializer sets it to 0
	/// and Serialize never resets it, so each instance is meant to parse one message.
	/// </summary>
	public uint lenght = 0;
	/// <summary>
	/// Total length announced at the start of the body. The loop stops once lenght reaches or
	/// passes it.
	/// </summary>
	public uint dwSize;
	/// <summary>
	/// BYTE and DWORD are scratch slots reused for every byte and every 32-bit value read. After
	/// Serialize they hold only the last values.
	/// </summary>
	public byte BYTE;
	public uint DWORD;

	/// <summary>
	/// Scratch slot for the separator string read after every value. The loops in types 6, 7 and 22
	/// compare it with "|" or ";" to find where a variable-length run ends.
	/// </summary>
	public string Str;
	/// <summary>
	/// Accumulated text: each value's ToString followed by the separator after it, in read order.
	/// It starts null, and += on a null string simply yields the appended text.
	/// </summary>
	public string data;
	
	public stUserReturnAutoBattleCmd() {
		subId	=	(byte)Protocol.BattleParam.USER_RETURN_AUTOBATTLE_PARA;
	}
	
	/// <summary>
	/// Parses records until lenght reaches dwSize. Each record starts with a type byte and its
	/// separator, and the switch on that byte then reads a fixed pattern of byte or uint values,
	/// each followed by a separator. lenght adds 1 per byte, 4 per uint and 1 per separator. For
	/// example, type 10 reads one more byte and separator after the header, so the record adds 2 +
	/// 2 = 4.
	/// </summary>
	public override void Serialize(Archive ar) {
		ar.Transfer(ref dwSize);

		while (lenght < dwSize){
			ar.Transfer(ref BYTE);			//最外面的大类型
			data += BYTE.ToString ();
			lenght += 1;
			ar.Transfer(ref Str);
			data += Str.ToString ();
			lenght += 1;
			// The switch value is taken once from the type just read. The cases read new bytes
			// into BYTE, so inside a case BYTE no longer holds the type.
			switch(BYTE) {
			// Types 1 and 2 each read two more byte/separator pairs: 2 + 4 = 6 units per record.
			case 1:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 2:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			// Types 3 and 19 carry nothing beyond the type byte and its separator: 2 units.
			case 3:
				break;
			case 4:	//起始BUFF
				// Two byte-and-uint groups of 7 units each, then a byte/separator, so the record
				// totals 2 + 7 + 7 + 2 = 18.
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;

				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 5:
				// Type 5: a byte, a uint, a byte, three uints and a final byte, each with its
				// separator: 2 + 2 + 5 + 2 + 15 + 2 = 28 units.
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;

				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			// Type 6: a fixed byte and two uints (14 units including the header), then
			// byte/separator pairs of 2 units until a separator equals "|". The test sees the
			// separator read just before it, so if the last fixed separator is already "|", no
			// pair is read.
			case 6:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;

				while(Str != "|") {
					ar.Transfer(ref BYTE);
					data += BYTE.ToString ();
					lenght += 1;
					ar.Transfer(ref Str);
					data += Str.ToString ();
					lenght += 1;
				}
				break;
			// Type 7: a fixed byte and one uint (9 units including the header), then byte-and-uint
			// groups of 7 units each until a separator equals "|".
			case 7:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;

				while(Str != "|") {
					ar.Transfer(ref BYTE);
					data += BYTE.ToString ();
					lenght += 1;
					ar.Transfer(ref Str);
					data += Str.ToString ();
					lenght += 1;
					ar.Transfer(ref DWORD);
					data += DWORD.ToString ();
					lenght += 4;
					ar.Transfer(ref Str);
					data += Str.ToString ();
					lenght += 1;
				}
				break;
			// Types 8 and 9 share one layout of two bytes then two uints, each with its separator:
			// 2 + 2 + 2 + 5 + 5 = 16 units.
			case 8:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 9:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 10:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			// Type 11 holds three uints only: 2 + 15 = 17 units.
			case 11:
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			// Types 12, 13 and 15 repeat a byte-then-uint group twice: 2 + 7 + 7 = 16 units.
			case 12:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 13:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			// Types 14, 16 and 17 hold three uints and then a byte: 2 + 15 + 2 = 19 units. Type 18
			// has the same uints without the final byte, 17 units.
			case 14:
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;

				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 15:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 16:
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;

				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 17:
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;

				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 18:
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;

				break;
			case 19:
                break;
			// Types 20 and 21 read one byte and one uint: 2 + 7 = 9 units.
			case 20:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			case 21:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				break;
			// Type 22: two bytes and six uints (36 units including the header), then two runs of
			// uint pairs at 10 units each. The first run lasts until a separator equals ";" and
			// the second until one equals "|". Each run tests the separator read just before it,
			// so a ";" right after the sixth uint skips the first run. The second run always reads
			// at least one pair, because the run before it ends on ";".
			case 22:
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref BYTE);
				data += BYTE.ToString ();
				lenght += 1;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				ar.Transfer(ref DWORD);
				data += DWORD.ToString ();
				lenght += 4;
				ar.Transfer(ref Str);
				data += Str.ToString ();
				lenght += 1;
				while(Str != ";") {
					ar.Transfer(ref DWORD);
					data += DWORD.ToString ();
					lenght += 4;
					ar.Transfer(ref Str);
					data += Str.ToString ();
					lenght += 1;
					ar.Transfer(ref DWORD);
					data += DWORD.ToString ();
					lenght += 4;
					ar.Transfer(ref Str);
					data += Str.ToString ();
					lenght += 1;
				}				
				while(Str != "|") {
					ar.Transfer(ref DWORD);
					data += DWORD.ToString ();
					lenght += 4;
					ar.Transfer(ref Str);
					data += Str.ToString ();
					lenght += 1;
					ar.Transfer(ref DWORD);
					data += DWORD.ToString ();
					lenght += 4;
					ar.Transfer(ref Str);
					data += Str.ToString ();
					lenght += 1;
				}
				break;
			// An unknown type reads nothing more, so the next pass of the loop reads the following
			// unit as a new type byte.
			default:
				break;
			}
		}
	}
}

//请求竞技场战斗
public class stUserRequestPvPBattleCmd : stBattleUserCmd {
	public uint rank;	//排名
	public stUserRequestPvPBattleCmd() {
		subId	=	(byte)Protocol.BattleParam.USER_REQUEST_PVP_BATTLE_PARA;
	}
	
	public override void Serialize(Archive ar) {
		ar.Transfer(ref rank);
	}
}

//手动上卡牌
public class stUserManualCardHandToBattleCmd : stBattleUserCmd {
	public byte pos;	//非手牌以0开始
	public stUserManualCardHandToBattleCmd() {
		subId	=	(byte)Protocol.BattleParam.USER_MANUAL_CARD_HANDTOBATTLE_PARA;
	}
	
	public override void Serialize(Archive ar) {
		ar.Transfer(ref pos);
	}
}

//手动下卡牌
public class stUserManualCardBattleToHandCmd : stBattleUserCmd {
	public byte battlePos;//非手牌以0开始
    public byte handPos;
	public stUserManualCardBattleToHandCmd() {
		subId	=	(byte)Protocol.BattleParam.USER_MANUAL_CARD_BATTLETOHAND_PARA;
	}
	
	public override void Serialize(Archive ar) {
		ar.Transfer(ref battlePos);
        ar.Transfer(ref handPos);
	}
}

//手动战斗
public class stUserManualBattleCmd : stBattleUserCmd {
	public stUserManualBattleCmd() {
		subId = (byte)Protocol.BattleParam.USER_MANUAL_BATTLE_PARA;
	}

	/// <summary>
	/// No body fields; the header bytes carry the whole request.
	/// </summary>
	public override void Serialize(Archive ar) {
    }
}

//请求扫荡地城战斗
public class stUserRequestYqdqBattleCmd : stBattleUserCmd {
	public stUserRequestYqdqBattleCmd() {
		subId = (byte)Protocol.BattleParam.USER_REQUEST_YQDQ_BATTLE_PARA;
	}

	/// <summary>
	/// No body fields; the header bytes carry the whole request.
	/// </summary>
	public override void Serialize(Archive ar) {
    }
}

public class stUserCleanMapCmd: stBattleUserCmd {
	public uint mapID;
	public uint cleanCount;
	public byte isStart;

	public stUserCleanMapCmd() {
		subId = (byte)Protocol.BattleParam.USER_CLEAN_MAP_PARA;
	}

	/// <summary>
	/// The body layout is mapID, then cleanCount, then the one-byte isStart.
	/// </summary>
	public override void Serialize(Archive ar) {
		ar.Transfer(ref mapID);
		ar.Transfer(ref cleanCount);
		ar.Transfer(ref isStart);
	}
}

//请求扫荡剩余时间
public class stUserRequestCleanMapEndTimeCmd: stBattleUserCmd {
	public stUserRequestCleanMapEndTimeCmd() {
		subId = (byte)Protocol.BattleParam.USER_REQUEST_CLEAN_MAP_END_TIME_PARA;
	}
	/// <summary>
	/// No body fields; the header bytes carry the whole request.
	/// </summary>
	public override void Serialize(Archive ar) {
	}
}

//返回扫荡剩余时间
public class stUserReturnCleanMapEndTimeCmd: stBattleUserCmd {
	public uint time;

	public stUserReturnCleanMapEndTimeCmd() {
		subId = (byte)Protocol.BattleParam.USER_RETURN_CLEAN_MAP_END_TIME_PARA;
	}

	public override void Serialize(Archive ar) {
		ar.Transfer(ref time);
	}
}

public class stUserResetCleanMapEndTimeCmd: stBattleUserCmd {
	public stUserResetCleanMapEndTimeCmd() {
		subId = (byte)Protocol.BattleParam.USER_RESET_CLEAN_MAP_END_TIME_PARA;
	}

	/// <summary>
	/// No body fields; the header bytes carry the whole request.
	/// </summary>
	public override void Serialize(Archive ar) {
	}
}

//返回扫荡奖励
public class stUserReturnCleanMapRewardCmd: stBattleUserCmd {
	public byte BYTE;
	public uint DWORD;
	public string Str;
	/// <summary>
	/// Starts null. Each Serialize appends to the existing text rather than replacing it.
	/// </summary>
	public string data;

	public stUserReturnCleanMapRewardCmd() {
		subId = (byte)Protocol.BattleParam.USER_RETURN_CLEAN_MAP_REWARD_PARA;
	}

	public override void Serialize(Archive ar) {
		// The value from this first read is overwritten by the next line before anything uses it,
		// so it never reaches data.
		ar.Transfer(ref DWORD);
		ar.Transfer(ref DWORD);
		data += DWORD.ToString ();
		ar.Transfer(ref Str);
		data += Str.ToString ();

		ar.Transfer(ref DWORD);
		data += DWORD.ToString ();
		ar.Transfer(ref Str);
		data += Str.ToString ();

		ar.Transfer(ref DWORD);
		data += DWORD.ToString ();
		ar.Transfer(ref Str);
		data += Str.ToString ();

		ar.Transfer(ref DWORD);
		data += DWORD.ToString ();
		ar.Transfer(ref Str);
		data += Str.ToString ();

		ar.Transfer(ref DWORD);
		data += DWORD.ToString ();
		ar.Transfer(ref Str);
		data += Str.ToString ();

		ar.Transfer(ref DWORD);
		data += DWORD.ToString ();
		// This final separator is read but not appended. data therefore ends with six numbers and
		// five separators; for example, values 5, 0, 0, 0, 0, 2 with separator s give
		// "5s0s0s0s0s2".
		ar.Transfer(ref Str);
	}
}

/// <summary>
/// Category base for card messages. It sets messageId to 9 (CARD_USERCMD) and leaves subId at
/// NULL_PARA until a subclass sets one.
/// </summary>
public class stCardUserCmd : ProtocolMessage {
	public stCardUserCmd() {
		messageId			=	(byte)Protocol.Cmd.CARD_USERCMD;
		subId				=	(byte)Protocol.CardParam.NULL_PARA;
	}
};
