namespace GooglePlayGames.BasicApi.Nearby {
  /// <summary>
  /// Interface that is called when a message is received from a discovered endpoint.
  /// </summary>
	public interface IMessageListener {
    /// <summary>
    /// Called when a message is received from a discovered endpoint.
    /// </summary>
    /// <param name="remoteEndpointId">The ID of the remote endpoint that sent the message.</param>
    /// <param name="data">The data sent in the message.</param>
    /// <param name="isReliableMessage">Whether or this should be sent as a reliable message.</param>
    /// <see cref="IMessageListener.OnRemoteEndpointDisconnected"/>
		void OnMessageReceived (string remoteEndpointId, byte[] data, bool isReliableMessage);

    /// <summary>
    /// Called when the remote endpoint disconnects.
    /// </summary>
    /// <param name="remoteEndpointId">The remote endpoint identifier.</param>
    /// <see cref="IMessageListener.OnMessageReceived"/>
		void OnRemoteEndpointDisconnected (string remoteEndpointId);
	}
}
