using System.Collections.Generic;
using System.IO;
using System.Xml;

using SelleRia.Common;

namespace SelleRia.Client.BaseDatas
{
    /// <summary>
    /// The patched data tables under a folder: DataVersion.xml lists them, DataTable/NAME.xml
    /// holds each table's XML. LoadDatas hands each table to OnLoadData.
    /// </summary>
    public class BaseDataManager
    {
        string versionFile;
        string tableFolder;

        public List<VersionData> VersionDatas;

        public BaseDataManager(string path)
        {
            versionFile = Path.Combine(path, "DataVersion.xml");
            tableFolder = Path.Combine(path, "DataTable");
            VersionDatas = VersionList.Load(versionFile);
        }

        public LastVersionInfo GetLastVersion()
        {
            return VersionList.Last(VersionDatas, false);
        }

        /// <summary>
        /// Writes the table's XML and records its version.
        /// </summary>
        public void DataPatch(VersionData versionData, string xml)
        {
            Directory.CreateDirectory(tableFolder);
            File.WriteAllText(Path.Combine(tableFolder, versionData.Name + ".xml"), xml);
            VersionList.Set(versionFile, VersionDatas, versionData);
        }

        /// <summary>
        /// Calls OnLoadData for every listed table whose file exists.
        /// </summary>
        public void LoadDatas()
        {
            foreach (var versionData in VersionDatas.ToArray())
            {
                string file = Path.Combine(tableFolder, versionData.Name + ".xml");
                if (!File.Exists(file))
                    continue;
                using (var reader = XmlReader.Create(file))
                    OnLoadData(versionData, reader);
            }
        }

        public virtual void OnLoadData(VersionData versionData, XmlReader reader)
        {
        }
    }
}
