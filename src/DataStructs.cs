/*
 * Plain data classes with public fields and no behavior of their own. They cover server entries,
 * skills, buffs, effects, card levels, heroes, shop products and goods, rewards, skill
 * descriptions, tasks, activities and item records. Nothing here validates or converts values;
 * whoever creates an instance fills its fields directly.
 */
using UnityEngine;

public class ServerInfo
{
	public uint id;
	public string name;
	public string serverip;
	public int serverport;
}

public class SkillData
{
	public uint skillid;
	public string skillname;
	public uint skilltype;
	public uint objectcamp;
	public uint buffid;
	public string skillicon;
	public uint description;
	public uint SpecialSkill;
}

public class BuffData
{
	public uint buffid;
	public uint lastround;
	public uint bufftype;
	public uint value;
	/// <summary>
	/// The only Unity object reference among these classes, and the reason this file imports
	/// UnityEngine; every other field is a number, string or bool.
	/// </summary>
	public GameObject bufferobj;
	public uint FromUID;
}

public class EffectData
{
	public uint skillid;
	public string effectname;
	public uint fps;
	public bool isloop;
}

public class CardLevel
{
	public short level;
	public uint star1;
	public uint star2;
	public uint star3;
	public uint star4;
	public uint star5;
	public uint star6;
}

public class Hero
{
	public short level;
	public uint experience;
	public uint cost;
	public uint hp;
	public uint friendnum;
	public short cardslodnum;
	public short methodnum;
	public short cardgroupnum;
	public uint packnum;
	public uint packmagicnum;
}

public class Rmb
{
	public string productID;
	public string name;
	public uint value;
	public uint price;
	public string iconid;
}

public class Goods
{
	public uint itemID;
	public byte sellGroup;
	public byte payType;
	public uint value;
	public uint level;
	public uint count;
	public string description;
	public uint type;
}

public class RewardData
{
	public uint rewardid;
	public uint Type;
	public uint ItemID;
	public uint Num;
	public string iconame;
}

public class SkillDescription
{
	public uint id;
	public string description;
}
public class Task
{
	public uint TaskId;
	public string Taskname;
	public string Description;
	public string Icon;
}

public class ActData
{
	public uint Id;
	public string Title;
	public string Info;
	public string DownTexData;
}
public class ItemRecord
{
	public uint id;
	public string name;
	public string info;
	public string picture;
	public bool isConsumable;
	public uint num;
}
