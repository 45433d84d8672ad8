namespace GooglePlayGames.BasicApi {
	/**
	 * Determines capture method for captured video content streaming.
	 * {@link VideoCapturingController}.
	 */
	public enum VideoCaptureMode {
		/// <summary>
		/// Unknown is -1 so that File is 0. A default-initialized value therefore means File, not
		/// Unknown.
		/// </summary>
		Unknown = -1,
		/**
		 * Captured video content will be saved in a file. This will let sharing the video
		 * content via {@link InterceptingSharingController} or {@link SharingController}.
		 */
		File = 0,
		/**
		 * Captured video content will be streamed to a delegate, which was added using method
		 * {@link VideoCapturingController#AddForStreaming}. Capturing video in this mode will prohibit
		 * sharing content via {@link InterceptingSharingController} or {@link SharingController}
		 */
		Stream = 1
	}
}
