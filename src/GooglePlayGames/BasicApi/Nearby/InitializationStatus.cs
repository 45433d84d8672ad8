namespace GooglePlayGames.BasicApi.Nearby {
  /// <summary>
  /// Initialization status for the Nearby Connection API used in the InitializeCallback.
  /// </summary>
  public enum InitializationStatus {
    /// <summary>
    /// The connection to the underlying services was successfully established.
    /// </summary>
    Success = 0,

    /// <summary>
    /// The underlying services must be updated before Nearby Connection services are available.
    /// The user will be asked to update the services on their device.
    ///
    /// Note that only those API calls whose names begin with "RequestTo" will be affected by this
    /// condition.  All other operations not requiring updated services will continue to work
    /// normally.
    /// </summary>
    VersionUpdateRequired = 1,

    /// <summary>
    /// There was an internal error connecting to the underlying services.
    /// </summary>
    InternalError = 2
  }
}
