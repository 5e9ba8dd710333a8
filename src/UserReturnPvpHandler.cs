/*
 * Builds the data for the PvP opponent view and the top-ten board. The match handler merges a
 * synthetic entry for the local player into the enemy list at a rank-based position, then passes
 * the list and the timing values to PvPMain.
 */
using System.Collections.Generic;

public class UserReturnPvPmatchEnemyHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnPvPmatchEnemyCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnPvPmatchEnemyCmd message = (stUserReturnPvPmatchEnemyCmd)param;
		// Local player entry: rank, wins and battle count come from the message; head and name
		// come from the stored player info.
		PvPData playData = new PvPData();
		playData.rank = message.pvpRank;
		playData.head = main.Instance.playInfo.head;
		playData.name = main.Instance.playInfo.name;
		playData.winCount = message.winCount;
		playData.battleCount = message.pvpBattleCount;
		
		List<PvPData> pvpDataList = new List<PvPData> ();
		bool isAutoChallenge = false;
        foreach(var enemyData in message.pvpData)
        {
			// If the server already lists the player by name, the flag is set and the synthetic
			// entry is never added, so the player is not shown twice.
			if(enemyData.name == main.Instance.playInfo.name)
			{
				isAutoChallenge = true;			
			}
			// Entries with rank 0 are left out of the list entirely.
			if(enemyData.rank != 0)
			{
				// Inserts the player just before the first enemy with a larger rank number. For
				// example, player rank 5 with enemies ranked 3, 4, 7 and 8 gives 3, 4, player, 7,
				// 8.
				if(playData.rank < enemyData.rank && !isAutoChallenge)
				{
					pvpDataList.Add(playData);
					isAutoChallenge = true;
				}
				pvpDataList.Add (enemyData);
			}
        }
		
		// If no enemy had a larger rank and the name never matched, the player is appended at the
		// end.
		if(!isAutoChallenge)
		{
			pvpDataList.Add(playData);
		}
        PvPMain.Instance.AnalysisPvPData(pvpDataList, message.pvpDayCount, message.pvpCoolTime, message.pvpEndTime, message.pvpRank);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}

/// <summary>
/// 查询pvp 前10名排行榜
/// </summary>
public class UserReturnPvpTop10InfoHandler : NetworkHandlerBase
{
    private static ProtocolMessageBase ProtocolMessage = new stUserReturnPvpTop10InfoCmd();

    public void Execute(ProtocolMessageBase param)
    {
        stUserReturnPvpTop10InfoCmd message = (stUserReturnPvpTop10InfoCmd)param;

        PvPMain.Instance.RefrshTop10(message.pvpTop10Data);
    }

    public ProtocolMessageBase GetProtocolMessage()
    {
        return ProtocolMessage;
    }
}
