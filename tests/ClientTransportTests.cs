/*
 * Tests the client's transport layer with no game running: packet seed numbering and receive
 * ordering, one request at a time over a live loopback WebSocket, handshakes on repeated opens,
 * the proxy's find-server and data-patch exchange over HTTP, file downloads and P2P time sync.
 * Local fakes stand in for the far ends: WsServer plays the server's WebSocket, ServeProxy answers
 * the proxy's HTTP requests, and FakeClient records the callbacks the client code makes and runs
 * executors at once. The live-socket tests advance the client only through Pump, which calls
 * SmurfWebClient.Update on the test thread until a condition holds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SelleRia.Client;
using SelleRia.Client.BaseDatas;
using SelleRia.Common;
using Xunit;

namespace Tests
{
    public class ClientTransportTests
    {
        [Fact]
        public void PacketManagerNumbersSendsFrom1AndCountsOnlyTheNextSeed()
        {
            var pm = new PacketManager<PacketQueue>();
            Assert.Equal(1, pm.Enqueue("A", "{}").Seed);
            Assert.Equal(2, pm.Enqueue("B", "{}").Seed);
            // Pop drops the head packet A, so the peek must show B.
            pm.Pop();
            Assert.True(pm.TryPeek(out Packet head));
            Assert.Equal("B", head.Body.Name);

            // Seed 2 is refused while 1 is the next one due; once 1 is taken, a repeated 1 is
            // refused, then 2 is taken, so the count is 2.
            Assert.Equal(-1, pm.RecvCheckSeedIndex(2));
            Assert.Equal(1, pm.RecvCheckSeedIndex(1));
            Assert.Equal(-1, pm.RecvCheckSeedIndex(1));
            Assert.Equal(2, pm.RecvCheckSeedIndex(2));
            Assert.Equal(2, pm.RecvPacketCount);
        }

        [Fact]
        public void JsonWebSocketRunsPacketsInSeedOrderHoldingEarlyOnesAndDroppingRepeats()
        {
            // TestStub decodes any content as its raw JSON text, so an On<string> handler receives
            // the content unchanged.
            var ws = new JsonWebSocket("ws://127.0.0.1:1/", new PacketEventManager(new FakeClient(), new TestProxy())) { Stub = new TestStub() };
            var ran = new List<string>();
            ws.On<string>("M", ran.Add);
            var receive = typeof(JsonWebSocket).GetMethod("_WebSocket_MessageReceived", BindingFlags.NonPublic | BindingFlags.Instance);

            // Seeds arrive as 2, 0, 1, 1, 3: seed 2 must wait until 1 has run, and the second seed
            // 1 ("again") must be dropped, which gives s0, s1, s2, s3.
            foreach (var (seed, content) in new[] { (2, "s2"), (0, "s0"), (1, "s1"), (1, "again"), (3, "s3") })
                receive.Invoke(ws, new object[] { null, Activator.CreateInstance(receive.GetParameters()[1].ParameterType, Frame(seed, "M", content)) });

            Assert.Equal(new[] { "s0", "s1", "s2", "s3" }, ran);
        }

        [Fact]
        public void OneRequestIsInFlightUntilTheReplyWithItsNameRuns()
        {
            using var server = new WsServer();
            var client = new FakeClient();
            var web = new SmurfWebClient(client, new TestProxy(), new TestStub("A"));
            web.Open("ws://127.0.0.1:" + server.Port + "/", 5000, 30000, 10);

            // The first packet after Open is the certify request; the seed-0 notify carrying
            // session and key is what lets IsConnected turn true.
            Assert.Equal("PrivateCertifyRequest", server.Next(web).Body.Name);
            server.Send(0, "PrivateCertifyNotify", "{\"A\":\"session\",\"B\":\"key\"}");
            Assert.True(Pump(web, () => web.IsConnected));

            web.Send("A", "{}");
            web.Send("B", "{}");
            var a = server.Next(web);
            Assert.Equal((1, "A"), (a.Seed, a.Body.Name));
            // Pumping for 300 ms with no reply to A must leave B unsent.
            Pump(web, () => false, 300);
            Assert.Empty(server.Got);

            // The reply named A, with seed 1, releases B, and AsyncSendProtocolEnd must report A
            // and nothing else.
            server.Send(1, "A", "{}");
            var b = server.Next(web);
            Assert.Equal((2, "B"), (b.Seed, b.Body.Name));
            Assert.Equal(new[] { "A" }, client.Ends);
            web.Close();
        }

        [Fact]
        public void EverySocketOpenedInARowSendsItsHandshake()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var web = new SmurfWebClient(new FakeClient(), new TestProxy(), new TestStub());
            // A connect that finishes at once on loopback (a few in a hundred) must not stall the open.
            for (int i = 0; i < 300; i++)
            {
                web.Open("ws://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/", 5000, 30000, 10);
                // The using declaration disposes each accepted socket at the end of its own loop
                // pass.
                using var peer = listener.AcceptSocket();
                // Poll waits up to three seconds (the argument is in microseconds) for the socket
                // to become readable; Available above zero means the client wrote its handshake.
                Assert.True(peer.Poll(3000000, SelectMode.SelectRead) && peer.Available > 0, "open " + i + " sent no handshake");
            }
            web.Close();
            listener.Stop();
        }

        [Fact]
        public void ProxyClientPatchesDataThenAsksAgainAndConnects()
        {
            int port = FreePort();
            using var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(() => ServeProxy(listener));

            // A folder with a fresh Guid name keeps the patched data of each run apart.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var data = new TestData(dir);
            var client = new FakeClient();
            var proxy = new ProxyClient(client);
            proxy.Start(new SmurfProxyConnectionInfo { Url = "http://127.0.0.1:" + port, DataManager = data, StoreType = "android", ClientVersion = "1.0.0" });

            Assert.True(client.Opened.Wait(10000));
            Assert.True(SpinWait.SpinUntil(() => proxy.State == ProxyState.Connect, 5000));
            // The URL is built from the IP and Port of ServeProxy's Connect reply.
            Assert.Equal("ws://127.0.0.1:9", client.Url);
            // FindServer appears twice because FakeClient records a state only when it differs
            // from the one before: once for the first ask and once for the ask after the patch.
            Assert.Equal(new[] { ProxyState.FindServer, ProxyState.DataPatchStart, ProxyState.DataPatch, ProxyState.DataPatchEnd, ProxyState.FindServer }, client.States);
            Assert.Equal(new[] { "T1" }, data.Loaded);
            // A new manager on the same folder reads version 3, which shows the patch was written
            // to disk and not only held in memory.
            Assert.Equal(3, new BaseDataManager(dir).GetLastVersion().Version);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void FileDownloadClosesTheFileBeforeReportingItAndWhenAReadFails()
        {
            int port = FreePort();
            using var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    var ctx = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("resource");
                    bool cut = ctx.Request.Url.AbsolutePath == "/cut";
                    // A cut download promises more bytes than it sends, then drops the connection.
                    ctx.Response.ContentLength64 = cut ? 100000 : body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.OutputStream.Flush();
                    if (cut) ctx.Response.Abort(); else ctx.Response.Close();
                }
            });
            // Both downloads write to the same temporary file.
            string file = Path.GetTempFileName();

            var whole = new Download();
            whole.Request("http://127.0.0.1:" + port + "/whole", file, HttpRequestType.FileDownload);
            Assert.True(whole.Done.Wait(10000));
            Assert.Equal("resource", whole.Read);

            var cutShort = new Download();
            cutShort.Request("http://127.0.0.1:" + port + "/cut", file, HttpRequestType.FileDownload);
            Assert.True(cutShort.Done.Wait(10000));
            // The cut download ends in one of the exception callbacks, which set Done without
            // reading, so Read stays null.
            Assert.Null(cutShort.Read);
            // Opening with FileShare.None throws while any other handle holds the file, so this
            // checks that the failed download released it.
            using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            File.Delete(file);
        }

        [Fact]
        public void P2PModeSyncIsTheFirstOffsetPlusTheMeanOfTheOthersRelativeToIt()
        {
            var client = new FakeClient();
            var web = new SmurfWebClient(client, new TestProxy(), new TestStub());
            web.P2PMode.Enable(3, 3600);
            // Samples lie 100, 110 and 130 seconds ahead; relative to the first, the others are 10
            // and 30, mean 20, so the expected result is 100 + 20 = 120 seconds.
            foreach (var (index, offset) in new[] { (1, 100), (2, 110), (3, 130) })
                web.P2PMode.SamplingNotify(index, DateTime.Now.AddSeconds(offset));
            web.Close();

            Assert.True(client.First);
            // The 0.1-second margin absorbs the time that passes between the DateTime.Now calls.
            Assert.InRange(TimeSpan.FromTicks(client.Sync.AvgInterval).TotalSeconds, 119.9, 120.1);
        }

        static void ServeProxy(HttpListener listener)
        {
            while (listener.IsListening)
            {
                var ctx = listener.GetContext();
                // The body is decoded with the client's own decrypt-and-decompress routine, then
                // parsed as JSON.
                string body = Global.DefaultDecryptNDeCompress(new StreamReader(ctx.Request.InputStream).ReadToEnd());
                var req = (Dictionary<string, object>)MiniJSON.Json.Deserialize(body);
                var json = new Dictionary<string, object>();
                // The DataPatch page returns one compressed table holding one Row at version 3.
                if (ctx.Request.Url.AbsolutePath == "/DataPatch.aspx")
                    MiniJsonConvert.Serialize_DataPatchNotify(new DataPatchNotify { Datas = { new DataPatchData { XmlSerializeData = Compressor.Compress("<T><Row/></T>"), Version = 3 } } }, ref json);
                else if (Convert.ToInt32(req["C"]) < 3)
                    MiniJsonConvert.Serialize_FindServerNotify(new FindServerNotify { ResultType = FindServerResultType.DataPatch, DataPatchs = { new DataPatchVersionData { Name = "T1", Version = 3, Size = 10 } } }, ref json);
                else
                    MiniJsonConvert.Serialize_FindServerNotify(new FindServerNotify { ResultType = FindServerResultType.Connect, IP = "127.0.0.1", Port = 9 }, ref json);
                // The reply is encoded the same way the request was decoded.
                byte[] reply = Encoding.UTF8.GetBytes(Global.DefaultEncryptNCompress(MiniJSON.Json.Serialize(json)));
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        }

        static bool Pump(SmurfWebClient web, Func<bool> done, int ms = 5000)
        {
            // The condition is checked before each Update, with 5 ms sleeps between passes; the
            // result is false only when the time is up.
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(5))
            {
                if (done()) return true;
                web.Update();
            }
            return false;
        }

        static string Frame(int seed, string name, string content)
        {
            var pk = new Packet(name, content, seed);
            // The packet is serialized first so the frame holds its encoded body, as the client
            // expects on receipt.
            pk.Serialize(null, false, false);
            var json = new Dictionary<string, object>();
            MiniJsonConvert.Serialize_Packet(pk, ref json);
            return MiniJSON.Json.Serialize(json);
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read back before the listener
            // stops.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>The server's end of one WebSocket: collects the client's packets, sends frames.</summary>
        class WsServer : IDisposable
        {
            HttpListener listener = new HttpListener();
            System.Net.WebSockets.WebSocket ws;
            public BlockingCollection<Packet> Got = new BlockingCollection<Packet>();
            public int Port = FreePort();

            public WsServer()
            {
                listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
                listener.Start();
                Task.Run(Run);
            }

            async Task Run()
            {
                // Only the first incoming request is accepted, and as a WebSocket; ws is null
                // until the client connects.
                ws = (await (await listener.GetContextAsync()).AcceptWebSocketAsync(null)).WebSocket;
                var buffer = new byte[65536];
                while (true)
                {
                    var r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    // Each receive is parsed as one whole packet; a Close message ends the loop.
                    if (r.MessageType == System.Net.WebSockets.WebSocketMessageType.Close) return;
                    var pk = new Packet();
                    MiniJsonConvert.Deserialize_Packet(ref pk, (Dictionary<string, object>)MiniJSON.Json.Deserialize(Encoding.UTF8.GetString(buffer, 0, r.Count)));
                    pk.Deserialize(null);
                    Got.Add(pk);
                }
            }

            public Packet Next(SmurfWebClient web)
            {
                Packet pk = null;
                // Pumps the client until a packet is received, and fails the test if none arrives
                // within Pump's five seconds.
                Assert.True(Pump(web, () => Got.TryTake(out pk)));
                return pk;
            }

            public void Send(int seed, string name, string content)
            {
                // Wait blocks until the frame has been sent.
                ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(Frame(seed, name, content))), System.Net.WebSockets.WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        /// <summary>A file download whose listener reads the file it is told of.</summary>
        class Download : HttpRequest
        {
            /// <summary>
            /// Done is set both on success and on either kind of failure, so a waiting test never
            /// hangs on an error.
            /// </summary>
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public string Read;

            protected override void OnProcess(int currentTotalDownSize) { }
            /// <summary>
            /// The notify message is the path of the downloaded file, which is read back as text.
            /// </summary>
            protected override void OnNotify(string notifyMessage) { Read = File.ReadAllText(notifyMessage); Done.Set(); }
            protected override void OnException(Exception ex) { Done.Set(); }
            protected override void OnWebException(WebException webEx) { Done.Set(); }
        }

        class TestProxy : BaseRequestHandler
        {
            public override string SerializeObject(object target)
            {
                // When the base serializer gives null, the target is taken to be ready JSON text;
                // a target that is not a string would throw InvalidCastException here.
                return base.SerializeObject(target) ?? (string)target;
            }
        }

        /// <summary>Decodes any message as its JSON text; replies named in the constructor go to the executor queue.</summary>
        class TestStub : BaseNotifyHandler
        {
            string[] names;

            public TestStub(params string[] names)
            {
                this.names = names;
            }

            public override void OnSessionSetting(JsonWebSocket webSocket)
            {
                foreach (var name in names)
                    ((WebSocket4Net.JsonWebSocket)webSocket).On<string>(name, text => WebClient.AddExecutor(name, (Action<string>)null, text));
            }

            public override bool AddEvent<T>(string name, Action<T> addEvent) { return false; }

            public override bool RemoveEvent(string name, object removeEvent) { return false; }

            public override object DeserializeObject(string json, Type type)
            {
                return base.DeserializeObject(json, type) ?? json;
            }
        }

        class TestData : BaseDataManager
        {
            public List<string> Loaded = new List<string>();

            public TestData(string path) : base(path) { }

            public override void OnLoadData(VersionData versionData, System.Xml.XmlReader reader)
            {
                // Reads up to the first Row and records the table's name, so the test sees which
                // tables were loaded.
                reader.ReadToFollowing("Row");
                Loaded.Add(versionData.Name);
            }
        }

        class FakeClient : ISmurfWebClient
        {
            public List<string> Ends = new List<string>();
            public List<ProxyState> States = new List<ProxyState>();
            public ManualResetEventSlim Opened = new ManualResetEventSlim();
            public string Url;
            public bool First;
            public P2PMode.SyncData Sync;

            public BaseNotifyHandler Stub { get { return null; } }
            public void AsyncSendProtocolBegin(string command) { }
            public void AsyncSendProtocolEnd(SendProtocolEndData data) { Ends.Add(data.command); }
            public void AsyncException(Exception ex) { }
            /// <summary>
            /// Runs each executor at once on the calling thread instead of deferring it.
            /// </summary>
            public void Executor(IExecutor executor) { executor.Execute(); }
            public void AsyncProxyStateUpdate(SmurfProxyStateInfo info) { if (States.Count == 0 || States[States.Count - 1] != info.State) States.Add(info.State); }
            public void AsyncProxyError(BaseNotify notify) { }
            public void AsyncProxyAppUpdate(string minClientVersion) { }
            public void AsyncProxyCheckTime(DateTime startTime, DateTime endTime, string content) { }
            /// <summary>
            /// Only records the URL and signals Opened; no connection is made.
            /// </summary>
            public void Open(string url, int openTimeOut, int sendTimeOut, int maxSendTimeOutCount) { Url = url; Opened.Set(); }
            /// <summary>
            /// Keeps only the latest sync report.
            /// </summary>
            public void AsyncServerDateTimeSync(bool isFirst, P2PMode.SyncData syncData) { First = isFirst; Sync = syncData; }
        }
    }
}
