using GooglePlayGames.BasicApi.Nearby;

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// A discovery listener for discovering remote endpoints.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when a remote endpoint is found.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a remote endpoint is lost.
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
