namespace GooglePlayGames.BasicApi {
	/**
	 * Determines whether data may be read from a local cache or must be
	 * read from the server.
	 */
	public enum DataSource {
		/**
		 * This operation should retrieve data from a server or local cache but
		 * not both
		 */
		ReadCacheOrNetwork,
		/**
		 * This operation should wait for retrieval from a server before returning
		 * any data.
		 */
		ReadNetworkOnly,
	}
}
