using System;

namespace GooglePlayGames
{
	/**
	 * Delegate used to report progress on an achievement.
	 */
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
