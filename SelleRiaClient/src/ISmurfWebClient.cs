using System;

using SelleRia.Common;

namespace SelleRia.Client
{
    /// <summary>
    /// The game's side of a connection: SmurfWebClient and its parts report to it. The Async
    /// members may be called from socket, HTTP or timer threads; Executor is called from
    /// SmurfWebClient.Update on the game thread.
    /// </summary>
    public interface ISmurfWebClient
    {
        /// <summary>
        /// The notify handler that ActionHandler registers the game's events on.
        /// </summary>
        BaseNotifyHandler Stub { get; }

        void AsyncSendProtocolBegin(string command);
        void AsyncSendProtocolEnd(SendProtocolEndData data);
        void AsyncException(Exception ex);
        /// <summary>
        /// Runs a received message's handler (executor.Execute()).
        /// </summary>
        void Executor(IExecutor executor);
        void AsyncProxyStateUpdate(SmurfProxyStateInfo info);
        void AsyncProxyError(BaseNotify notify);
        void AsyncProxyAppUpdate(string minClientVersion);
        void AsyncProxyCheckTime(DateTime startTime, DateTime endTime, string content);
        /// <summary>
        /// Opens the socket; ProxyClient calls it when FindServer answers Connect.
        /// </summary>
        void Open(string url, int openTimeOut, int sendTimeOut, int maxSendTimeOutCount);
        void AsyncServerDateTimeSync(bool isFirst, P2PMode.SyncData syncData);
    }
}
