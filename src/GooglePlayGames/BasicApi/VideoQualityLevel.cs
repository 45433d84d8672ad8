namespace GooglePlayGames.BasicApi {
	/**
	 * Determines the video quality level when capturing.
	 * To learn more about Video Quality Level, look at {@link VideoCapturingController#SetDefaultVideoQualityLevel(VideoQualityLevel)}
	 */
	public enum VideoQualityLevel {
		/// <summary>
		/// SD is 0, so a default-initialized value means SD.
		/// </summary>
		Unknown = -1,
		SD = 0,
		HD = 1,
		XHD = 2,
		FullHD = 3
	}
}
