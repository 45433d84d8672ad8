using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events {
	/**
	 * Interface of the Event service for controlling events and event progress.
	 * Events are represent counters or statistics which are tracked on the
	 * Google Play Games service, but which do not directly affect the player's
	 * progress in a game.
	 *
	 * <p>Events set up for your game in the Google Play Games Developer console.
	 * Progress on events requires the game to be authenticated. Events fetched
	 * using an EventsClient configured to only show visible events will only
	 * show events which were configured as visible in the Developer Console.
	 *
	 * <p>Unlike AchievementsClient, events may be counters that increase beyond
	 * 1.  See the IEvent object for more details.
	 */
	public interface IEventsClient {
		/// <summary>
		/// source chooses between reading from the cache or the network, as DataSource describes.
		/// </summary>
		void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);
		/// <summary>
		/// Fetches a single event by id, with the same choice of source.
		/// </summary>
		void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);
		/// <summary>
		/// Steps are unsigned, so an event can only be increased, never decreased.
		/// </summary>
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
