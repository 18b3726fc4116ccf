using System;

using SelleRia.Common;

namespace SelleRia.Client
{
    public static class ClientStates
    {
        /// <summary>
        /// A socket's life: Connecting until open, Opened until the server certifies it, then
        /// Certified (requests may go out); Closed when it dropped, None when never opened or
        /// closed on purpose.
        /// </summary>
        public enum State
        {
            None,
            Connecting,
            Opened,
            Certified,
            Closed,
        }
    }

    /// <summary>
    /// Owns the JsonWebSocket of a connection: makes and opens it with the handlers set, asks
    /// the server to certify it (seed-0 PrivateCertifyRequest), answers the seed-0 notifies, and
    /// opens a new socket when one drops, resending the request in flight once certified again.
    /// </summary>
    internal class SocketManager
    {
        const int ReconnectDelay = 1000;

        ISmurfWebClient client;
        PacketEventManager eventManager;
        BaseRequestHandler proxy;
        BaseNotifyHandler stub;
        P2PMode p2pMode;

        volatile JsonWebSocket socket = null;
        volatile ClientStates.State curState = ClientStates.State.None;
        string url;
        int openTimeOut;
        DateTime openTime;
        string sessionKey = "";
        bool wasCertified = false;

        internal SocketManager(ISmurfWebClient client, PacketEventManager eventManager, BaseRequestHandler proxy, BaseNotifyHandler stub, P2PMode p2pMode)
        {
            this.client = client;
            this.eventManager = eventManager;
            this.proxy = proxy;
            this.stub = stub;
            this.p2pMode = p2pMode;
            eventManager.Init(this);
        }

        internal ClientStates.State CurState
        {
            get { return curState; }
        }

        internal void Open(string url, int openTimeOut)
        {
            Close();
            this.url = url;
            this.openTimeOut = openTimeOut;
            sessionKey = "";
            wasCertified = false;
            _Connect();
        }

        internal void Close()
        {
            var ws = socket;
            socket = null;
            curState = ClientStates.State.None;
            if (ws != null)
                ws.SocketRelease();
        }

        internal void Send(Packet pk, bool isCompress, bool isEncrypt)
        {
            var ws = socket;
            if (ws != null)
                ws.Send(pk, isCompress, isEncrypt);
        }

        /// <summary>
        /// Called each update: retries a dropped socket after a second, gives up an open that
        /// takes longer than openTimeOut, and tells whether the socket is open.
        /// </summary>
        internal bool SocketUpdateCheck()
        {
            var ws = socket;
            if (ws == null)
                return false;

            double elapsed = (DateTime.Now - openTime).TotalMilliseconds;
            if (curState == ClientStates.State.Closed && elapsed > ReconnectDelay)
            {
                ws.SocketRelease();
                _Connect();
            }
            else if (curState == ClientStates.State.Connecting && elapsed > openTimeOut)
            {
                curState = ClientStates.State.Closed;
                ws.SocketRelease();
            }

            return curState == ClientStates.State.Opened || curState == ClientStates.State.Certified;
        }

        void _Connect()
        {
            var ws = new JsonWebSocket(url, eventManager);
            ws.Proxy = proxy;
            ws.Stub = stub;
            stub.OnSessionSetting(ws);
            ws.On<PrivateCertifyNotify>("PrivateCertifyNotify", notify => { if (ws == socket) _OnCertify(ws, notify); });
            ws.On<PrivateP2PEnable>("PrivateP2PEnable", notify => p2pMode.Enable(notify.InitCount, notify.SamplingCycleBySec));
            ws.On<PrivateSyncSamplingNotify>("PrivateSyncSamplingNotify", notify => p2pMode.SamplingNotify(notify.Index, new DateTime(notify.ServerTicks)));
            ws.Opened += (s, e) => { if (ws == socket) _OnOpened(ws); };
            ws.Closed += (s, e) => { if (ws == socket) curState = ClientStates.State.Closed; };
            ws.Error += (s, e) => { if (ws == socket) client.AsyncException(e.Exception); };

            openTime = DateTime.Now;
            curState = ClientStates.State.Connecting;
            socket = ws;
            ws.Open();
        }

        void _OnOpened(JsonWebSocket ws)
        {
            curState = ClientStates.State.Opened;

            var req = new PrivateCertifyRequest();
            req.SessionKey = sessionKey;
            req.RecvIndex = eventManager.RecvPacketCount;
            // Sent unencrypted: the key comes with the answer.
            ws.Send(new Packet("PrivateCertifyRequest", proxy.SerializeObject(req), 0), Global.IsPacketCompress, false);
        }

        void _OnCertify(JsonWebSocket ws, PrivateCertifyNotify notify)
        {
            if (notify.ErrorCode != ErrorCodeType.None)
            {
                client.AsyncProxyError(notify);
                return;
            }

            ws.EncryptKey = notify.EncryptKey;
            sessionKey = notify.SessionKey ?? "";
            curState = ClientStates.State.Certified;
            if (wasCertified)
                eventManager.ReConnection();
            wasCertified = true;
        }
    }
}
