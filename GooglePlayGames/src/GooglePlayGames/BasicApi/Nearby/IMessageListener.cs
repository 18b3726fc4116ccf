using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;


namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Generic listener that clients implement to receive messages from remote endpoints.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Raised when a message is received.
        /// </summary>
        /// <param name="remoteEndpointId">The sender's endpoint id.</param>
        /// <param name="data">Message payload.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> is a reliable message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
            bool isReliableMessage);

        /// <summary>
        /// Raised when a remote endpoint is disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
