namespace GooglePlayGames.BasicApi.Nearby {
  /// <summary>
  /// Interface that is called when an endpoint has been discovered during advertising.
  /// 
  /// For more more information about accepting invitations in your game, see the Multiplayer section of the
  /// developer guide available at <a href="https://developers.google.com/games/services/android/multiplayer#accepting_invitations">
  /// developer guide</a>.
  /// </summary>
	public interface IDiscoveryListener {
    /// <summary>
    /// Called when the endpoint has been discovered.
    /// </summary>
    /// <param name="discoveredEndpoint">The endpoint that was discovered.</param>
		void OnEndpointFound (EndpointDetails discoveredEndpoint);

    /// <summary>
    /// Called when the endpoint is no longer available.
    /// </summary>
    /// <param name="lostEndpointId">The endpoint ID that has been lost.</param>
		void OnEndpointLost (string lostEndpointId);
	}
}
