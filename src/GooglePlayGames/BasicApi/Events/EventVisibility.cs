using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi.Events {
	/// <summary>
	/// Starts at 1, so the default value 0 is neither Hidden nor Revealed.
	/// </summary>
	public enum EventVisibility {
		/**
		 * Indicates that the Event should not yet be visible to the user, even if they
		 * have made some progress on it
		 */
		Hidden = 1,
		/**
		 * Indicates that this item should be revealed to the user
		 */
		Revealed = 2,
	}
}
