/// <summary>
/// String constants naming achievement and leaderboard identifiers, one constant per achievement or
/// leaderboard.
/// </summary>
public static class GPGSIds {
	public const string achievement_complete_set = "ACHIEVEMENT_COMPLETE_SET_ID";
	public const string achievement_silver = "ACHIEVEMENT_SILVER_ID";
	public const string achievement_gold = "ACHIEVEMENT_GOLD_ID";
	public const string achievement_game_over = "ACHIEVEMENT_GAME_OVER_ID";
	public const string achievement_bronze = "ACHIEVEMENT_BRONZE_ID";
	public const string leaderboard_top_scores = "LEADERBOARD_TOP_SCORES_ID";
}
