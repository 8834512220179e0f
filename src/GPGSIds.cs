/// <summary>
/// Play Games resource IDs; LeaderboardPlugin reports to leaderboard_best_score.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// LeaderboardPlugin copies leaderboard_best_score into its static leaderboardID once, so score
    /// reports and the leaderboard UI both use this same value.
    /// </summary>
    public const string achievement_5 = "ACHIEVEMENT_5_ID_PLACEHOLDER";
    public const string leaderboard_best_score = "LEADERBOARD_ID_PLACEHOLDER";
    public const string achievement_1 = "ACHIEVEMENT_1_ID_PLACEHOLDER";
    public const string achievement_2 = "ACHIEVEMENT_2_ID_PLACEHOLDER";
    public const string achievement_3 = "ACHIEVEMENT_3_ID_PLACEHOLDER";
    public const string achievement_4 = "ACHIEVEMENT_4_ID_PLACEHOLDER";
}
