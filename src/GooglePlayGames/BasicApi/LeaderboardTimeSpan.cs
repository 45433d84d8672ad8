namespace GooglePlayGames.BasicApi {
	/**
	 * Determines the time span for which to use when displaying scores in
	 * Leaderboards UI.
	 */
	public enum LeaderboardTimeSpan {
		/// <summary>
		/// Numbering starts at 1, so the default value 0 names no member.
		/// </summary>
		Daily = 1,
		Weekly = 2,
		AllTime = 3
	}
}
