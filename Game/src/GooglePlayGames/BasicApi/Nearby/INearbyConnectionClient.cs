using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Nearby;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Provides notifications about endpoint discovery.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when remote endpoint is found.
        /// </summary>
        /// <param name="discoveredEndpoint">The discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when an endpoint disappears or is no longer visible.
        /// </summary>
        /// <param name="lostEndpointId">Id Id of the endpoint lost.</param>
        void OnEndpointLost(string lostEndpointId);
    }

    /// <summary>
    /// Provide notification when a new message is received.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when a reliable or unreliable message is received.
        /// </summary>
        /// <param name="remoteEndpointId">Id of the endpoint the message is received from.</param>
        /// <param name="data">The message.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> is reliable message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint is disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Id of the remote endpoint.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }

    /// <summary>
    /// Results of initializing the NearbyConnections API.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Initialization successful.
        /// </summary>
        Success = 0,
        /// <summary>
        /// A Google Play Services update is required.
        /// </summary>
        VersionUpdateRequired = 1,
        /// <summary>
        /// An internal error occurred during initialization.
        /// </summary>
        InternalError = 2
    }
}
