namespace GooglePlayGames.BasicApi {
	/**
	 * Determines collection to use when displaying scoes in Leaderboards UI
	 */
	public enum LeaderboardCollection {
		/// <summary>
		/// Numbering starts at 1, so the default value 0 names no member.
		/// </summary>
		Public = 1,
		Social = 2
	};
}
