/// <summary>
/// Compile-time string identifiers for one leaderboard and the achievements for acorns eaten,
/// wardrobe use, skipping a level and levels beaten; as const fields their values are copied into
/// each use site when compiled.
/// </summary>
public static class Constants {
    /// <summary>
    /// The only leaderboard identifier; every other constant names an achievement.
    /// </summary>
    public const string leaderboard_eaten_of_acorns = "YOUR_LEADERBOARD_ID_EATEN_OF_ACORNS";
    public const string achievement_eat_10_acorns = "YOUR_ACHIEVEMENT_ID_EAT_10_ACORNS";
    public const string achievement_eat_50_acorns = "YOUR_ACHIEVEMENT_ID_EAT_50_ACORNS";
    public const string achievement_eat_100_acorns = "YOUR_ACHIEVEMENT_ID_EAT_100_ACORNS";
    public const string achievement_eat_1000_acorns = "YOUR_ACHIEVEMENT_ID_EAT_1000_ACORNS";
    public const string achievement_eat_2000_acorns = "YOUR_ACHIEVEMENT_ID_EAT_2000_ACORNS";
    public const string achievement_eat_10000_acorns = "YOUR_ACHIEVEMENT_ID_EAT_10000_ACORNS";
    public const string achievement_eat_50000_acorns = "YOUR_ACHIEVEMENT_ID_EAT_50000_ACORNS";
    /// <summary>
    /// Declared out of numeric order, like the 5000 entry; order has no effect since each is
    /// referenced by name.
    /// </summary>
    public const string achievement_eat_500_acorns = "YOUR_ACHIEVEMENT_ID_EAT_500_ACORNS";
    public const string achievement_use_wardrobe = "YOUR_ACHIEVEMENT_ID_USE_WARDROBE";
    public const string achievement_eat_5000_acorns = "YOUR_ACHIEVEMENT_ID_EAT_5000_ACORNS";
    public const string achievement_skip_level = "YOUR_ACHIEVEMENT_ID_SKIP_LEVEL";
    public const string achievement_bit_10_levels = "YOUR_ACHIEVEMENT_ID_BIT_10_LEVELS";
    public const string achievement_bit_30_levels = "YOUR_ACHIEVEMENT_ID_BIT_30_LEVELS";
    public const string achievement_bit_60_levels = "YOUR_ACHIEVEMENT_ID_BIT_60_LEVELS";
}
