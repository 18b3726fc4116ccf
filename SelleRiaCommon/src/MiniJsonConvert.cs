/*
 * Copies message objects to and from the Dictionary<string, object> trees that MiniJSON reads and
 * writes, with single-letter keys. The Serialize_ methods add keys to a dictionary passed by ref.
 * The exceptions are the two request writers, which build their own dictionary and return the JSON
 * text. The Deserialize_ methods copy only keys that are present and non-null onto an existing
 * object, so a missing key leaves that field as it was. The notify writers and readers call the
 * BaseNotify helper first; it owns keys X and Y, so the subclass letters never clash with it.
 * Numbers are read through Convert because the parser may hand back int, long or double.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SelleRia.Common
{
    /// <summary>
    /// The SelleRia.Common half of the MiniJSON converters: the base messages, the packet and the
    /// proxy (HTTP) messages. Keys are the JsonProperty letters of each class.
    /// </summary>
    public static class MiniJsonConvert
    {
        /// <summary>
        /// Dates travel as text in this invariant format with whole seconds, so fractions of a
        /// second and DateTime.Kind are lost on a round trip. Writer and reader must share this
        /// format.
        /// </summary>
        const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Writes nothing, so request JSON carries only the keys each request type adds itself.
        /// </summary>
        public static void Serialize_BaseRequest(BaseRequest data, ref Dictionary<string, object> json)
        {
        }

        public static void Deserialize_BaseRequest(ref BaseRequest data, Dictionary<string, object> json)
        {
        }

        public static void Serialize_BaseNotify(BaseNotify data, ref Dictionary<string, object> json)
        {
            // A null object adds no keys and leaves the dictionary as it was.
            if (data == null)
                return;
            // ErrorCode is always written, even when 0. ErrorMessage is written only when set, so
            // a null message reads back as null because the reader skips the absent Y.
            json["X"] = data.ErrorCode;
            if (data.ErrorMessage != null)
                json["Y"] = data.ErrorMessage;
        }

        /// <summary>
        /// data must already exist, since fields are assigned on it. The ref is never used to
        /// replace it, so the caller's object keeps any field whose key is absent.
        /// </summary>
        public static void Deserialize_BaseNotify(ref BaseNotify data, Dictionary<string, object> json)
        {
            // Convert.ToInt32 takes the int, long or double the parser may give. A double is
            // rounded, and a value outside int range throws OverflowException.
            if (json.ContainsKey("X") && json["X"] != null)
                data.ErrorCode = Convert.ToInt32(json["X"]);
            if (json.ContainsKey("Y") && json["Y"] != null)
                data.ErrorMessage = (string)json["Y"];
        }

        public static void Serialize_Packet(Packet data, ref Dictionary<string, object> json)
        {
            if (data == null)
                return;
            json["S"] = data.Seed;
            // The enum goes out as its int value and is cast straight back on reading, so bits
            // with no named member survive the round trip.
            json["O"] = (int)data.Option;
            if (data.Data != null)
                json["D"] = data.Data;
        }

        public static void Deserialize_Packet(ref Packet data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("S") && json["S"] != null)
                data.Seed = Convert.ToInt32(json["S"]);
            if (json.ContainsKey("O") && json["O"] != null)
                data.Option = (PacketOption)Convert.ToInt32(json["O"]);
            if (json.ContainsKey("D") && json["D"] != null)
                data.Data = (string)json["D"];
        }

        public static void Serialize_PacketBody(PacketBody data, ref Dictionary<string, object> json)
        {
            if (data == null)
                return;
            if (data.Name != null)
                json["N"] = data.Name;
            if (data.Content != null)
                json["C"] = data.Content;
        }

        public static void Deserialize_PacketBody(ref PacketBody data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("N") && json["N"] != null)
                data.Name = (string)json["N"];
            if (json.ContainsKey("C") && json["C"] != null)
                data.Content = (string)json["C"];
        }

        public static string Serialize_FindServerRequest(FindServerRequest data)
        {
            var json = new Dictionary<string, object>();
            Serialize_BaseRequest(data, ref json);
            if (data.StoreType != null)
                json["A"] = data.StoreType;
            if (data.ClientVersion != null)
                json["B"] = data.ClientVersion;
            json["C"] = data.DataPatchVersion;
            json["D"] = data.DataPatchMatchCount;
            json["E"] = data.ResoucrePatchVersion;
            // A tick count such as 638000000000000000 is far past int range, which is why the
            // reader uses Convert.ToInt64 for F and H.
            json["F"] = data.ResoucrePatchUpdateDateTicks;
            json["G"] = data.ResoucrePatchUpdateDateMatchCount;
            json["H"] = data.UID;
            json["I"] = data.ServerGroupID;
            return MiniJSON.Json.Serialize(json);
        }

        public static void Deserialize_FindServerRequest(ref FindServerRequest data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
                data.StoreType = (string)json["A"];
            if (json.ContainsKey("B") && json["B"] != null)
                data.ClientVersion = (string)json["B"];
            if (json.ContainsKey("C") && json["C"] != null)
                data.DataPatchVersion = Convert.ToInt32(json["C"]);
            if (json.ContainsKey("D") && json["D"] != null)
                data.DataPatchMatchCount = Convert.ToInt32(json["D"]);
            if (json.ContainsKey("E") && json["E"] != null)
                data.ResoucrePatchVersion = Convert.ToInt32(json["E"]);
            if (json.ContainsKey("F") && json["F"] != null)
                data.ResoucrePatchUpdateDateTicks = Convert.ToInt64(json["F"]);
            if (json.ContainsKey("G") && json["G"] != null)
                data.ResoucrePatchUpdateDateMatchCount = Convert.ToInt32(json["G"]);
            if (json.ContainsKey("H") && json["H"] != null)
                data.UID = Convert.ToInt64(json["H"]);
            if (json.ContainsKey("I") && json["I"] != null)
                data.ServerGroupID = Convert.ToInt32(json["I"]);
        }

        public static void Serialize_FindServerNotify(FindServerNotify data, ref Dictionary<string, object> json)
        {
            Serialize_BaseNotify(data, ref json);
            json["A"] = (int)data.ResultType;
            if (data.MinClientVersion != null)
                json["B"] = data.MinClientVersion;
            // Both times are always written; a DateTime that was never set goes out as 0001-01-01
            // 00:00:00.
            json["C"] = data.StartTime.ToString(DateFormat, CultureInfo.InvariantCulture);
            json["D"] = data.EndTime.ToString(DateFormat, CultureInfo.InvariantCulture);
            if (data.Content != null)
                json["E"] = data.Content;
            if (data.IP != null)
                json["F"] = data.IP;
            json["G"] = data.Port;
            if (data.ResourceVersionDatas != null)
            {
                // Each entry becomes a nested object with its own keys A to F, unrelated to the
                // outer letters. Null strings inside entries are written as JSON null rather than
                // skipped.
                var list = new List<object>();
                foreach (var item in data.ResourceVersionDatas)
                {
                    list.Add(new Dictionary<string, object> { { "A", item.Name }, { "B", item.Version }, { "C", item.Size }, { "D", item.Path }, { "E", item.UpdateDateTicks }, { "F", item.ResourceType } });
                }
                json["H"] = list;
            }
            if (data.DataPatchs != null)
            {
                var list = new List<object>();
                foreach (var item in data.DataPatchs)
                {
                    list.Add(new Dictionary<string, object> { { "A", item.Name }, { "B", item.Version }, { "C", item.Size } });
                }
                json["I"] = list;
            }
        }

        public static void Deserialize_FindServerNotify(ref FindServerNotify data, Dictionary<string, object> json)
        {
            // A ref argument must have exactly the parameter's type, so the object goes through a
            // BaseNotify variable. Both variables refer to the same object, so X and Y land on
            // data.
            BaseNotify baseNotify = data;
            Deserialize_BaseNotify(ref baseNotify, json);
            if (json.ContainsKey("A") && json["A"] != null)
                data.ResultType = (FindServerResultType)Convert.ToInt32(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null)
                data.MinClientVersion = (string)json["B"];
            if (json.ContainsKey("C") && json["C"] != null)
                data.StartTime = DateTime.ParseExact((string)json["C"], DateFormat, CultureInfo.InvariantCulture);
            if (json.ContainsKey("D") && json["D"] != null)
                data.EndTime = DateTime.ParseExact((string)json["D"], DateFormat, CultureInfo.InvariantCulture);
            if (json.ContainsKey("E") && json["E"] != null)
                data.Content = (string)json["E"];
            if (json.ContainsKey("F") && json["F"] != null)
                data.IP = (string)json["F"];
            if (json.ContainsKey("G") && json["G"] != null)
                data.Port = Convert.ToInt32(json["G"]);
            if (json.ContainsKey("H") && json["H"] != null)
            {
                // A present H replaces the list the field initializer made; an absent H keeps
                // whatever list data already held.
                data.ResourceVersionDatas = new List<ResourceVersionData>();
                // Each element must be an object with every key A to F present. A missing key
                // throws KeyNotFoundException, a null B, C or E becomes 0 through Convert, and a
                // null string stays null.
                foreach (Dictionary<string, object> item in (List<object>)json["H"])
                {
                    data.ResourceVersionDatas.Add(new ResourceVersionData
                    {
                        Name = (string)item["A"],
                        Version = Convert.ToInt32(item["B"]),
                        Size = Convert.ToInt64(item["C"]),
                        Path = (string)item["D"],
                        UpdateDateTicks = Convert.ToInt64(item["E"]),
                        ResourceType = (string)item["F"],
                    });
                }
            }
            if (json.ContainsKey("I") && json["I"] != null)
            {
                data.DataPatchs = new List<DataPatchVersionData>();
                foreach (Dictionary<string, object> item in (List<object>)json["I"])
                {
                    data.DataPatchs.Add(new DataPatchVersionData { Name = (string)item["A"], Version = Convert.ToInt32(item["B"]), Size = Convert.ToInt64(item["C"]) });
                }
            }
        }

        public static string Serialize_DataPatchRequest(DataPatchRequest data)
        {
            var json = new Dictionary<string, object>();
            Serialize_BaseRequest(data, ref json);
            if (data.TableNames != null)
                json["A"] = new List<object>(data.TableNames);
            return MiniJSON.Json.Serialize(json);
        }

        public static void Deserialize_DataPatchRequest(ref DataPatchRequest data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.TableNames = new List<string>();
                // Each element is cast to string: a non-string element throws
                // InvalidCastException, and a JSON null stays a null entry.
                foreach (var item in (List<object>)json["A"])
                    data.TableNames.Add((string)item);
            }
        }

        public static void Serialize_DataPatchNotify(DataPatchNotify data, ref Dictionary<string, object> json)
        {
            Serialize_BaseNotify(data, ref json);
            if (data.Datas != null)
            {
                var list = new List<object>();
                foreach (var item in data.Datas)
                    list.Add(new Dictionary<string, object> { { "A", item.XmlSerializeData }, { "B", item.Version } });
                json["A"] = list;
            }
        }

        public static void Deserialize_DataPatchNotify(ref DataPatchNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data;
            Deserialize_BaseNotify(ref baseNotify, json);
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.Datas = new List<DataPatchData>();
                // Both A and B must exist in each entry, or the item lookup throws
                // KeyNotFoundException.
                foreach (Dictionary<string, object> item in (List<object>)json["A"])
                    data.Datas.Add(new DataPatchData { XmlSerializeData = (string)item["A"], Version = Convert.ToInt32(item["B"]) });
            }
        }

        /// <summary>
        /// These Private writers have no null check, so data must not be null. In this class the
        /// Private requests have only writers and the Private notifies only readers.
        /// </summary>
        public static void Serialize_PrivateRecvPacketSeed(PrivateRecvPacketSeed data, ref Dictionary<string, object> json)
        {
            json["A"] = data.recvIndex;
        }

        public static void Serialize_PrivateSyncSamplingRequest(PrivateSyncSamplingRequest data, ref Dictionary<string, object> json)
        {
            json["A"] = data.Index;
        }

        public static void Serialize_PrivateCertifyRequest(PrivateCertifyRequest data, ref Dictionary<string, object> json)
        {
            // A null SessionKey leaves A out, while RecvIndex is always written, even when 0.
            if (data.SessionKey != null)
                json["A"] = data.SessionKey;
            json["B"] = data.RecvIndex;
        }

        public static void Deserialize_PrivateCertifyNotify(ref PrivateCertifyNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseNotify = data;
            Deserialize_BaseNotify(ref baseNotify, json);
            if (json.ContainsKey("A") && json["A"] != null)
                data.SessionKey = (string)json["A"];
            if (json.ContainsKey("B") && json["B"] != null)
                data.EncryptKey = (string)json["B"];
        }

        /// <summary>
        /// Unlike the notify readers, these two Private types have no base keys to read.
        /// </summary>
        public static void Deserialize_PrivateP2PEnable(ref PrivateP2PEnable data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
                data.InitCount = Convert.ToInt32(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null)
                data.SamplingCycleBySec = Convert.ToInt32(json["B"]);
        }

        public static void Deserialize_PrivateSyncSamplingNotify(ref PrivateSyncSamplingNotify data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
                data.Index = Convert.ToInt32(json["A"]);
            // Server ticks exceed int range, so they arrive from the parser as long and are read
            // with ToInt64.
            if (json.ContainsKey("B") && json["B"] != null)
                data.ServerTicks = Convert.ToInt64(json["B"]);
        }
    }
}
