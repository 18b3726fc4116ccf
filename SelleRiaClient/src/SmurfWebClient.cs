using System;

namespace SelleRia.Client
{
    /// <summary>
    /// One connection's transport, reached as WebClient by both handlers: ProxyClient finds the
    /// server and patches over HTTP, PacketEventManager queues the requests over SocketManager's
    /// socket, P2PMode syncs the clock. Update must be called on the game thread each frame: it
    /// sends, runs received messages through ISmurfWebClient.Executor and counts timeouts.
    /// </summary>
    public class SmurfWebClient
    {
        ISmurfWebClient client;
        SocketManager socketManager;
        int maxSendTimeOutCount = 10;
        int sendTimeOutCount = 0;

        public BaseRequestHandler Proxy { get; private set; }
        public BaseNotifyHandler Stub { get; private set; }
        public ProxyClient ProxyClient { get; private set; }
        public PacketEventManager PacketEventManager { get; private set; }
        public P2PMode P2PMode { get; private set; }

        public SmurfWebClient(ISmurfWebClient client, BaseRequestHandler proxy, BaseNotifyHandler stub)
        {
            // A subclass that implements ISmurfWebClient passes null through the protected
            // constructor and reports to itself.
            this.client = client ?? (ISmurfWebClient)this;
            Proxy = proxy;
            Stub = stub;
            proxy.WebClient = this;
            stub.WebClient = this;

            ProxyClient = new ProxyClient(this.client);
            PacketEventManager = new PacketEventManager(this.client, proxy);
            P2PMode = new P2PMode(PacketEventManager, this.client);
            socketManager = new SocketManager(this.client, PacketEventManager, proxy, stub, P2PMode);
        }

        protected SmurfWebClient(BaseRequestHandler proxy, BaseNotifyHandler stub)
            : this(null, proxy, stub)
        {
        }

        /// <summary>
        /// True once the socket is open and certified by the server.
        /// </summary>
        public bool IsConnected
        {
            get { return socketManager.CurState == ClientStates.State.Certified; }
        }

        /// <summary>
        /// Starts at FindServer over HTTP; the socket opens when the server answers Connect.
        /// </summary>
        public void Open(SmurfProxyConnectionInfo info)
        {
            ProxyClient.Start(info);
        }

        public void Open(string url, int openTimeOut, int sendTimeOut, int maxSendTimeOutCount)
        {
            this.maxSendTimeOutCount = maxSendTimeOutCount;
            sendTimeOutCount = 0;
            PacketEventManager.SetSendTimeOut(sendTimeOut);
            socketManager.Open(url, openTimeOut);
        }

        public void Send(string name, object body)
        {
            PacketEventManager.Send(name, body);
        }

        public void AddExecutor<T>(string command, Action<T> executor, T param)
        {
            PacketEventManager.AddExecutor(command, executor, param);
        }

        /// <summary>
        /// Each send timeout resends the request in flight; at maxSendTimeOutCount the connection
        /// is closed and AsyncException gets a TimeoutException.
        /// </summary>
        public void Update()
        {
            if (PacketEventManager.SendCommand.Length == 0)
                sendTimeOutCount = 0;

            if (PacketEventManager.Update())
            {
                if (++sendTimeOutCount < maxSendTimeOutCount)
                {
                    PacketEventManager.ReConnection();
                    return;
                }
                string command = PacketEventManager.SendCommand;
                Close();
                client.AsyncException(new TimeoutException("No reply to " + command));
            }
        }

        public void Close()
        {
            P2PMode.Close();
            PacketEventManager.Close();
            socketManager.Close();
        }
    }
}
