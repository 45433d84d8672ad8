/*
 * Contract a platform client implements: it builds a platform configuration from client settings,
 * creates a token client, sets popup gravity on a native API client handle, and loads player stats
 * asynchronously.
 */
using System;

using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
	/**
	 * Interface of the implementation to be provided by the client.
	 */
	internal interface IClientImpl
	{
		PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

		TokenClient CreateTokenClient(bool reset);

		void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

		/// <summary>
		/// The result comes back through the callback as a status code with the stats, not as a
		/// return value.
		/// </summary>
		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
	}
}
