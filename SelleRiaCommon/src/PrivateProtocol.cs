using Newtonsoft.Json;

namespace SelleRia.Common
{
    /// <summary>
    /// Seed 0, client to server, sent as soon as the socket opens. SessionKey is the one the last
    /// PrivateCertifyNotify gave ("" on a first connect); RecvIndex is how many packets the client
    /// has run, so a server that knows the session can resend the rest.
    /// </summary>
    public class PrivateCertifyRequest : BaseRequest
    {
        [JsonProperty("A")]
        public string SessionKey;
        [JsonProperty("B")]
        public int RecvIndex;
    }

    /// <summary>
    /// Seed 0, server to client: the socket is Certified. EncryptKey keys the encrypted packets
    /// from now on; an ErrorCode other than 0 refuses the socket.
    /// </summary>
    public class PrivateCertifyNotify : BaseNotify
    {
        [JsonProperty("A")]
        public string SessionKey;
        [JsonProperty("B")]
        public string EncryptKey;
    }

    /// <summary>
    /// Seed 0, server to client: starts the P2P clock sync (P2PMode.Enable).
    /// </summary>
    public class PrivateP2PEnable
    {
        [JsonProperty("A")]
        public int InitCount;
        [JsonProperty("B")]
        public int SamplingCycleBySec;
    }

    /// <summary>
    /// Seed 0, server to client: the answer to PrivateSyncSamplingRequest Index, with the
    /// server's clock (DateTime.Now.Ticks) when it answered.
    /// </summary>
    public class PrivateSyncSamplingNotify
    {
        [JsonProperty("A")]
        public int Index;
        [JsonProperty("B")]
        public long ServerTicks;
    }
}
