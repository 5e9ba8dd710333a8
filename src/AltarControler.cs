/*
 * Stores the altar entries the server reports, keeps one selected camp, and shows that camp's
 * attack and HP entries in two item slots. RefreshAltarData looks each id up in
 * ConfigManager.AltarDic and stores the matches by position, then redraws the honour label and the
 * items. ChangeCamp and RefreshItem reuse those stored entries, and RefreshItem also sets which
 * group button is highlighted.
 */
using System;
using UnityEngine;

public class AltarControler : MonoBehaviour
{
    public enum Camp
    {
        none = 0,
        wei = 1,//魏
        shu = 2,//蜀
        wu = 3,//吴
        qun = 4,//群
    }

    public enum AltarType
    {
        atk,
        hp,
    }

    public UILabel honour;

    Camp camp = Camp.wei;

    /// <summary>
    /// Filled by position from the last RefreshAltarData, so slot i holds the entry for data[i].
    /// The array is not cleared between calls, so slots past a shorter data array keep their
    /// earlier entries.
    /// </summary>
    AltarData[] altarData = new AltarData[8];

    #region
    public AltarGroup[] group = new AltarGroup[4];
    public AltarItem[] item = new AltarItem[2];
    #endregion
    
    void Start()
    {

    }

    void Update()
    {

    }

    void OnEnable()
    {

    }

    public void RefreshAltarData(UInt32[] data)
    {
        for (int i = 0; i < data.Length; i++)
        {
            if (ConfigManager.Instance.AltarDic.ContainsKey(data[i]))
            {
                AltarData thisInfo = ConfigManager.Instance.AltarDic[data[i]];
                altarData[i] = thisInfo;
            }
            else
            {
                // An id missing from the config stops the refresh early. The loading circle is
                // still hidden and the entries stored so far stay, but the label and items are not
                // redrawn.
                main.Instance.LoadingCircle(false);
                return;
            }
        }
        main.Instance.LoadingCircle(false);
        RefreshHeroHonour();
        RefreshItem();
    }
    public void ChangeCamp(Camp camp)
    {
        // Passing none keeps the current camp but still redraws the items.
        if (camp != Camp.none)
        {
            this.camp = camp;
        }
        RefreshItem();
    }
    void RefreshItem()
    {
        for (int i = 0; i < group.Length; i++)
        {
            if (camp != group[i].MyCamp)
            {
                group[i].SetSelected(false);
            }
        }
                                
        // Each camp maps to a fixed group index: wei 0, shu 1, wu 2, qun 3. In every branch
        // item[0] takes the attack entry and item[1] the HP entry.
        if (camp == Camp.wei)
        {
            item[0].SetItem(GetAltar(Camp.wei, AltarType.atk), AltarType.atk, camp);
            item[1].SetItem(GetAltar(Camp.wei, AltarType.hp), AltarType.hp, camp);
         
            group[0].SetSelected(true);
        }
        else if (camp == Camp.shu)
        {
            item[0].SetItem(GetAltar(Camp.shu, AltarType.atk), AltarType.atk, camp);
            item[1].SetItem(GetAltar(Camp.shu, AltarType.hp), AltarType.hp, camp);
            
            group[1].SetSelected(true);
        }
        else if (camp == Camp.wu)
        {
            item[0].SetItem(GetAltar(Camp.wu, AltarType.atk), AltarType.atk, camp);
            item[1].SetItem(GetAltar(Camp.wu, AltarType.hp), AltarType.hp, camp);
            group[2].SetSelected(true);
        }
        else if (camp == Camp.qun)
        {
            item[0].SetItem(GetAltar(Camp.qun, AltarType.atk), AltarType.atk, camp);
            item[1].SetItem(GetAltar(Camp.qun, AltarType.hp), AltarType.hp, camp);
            group[3].SetSelected(true);
        }

    }

    AltarData GetAltar(Camp camp, AltarType type)
    {
        for (int i = 0; i < altarData.Length; i++)
        {
            if (altarData[i].camp != (byte)camp)
            {
                continue;
            }
            // The parity of id / 10000 picks the kind. For id 123456, 123456 / 10000 = 12 and 12 %
            // 2 = 0, so it is HP; 134567 gives 13, which is odd, so it is attack. The first entry
            // of the camp that matches is returned.
            uint thisType = (altarData[i].id / 10000) % 2;
            if (type == AltarType.atk)
            {
                if (thisType == 1)
                {
                    return altarData[i];
                }
            }
            else if (type == AltarType.hp)
            {
                if (thisType == 0)
                {
                    return altarData[i];
                }
            }
        }

        return null;
    }


	public void RefreshHeroHonour()
	{
		honour.text = main.Instance.playInfo.honor.ToString ();
	}
}
