using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.Multiplayer {
	/**
	 * Delegate used for returning <code>TurnBasedMatch</code> to clients.
	 */
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
