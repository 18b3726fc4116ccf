// A plain stand-in for the game's server: the WebSocket side. It reads packets, answers the seed-0
// commands (certify, clock sync) itself and hands every other command to a handler by name. All
// state lives in memory under one lock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AlphaCommon;
using Newtonsoft.Json;
using SelleRia.Common;

namespace StubServer;

public class Account
{
    public long UID;
    public ePlatFormType Platform;
    public string LoginID;
    public string Nick;
    public List<CardData> Cards = new List<CardData>();
    public SortedDictionary<int, DeckData> Decks = new SortedDictionary<int, DeckData>();
    public RecordData Record = new RecordData();
}

/// <summary>
/// One received command: who sent it and how to answer under its name.
/// </summary>
public class Request
{
    public Session Session;
    public string Command;

    public void Reply(object notify)
    {
        Session.Send(Command, notify);
    }

    public void Fail(UserErrorType code, string message)
    {
        Reply(new BaseNotify { ErrorCode = (int)code, ErrorMessage = message });
    }
}

public partial class GameServer
{
    readonly object state = new object();
    readonly DataTables tables;
    readonly Dictionary<string, Action<Request, string>> handlers = new Dictionary<string, Action<Request, string>>();
    readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
    readonly List<Account> accounts = new List<Account>();
    int sessionCount;
    long nextUid = 1000001;

    public GameServer(DataTables tables)
    {
        this.tables = tables;
        AddAccountHandlers();
        AddLobbyHandlers();
        AddMatchHandlers();
        AddMatchSkillHandlers();
    }

    /// <summary>
    /// Registers a command whose message body is T.
    /// </summary>
    void On<T>(string command, Action<Request, T> handler) where T : new()
    {
        handlers[command] = (request, content) =>
            handler(request, string.IsNullOrEmpty(content) ? new T() : JsonConvert.DeserializeObject<T>(content, Session.Json) ?? new T());
    }

    /// <summary>
    /// Registers a command that needs a signed-in account.
    /// </summary>
    void OnUser<T>(string command, Action<Request, Account, T> handler) where T : new()
    {
        On<T>(command, (request, body) =>
        {
            if (request.Session.Account == null)
                request.Fail(UserErrorType.Error_LoginEx_UserInit, "not signed in");
            else
                handler(request, request.Session.Account, body);
        });
    }

    public async Task Serve(WebSocket socket)
    {
        var connection = new Connection(socket);
        Task writer = connection.WriteLoop();
        var buffer = new byte[16 * 1024];
        var message = new MemoryStream();
        try
        {
            while (socket.State == WebSocketState.Open)
            {
                var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                if (result.MessageType == WebSocketMessageType.Close)
                    break;
                message.Write(buffer, 0, result.Count);
                if (!result.EndOfMessage)
                    continue;
                string text = Encoding.UTF8.GetString(message.ToArray());
                message.SetLength(0);
                try
                {
                    OnFrame(connection, text);
                }
                catch (Exception ex) { Console.WriteLine("bad packet: " + ex.Message); }
            }
        }
        catch (WebSocketException) { }
        lock (state)
        {
            if (connection.Session != null && connection.Session.Connection == connection)
                connection.Session.Connection = null;
        }
        connection.Complete();
        await writer;
        if (socket.State == WebSocketState.CloseReceived)
            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
    }

    void OnFrame(Connection connection, string text)
    {
        var packet = new Packet();
        MiniJsonConvert.Deserialize_Packet(ref packet, (Dictionary<string, object>)MiniJSON.Json.Deserialize(text));
        lock (state)
        {
            Session session = connection.Session;
            packet.Deserialize(session?.EncryptKey);
            string name = packet.Body.Name ?? "";
            string content = packet.Body.Content;
            Console.WriteLine("{0} recv {1} seed={2} {3}", session?.Id ?? "-", name, packet.Seed,
                content != null && content.Length > 200 ? content.Substring(0, 200) + "..." : content);

            if (packet.Seed == 0)
            {
                OnPrivate(connection, name, content);
                return;
            }
            if (session == null)
            {
                Console.WriteLine("  ignored: socket not certified");
                return;
            }
            if (packet.Seed <= session.LastRecvSeed)
            {
                Console.WriteLine("  ignored: seed already handled");
                return;
            }
            session.LastRecvSeed = packet.Seed;

            var request = new Request { Session = session, Command = name };
            Action<Request, string> handler;
            if (handlers.TryGetValue(name, out handler))
                handler(request, content);
            else
                request.Reply(new BaseNotify { ErrorCode = (int)ErrorType.Reject_HandleUnknownCommand, ErrorMessage = "unknown command " + name });
        }
    }

    /// <summary>
    /// Seed-0 commands (README, "Transport: certification and clock sync").
    /// </summary>
    void OnPrivate(Connection connection, string name, string content)
    {
        Session session = connection.Session;
        switch (name)
        {
            case "PrivateCertifyRequest":
                Certify(connection, JsonConvert.DeserializeObject<PrivateCertifyRequest>(content ?? "{}") ?? new PrivateCertifyRequest());
                break;
            case "PrivateRecvPacketSeed":
                if (session != null)
                    session.Acknowledge(JsonConvert.DeserializeObject<PrivateRecvPacketSeed>(content ?? "{}").recvIndex);
                break;
            case "PrivateSyncSamplingRequest":
                if (session != null)
                {
                    var req = JsonConvert.DeserializeObject<PrivateSyncSamplingRequest>(content ?? "{}");
                    session.SendPrivate("PrivateSyncSamplingNotify", new PrivateSyncSamplingNotify { Index = req.Index, ServerTicks = DateTime.Now.Ticks });
                }
                break;
            default:
                Console.WriteLine("  ignored: unknown private command");
                break;
        }
    }

    /// <summary>
    /// "" starts a session; a known key moves that session onto this socket and resends what
    /// the client has not run; an unknown key is refused, since its seeds are lost.
    /// </summary>
    void Certify(Connection connection, PrivateCertifyRequest req)
    {
        Session session = null;
        if (string.IsNullOrEmpty(req.SessionKey))
        {
            session = new Session(++sessionCount);
            sessions[session.Key] = session;
        }
        else if (!sessions.TryGetValue(req.SessionKey, out session))
        {
            var refused = new PrivateCertifyNotify { ErrorCode = (int)ErrorType.Reject_ReConnection_Failed, ErrorMessage = "unknown session" };
            var temp = new Session(0) { Connection = connection };
            temp.SendPrivate("PrivateCertifyNotify", refused, false);
            return;
        }

        if (session.Connection != null && session.Connection != connection)
            session.Connection.Session = null;
        session.Connection = connection;
        connection.Session = session;
        session.SendPrivate("PrivateCertifyNotify", new PrivateCertifyNotify { SessionKey = session.Key, EncryptKey = session.EncryptKey }, false);
        session.Attach(connection, req.RecvIndex);
        session.SendPrivate("PrivateP2PEnable", new PrivateP2PEnable { InitCount = 3, SamplingCycleBySec = 30 });
        Console.WriteLine("{0} certified (recv {1})", session.Id, req.RecvIndex);
    }
}
