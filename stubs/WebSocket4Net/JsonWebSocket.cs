// Stands in for the variant WebSocket4Net.JsonWebSocket the client was built against (the NuGet package's JsonWebSocket lacks these members); written from its callers in SelleRiaClient and GooglePlayGames.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using SuperSocket.ClientEngine;

namespace WebSocket4Net
{
    /// <summary>
    /// A package WebSocket whose text frames carry named commands: a subclass reads the frames
    /// (OnSubscribeEvents) and runs the handler registered with On for a name through Excute.
    /// </summary>
    public class JsonWebSocket
    {
        protected WebSocket m_WebSocket;

        readonly Dictionary<string, Action<string>> executors = new Dictionary<string, Action<string>>();

        public JsonWebSocket(string uri)
        {
            m_WebSocket = new WebSocket(uri);
            OnSubscribeEvents();
        }

        public event EventHandler Opened { add { m_WebSocket.Opened += value; } remove { m_WebSocket.Opened -= value; } }
        public event EventHandler Closed { add { m_WebSocket.Closed += value; } remove { m_WebSocket.Closed -= value; } }
        public event EventHandler<SuperSocket.ClientEngine.ErrorEventArgs> Error { add { m_WebSocket.Error += value; } remove { m_WebSocket.Error -= value; } }

        protected virtual void OnSubscribeEvents()
        {
        }

        public void Open()
        {
            m_WebSocket.Proxy = new DirectConnector();
            m_WebSocket.Open();
        }

        /// <summary>
        /// The package's own connect (SuperSocket.ClientEngine 0.9) waits for a completion event that
        /// never comes when the connect finishes at once, as it can on loopback, so the handshake is
        /// never sent. This connects the socket itself and hands it on as a proxy would.
        /// </summary>
        class DirectConnector : IProxyConnector
        {
            public event EventHandler<ProxyEventArgs> Completed;

            public void Connect(EndPoint remoteEndPoint)
            {
                var socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                socket.ConnectAsync(remoteEndPoint).ContinueWith(t =>
                    Completed(this, t.IsFaulted ? new ProxyEventArgs(t.Exception.InnerException) : new ProxyEventArgs(socket)));
            }
        }

        public void Close()
        {
            if (m_WebSocket.State == WebSocketState.Open || m_WebSocket.State == WebSocketState.Connecting)
                m_WebSocket.Close();
        }

        /// <summary>
        /// Registers the handler for a command name, replacing an earlier one; its content is
        /// turned into T by DeserializeObject.
        /// </summary>
        public void On<T>(string name, Action<T> executor)
        {
            lock (executors)
                executors[name] = content => executor((T)DeserializeObject(content, typeof(T)));
        }

        /// <summary>
        /// Runs the handler registered for name; a name without one is ignored.
        /// </summary>
        protected void Excute(string name, string content)
        {
            Action<string> executor;
            lock (executors)
                executors.TryGetValue(name ?? "", out executor);
            if (executor != null)
                executor(content);
        }

        /// <summary>
        /// The base knows no message type: subclasses supply the decoding.
        /// </summary>
        protected virtual object DeserializeObject(string json, Type type)
        {
            return null;
        }
    }
}
