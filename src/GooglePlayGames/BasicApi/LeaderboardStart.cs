namespace GooglePlayGames.BasicApi {
	/**
	 * Determines whether Leaderboard UI should scroll to top or player
	 * (where available) when initially displaying scores.
	 */
	public enum LeaderboardStart {
		/// <summary>
		/// Numbering starts at 1, so the default value 0 names no member.
		/// </summary>
		TopScores = 1,
		PlayerCentered = 2
	};
}
