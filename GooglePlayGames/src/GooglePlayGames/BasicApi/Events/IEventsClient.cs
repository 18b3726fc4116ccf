using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events {
    /// <summary>
    /// Interface for the Events client.
    /// </summary>
    public interface IEventsClient {
        /// <summary>
        /// Fetches all events.
        /// </summary>
        /// <param name="source">The source of the request.</param>
        /// <param name="callback">Callback to invoke when the request completes.</param>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetch the event with the given id.
        /// </summary>
        /// <param name="source">Where to fetch the event from.</param>
        /// <param name="eventId">The given event id.</param>
        /// <param name="callback">The callback to invoke when the fetch has completed.</param>
        void FetchEvent(DataSource source, string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event with the given number of steps.
        /// </summary>
        /// <param name="eventId">The id of the event to increment.</param>
        /// <param name="stepsToIncrement">The amount to increment this event.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
