/// <summary>
/// Reward table types (RewardData.Type) of random drops; the sweep leaves Rune rewards out of its
/// results. The client names no code for Rune: ItemsController.RewardType runs to 44, so Rune
/// takes 45, which no known reward uses.
/// </summary>
public enum RandRewardType
{
    Rune = 45,
}
