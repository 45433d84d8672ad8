/*
 * Load result that adds the loaded player stats to its status.
 */
namespace Com.Google.Android.Gms.Games.Stats {

	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {

		PlayerStats getPlayerStats();
	}
}
