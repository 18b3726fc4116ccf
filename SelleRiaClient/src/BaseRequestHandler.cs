using System.Collections.Generic;

using SelleRia.Common;

namespace SelleRia.Client
{
    /// <summary>
    /// Base of the request senders: WebClient is set by the SmurfWebClient that owns the handler.
    /// </summary>
    public class BaseRequestHandler
    {
        public SmurfWebClient WebClient { get; internal set; }

        /// <summary>
        /// Serializes the transport's own seed-0 requests; null for any other type, which the
        /// game's handler serializes.
        /// </summary>
        public virtual string SerializeObject(object target)
        {
            var json = new Dictionary<string, object>();
            switch (target)
            {
                case PrivateRecvPacketSeed seed: MiniJsonConvert.Serialize_PrivateRecvPacketSeed(seed, ref json); break;
                case PrivateSyncSamplingRequest sampling: MiniJsonConvert.Serialize_PrivateSyncSamplingRequest(sampling, ref json); break;
                case PrivateCertifyRequest certify: MiniJsonConvert.Serialize_PrivateCertifyRequest(certify, ref json); break;
                default: return null;
            }
            return MiniJSON.Json.Serialize(json);
        }
    }
}
