using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelleRia.Common
{
    /// <summary>
    /// POST /FindServer.aspx: what the client holds; the reply says what to patch or where to
    /// connect.
    /// </summary>
    public class FindServerRequest : BaseRequest
    {
        [JsonProperty("A")]
        public string StoreType;
        [JsonProperty("B")]
        public string ClientVersion;
        [JsonProperty("C")]
        public int DataPatchVersion;
        [JsonProperty("D")]
        public int DataPatchMatchCount;
        [JsonProperty("E")]
        public int ResoucrePatchVersion;
        [JsonProperty("F")]
        public long ResoucrePatchUpdateDateTicks;
        [JsonProperty("G")]
        public int ResoucrePatchUpdateDateMatchCount;
        [JsonProperty("H")]
        public long UID;
        [JsonProperty("I")]
        public int ServerGroupID;
    }

    public class FindServerNotify : BaseNotify
    {
        [JsonProperty("A")]
        public FindServerResultType ResultType;
        [JsonProperty("B")]
        public string MinClientVersion;
        [JsonProperty("C")]
        public DateTime StartTime;
        [JsonProperty("D")]
        public DateTime EndTime;
        [JsonProperty("E")]
        public string Content;
        [JsonProperty("F")]
        public string IP;
        [JsonProperty("G")]
        public int Port;
        [JsonProperty("H")]
        public List<ResourceVersionData> ResourceVersionDatas = new List<ResourceVersionData>();
        [JsonProperty("I")]
        public List<DataPatchVersionData> DataPatchs = new List<DataPatchVersionData>();
    }

    public class ResourceVersionData
    {
        [JsonProperty("A")]
        public string Name;
        [JsonProperty("B")]
        public int Version;
        [JsonProperty("C")]
        public long Size;
        [JsonProperty("D")]
        public string Path;
        [JsonProperty("E")]
        public long UpdateDateTicks;
        [JsonProperty("F")]
        public string ResourceType;
    }

    public class DataPatchVersionData
    {
        [JsonProperty("A")]
        public string Name;
        [JsonProperty("B")]
        public int Version;
        [JsonProperty("C")]
        public long Size;
    }

    /// <summary>
    /// POST /DataPatch.aspx: the tables to send, answered in the same order.
    /// </summary>
    public class DataPatchRequest : BaseRequest
    {
        [JsonProperty("A")]
        public List<string> TableNames;
    }

    public class DataPatchNotify : BaseNotify
    {
        [JsonProperty("A")]
        public List<DataPatchData> Datas = new List<DataPatchData>();
    }

    public class DataPatchData
    {
        /// <summary>
        /// The table's XML, compressed by Compressor.Compress.
        /// </summary>
        [JsonProperty("A")]
        public string XmlSerializeData;
        [JsonProperty("B")]
        public int Version;
    }

    /// <summary>
    /// The newest version a client holds and how many entries have it.
    /// </summary>
    public class LastVersionInfo
    {
        public int Version;
        public int Count;
        public long UpdateDateTicks;
    }

    /// <summary>
    /// Seed 0: how many packets the client has run.
    /// </summary>
    public class PrivateRecvPacketSeed : BaseRequest
    {
        [JsonProperty("A")]
        public int recvIndex;
    }

    /// <summary>
    /// Seed 0: asks the server's clock for the P2P sync sample Index.
    /// </summary>
    public class PrivateSyncSamplingRequest : BaseRequest
    {
        [JsonProperty("A")]
        public int Index;
    }
}
