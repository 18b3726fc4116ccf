// A plain stand-in for the game's server: a client session (its account, chat channel and packet
// seeds) and the WebSocket connection it is currently on.
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SelleRia.Common;

namespace StubServer;

/// <summary>
/// One socket: text frames go out in the order they were queued.
/// </summary>
public class Connection
{
    public readonly WebSocket Socket;
    public Session Session;
    readonly Channel<string> outbox = Channel.CreateUnbounded<string>();

    public Connection(WebSocket socket)
    {
        Socket = socket;
    }

    public void Enqueue(string frame)
    {
        outbox.Writer.TryWrite(frame);
    }

    public void Complete()
    {
        outbox.Writer.TryComplete();
    }

    public async Task WriteLoop()
    {
        try
        {
            await foreach (string frame in outbox.Reader.ReadAllAsync())
                await Socket.SendAsync(Encoding.UTF8.GetBytes(frame), WebSocketMessageType.Text, true, CancellationToken.None);
        }
        catch (Exception) { } // the socket went away; the session keeps what it sent
    }
}

/// <summary>
/// Lives across reconnects (same SessionKey). Sequenced packets are numbered from 1 and kept
/// until the client reports them run, so a reconnect can resend what the client missed.
/// </summary>
public class Session
{
    public static readonly JsonSerializerSettings Json = new JsonSerializerSettings
    {
        NullValueHandling = NullValueHandling.Ignore,
        DateFormatString = "yyyy-MM-dd HH:mm:ss",
    };

    public readonly string Key = Guid.NewGuid().ToString("N");
    public readonly string EncryptKey = Guid.NewGuid().ToString("N");
    public readonly string Id;
    public Account Account;
    public int Channel = 1;
    public int LastRecvSeed;
    public Connection Connection;

    int sendSeed;
    readonly List<KeyValuePair<int, string>> sent = new List<KeyValuePair<int, string>>();

    public Session(int number)
    {
        Id = "s" + number;
    }

    /// <summary>
    /// A sequenced packet: the next seed, options from Global.
    /// </summary>
    public void Send(string name, object body)
    {
        lock (sent)
        {
            int seed = ++sendSeed;
            string frame = Frame(name, body, seed, Global.IsPacketCompress, Global.IsPacketEncrypt);
            sent.Add(new KeyValuePair<int, string>(seed, frame));
            Connection?.Enqueue(frame);
        }
    }

    /// <summary>
    /// A seed-0 packet. The certify answer travels unencrypted, since the client learns the
    /// key from it.
    /// </summary>
    public void SendPrivate(string name, object body, bool mayEncrypt = true)
    {
        lock (sent)
            Connection?.Enqueue(Frame(name, body, 0, Global.IsPacketCompress, mayEncrypt && Global.IsPacketEncrypt));
    }

    /// <summary>
    /// Drops the packets the client has run (PrivateRecvPacketSeed).
    /// </summary>
    public void Acknowledge(int recvIndex)
    {
        lock (sent)
            sent.RemoveAll(p => p.Key <= recvIndex);
    }

    /// <summary>
    /// Puts the session on a new socket and resends the packets after recvIndex.
    /// </summary>
    public void Attach(Connection connection, int recvIndex)
    {
        lock (sent)
        {
            Connection = connection;
            connection.Session = this;
            foreach (var p in sent)
                if (p.Key > recvIndex)
                    connection.Enqueue(p.Value);
        }
    }

    string Frame(string name, object body, int seed, bool compress, bool encrypt)
    {
        var pk = new Packet(name, JsonConvert.SerializeObject(body, Json), seed);
        pk.Serialize(EncryptKey, compress, encrypt);
        var json = new Dictionary<string, object>();
        MiniJsonConvert.Serialize_Packet(pk, ref json);
        return MiniJSON.Json.Serialize(json);
    }
}
