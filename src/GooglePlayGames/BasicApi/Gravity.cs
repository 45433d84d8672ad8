namespace GooglePlayGames.BasicApi {
  /// <summary>
  /// Determines the gravity of a GameServices object.
  /// </summary>
	public enum Gravity {
    /// <summary>
    /// These values equal the Android Gravity constants.
    /// </summary>
    TOP = 48,
    BOTTOM = 80,
    LEFT = 3,
    RIGHT = 5,
    CENTER_HORIZONTAL = 1
  }
}
