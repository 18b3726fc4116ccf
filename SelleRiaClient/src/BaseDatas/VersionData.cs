using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using SelleRia.Common;

namespace SelleRia.Client.BaseDatas
{
    /// <summary>
    /// One patched table or resource file the client holds.
    /// </summary>
    public class VersionData
    {
        public string Name;
        public int Version;
        public long Size;
        public string Path;
        public long UpdateDateTicks;
        public string ResourceType;
        [XmlIgnore]
        public long CurDownSize;
    }

    /// <summary>
    /// A version list kept as an XML file.
    /// </summary>
    internal static class VersionList
    {
        static XmlSerializer serializer = new XmlSerializer(typeof(List<VersionData>));

        internal static List<VersionData> Load(string file)
        {
            if (!File.Exists(file))
                return new List<VersionData>();
            using (var stream = File.OpenRead(file))
                return (List<VersionData>)serializer.Deserialize(stream);
        }

        /// <summary>
        /// Puts data in place of the entry with its name and writes the list.
        /// </summary>
        internal static void Set(string file, List<VersionData> list, VersionData data)
        {
            lock (list)
            {
                list.RemoveAll(x => x.Name == data.Name);
                list.Add(data);
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
                using (var stream = File.Create(file))
                    serializer.Serialize(stream, list);
            }
        }

        /// <summary>
        /// The highest version and update time, and how many entries have the highest version
        /// (or the latest update time, for resources).
        /// </summary>
        internal static LastVersionInfo Last(List<VersionData> list, bool countByTicks)
        {
            var info = new LastVersionInfo();
            foreach (var data in list)
            {
                if (data.Version > info.Version) info.Version = data.Version;
                if (data.UpdateDateTicks > info.UpdateDateTicks) info.UpdateDateTicks = data.UpdateDateTicks;
            }
            info.Count = list.Count(x => countByTicks ? x.UpdateDateTicks == info.UpdateDateTicks : x.Version == info.Version);
            return info;
        }
    }
}
