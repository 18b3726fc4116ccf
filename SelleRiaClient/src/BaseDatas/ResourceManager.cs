using System.Collections.Generic;

using SelleRia.Common;

namespace SelleRia.Client.BaseDatas
{
    /// <summary>
    /// The downloaded resource files under a folder, listed in ResourceVersion.xml there. Path
    /// ends with a separator, since ProxyClient appends the type folder and the file name to it.
    /// </summary>
    public class ResourceManager
    {
        public string Path;
        public List<VersionData> VersionDatas;

        public ResourceManager(string path)
        {
            Path = path.EndsWith("/") || path.EndsWith("\\") ? path : path + "/";
            VersionDatas = VersionList.Load(Path + "ResourceVersion.xml");
        }

        public LastVersionInfo GetLastVersion()
        {
            return VersionList.Last(VersionDatas, true);
        }

        /// <summary>
        /// Records a downloaded file's version.
        /// </summary>
        public void DataPatch(VersionData versionData)
        {
            VersionList.Set(Path + "ResourceVersion.xml", VersionDatas, versionData);
        }
    }
}
