/*
 * Plain data holders. One reports proxy state and patch download progress; the other carries
 * connection settings such as timeouts, the server Url, data managers and client identity.
 */
using SelleRia.Common;
using SelleRia.Client.BaseDatas;
using MiniJSON;

namespace SelleRia.Client
{
    public class SmurfProxyStateInfo
    {
        public ProxyState State;
         
        public string PatchTableName;
        public int PatchTableVersion;
        public int PatchMaxCount;
        public int PatchCurCount;

        public long MaxSize;
        public long CurDownSize;

        
    }

    public class SmurfProxyConnectionInfo
    {
        /// <summary>
        /// Timeouts are in milliseconds: 30 seconds to open or send, 3 minutes to download.
        /// </summary>
        public int OpenTimeOut = 30000;
        public int SendTimeOut = 30000;
        public int MaxSendTimeOutCount = 10;
        public int DownloadTimeOut = 180000;
        public string Url;

        public BaseDataManager DataManager;
        public ResourceManager ResourceManager;

        public string StoreType;
        public string ClientVersion;

        public long UID;
        public int ServerGroupID;
    }
}
