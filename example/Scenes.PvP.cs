using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The PvP scene (the arena): PvPMain with its page (challenges left, credit, honour, rank,
    /// points and time to the settlement, the cool-down, a row per opponent and the top 10 button;
    /// the rows slide in on the top 10),
    /// the top 10 and reward pages with their back buttons, and the rules, hidden until opened.
    /// </summary>
    static void BuildPvP()
    {
        GameObject root = new GameObject("PvP");
        root.SetActive(false);
        PvPMain pvp = root.AddComponent<PvPMain>();
        pvp.PvP = Child(root, "PvP");
        pvp.DargPanel = ScrollView(pvp.PvP, "DargPanel");
        Child<Button_Top10>(pvp.PvP, "Top10");
        pvp.PlayerInfo = Prefab("PlayerInfo", delegate (GameObject row)
        {
            PvPPlayerInfoManager player = row.AddComponent<PvPPlayerInfoManager>();
            player.Button_Fight = Child<Button_Fight>(row, "Button_Fight").gameObject;
            player.Button_Fight.GetComponent<Button_Fight>().Manager = player;
            player.DargContents = row.AddComponent<UIDragPanelContents>();
            row.AddComponent<TweenPosition>().enabled = false;
            Fill(player);
        });

        pvp.PvPTop10 = Child<PvPTop10Manager>(root, "Top10");
        pvp.PvPTop10.PlayerInfo = pvp.PlayerInfo;
        pvp.PvPTop10.DargPanel = ScrollView(pvp.PvPTop10.gameObject, "DargPanel");
        Child<Button_Back>(pvp.PvPTop10.gameObject, "Back");
        pvp.PvPTop10.gameObject.SetActive(false);

        PvPRewardManager rewards = Child<PvPRewardManager>(root, "PvPReward");
        pvp.PvPReward = rewards.gameObject;
        rewards.UIDragPanel = ScrollView(rewards.gameObject, "DargPanel");
        rewards.PvPRewardTop1 = Prefab("RewardTop1", delegate (GameObject row)
        {
            Fill(row.AddComponent<PvPRewardInfoTop1>());
            row.AddComponent<UIDragPanelContents>();
        });
        rewards.PvPRewardOther = Prefab("Reward", delegate (GameObject row)
        {
            Fill(row.AddComponent<PvPRewardInfo>());
            row.AddComponent<UIDragPanelContents>();
        });
        Child<Button_Back>(rewards.gameObject, "Back");
        rewards.gameObject.SetActive(false);

        pvp.TipPanel = Child<TowerTipsClose>(root, "Rule").gameObject;
        pvp.TipPanel.SetActive(false);
        Fill(pvp);
        root.SetActive(true);
    }
}
