using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi {
	/**
	 * Delegate for receiving notifications when user receives a real-time
	 * multiplayer invitation.
	 */
	public delegate void InvitationReceivedDelegate(Invitation invitation,
                                                    bool shouldAutoAccept);
}
