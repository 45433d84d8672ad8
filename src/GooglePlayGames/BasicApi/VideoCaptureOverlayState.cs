namespace GooglePlayGames.BasicApi {
	/**
	 * Determines the state of the Capture Overlay UI.
	 * The Capture Overlay is part of video capture feature set introduced in Play Game Services v3.6.
	 * To learn more about Capture Overlay, look at {@link VideoCapturingController#CaptureOverlayStateChangedDelegate}
	 */
	public enum VideoCaptureOverlayState {
		/// <summary>
		/// No member is 0, so a default-initialized value matches none of these, not even Unknown.
		/// </summary>
		Unknown = -1,
		/**
		 * Capture Overlay has shown.
		 */
		Shown = 1,
		/**
		 * Video capturing has started.
		 */
		Started = 2,
		/**
		 * Video capturing has stopped. User can keep Capture Overlay UI visible.
		 */
		Stopped = 3,
		/**
		 * Capture Overlay has dismissed.
		 */
		Dismissed = 4
	}
}
