/*
 * Base contract for API results: each exposes a status.
 */
namespace Com.Google.Android.Gms.Common.Api {
	public interface Result {

		Status getStatus();
	}
}
