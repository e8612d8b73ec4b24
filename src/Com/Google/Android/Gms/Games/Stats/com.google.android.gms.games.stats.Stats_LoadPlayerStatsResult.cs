/*
 * Declares a result type that adds the loaded player statistics to a status.
 */
namespace Com.Google.Android.Gms.Games.Stats{

	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {

		PlayerStats getPlayerStats ();

	}
}
