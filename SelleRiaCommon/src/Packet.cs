/*
 * Wraps one command as a PacketBody, a name plus JSON content, and turns it into the Data string
 * sent over the socket. Serialize writes the body as MiniJSON text, optionally compresses and then
 * encrypts it, and records each step in Option. Deserialize undoes the steps in reverse order,
 * guided by Option rather than the caller's flags, and replaces Body. The key must match on both
 * ends when Encrypt is set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelleRia.Common
{
    /// <summary>
    /// The command name and its message JSON text.
    /// </summary>
    public class PacketBody
    {
        [JsonProperty("N")]
        public string Name;
        [JsonProperty("C")]
        public string Content;
    }

    /// <summary>
    /// One message on the socket. Serialize packs Body into Data with the options asked for and
    /// records them in Option; Deserialize reads Option and turns Data back into Body. Packets
    /// sort by Seed.
    /// </summary>
    public class Packet : IComparable<Packet>
    {
        [JsonProperty("S")]
        public int Seed;
        [JsonProperty("O")]
        public PacketOption Option;
        [JsonProperty("D")]
        public string Data;
        [JsonIgnore]
        public PacketBody Body = new PacketBody();

        public Packet()
        {
        }

        public Packet(string name, string data, int seed)
        {
            Body.Name = name;
            Body.Content = data;
            Seed = seed;
        }

        public string BodyString
        {
            get { return string.Format("Seed : {0}, Name : {1}, Content : {2}", Seed, Body.Name, Body.Content); }
        }

        public void Serialize(string key, bool compress, bool encrypt)
        {
            var json = new Dictionary<string, object>();
            MiniJsonConvert.Serialize_PacketBody(Body, ref json);
            string text = MiniJSON.Json.Serialize(json);

            // Option is reset first, so flags from an earlier Serialize of the same packet don't
            // linger.
            Option = PacketOption.None;
            if (compress)
            {
                text = Compressor.Compress(text);
                Option |= PacketOption.Compress;
            }
            if (encrypt)
            {
                text = Compressor.Encrypt(text, key);
                Option |= PacketOption.Encrypt;
            }
            Data = text;
        }

        public void Deserialize(string key)
        {
            string text = Data;
            // Decrypt must come before DeCompress, because Serialize compressed first and then
            // encrypted the result.
            if ((Option & PacketOption.Encrypt) != 0)
                text = Compressor.Decrypt(text, key);
            if ((Option & PacketOption.Compress) != 0)
                text = Compressor.DeCompress(text);

            Body = new PacketBody();
            MiniJsonConvert.Deserialize_PacketBody(ref Body, (Dictionary<string, object>)MiniJSON.Json.Deserialize(text));
        }

        public int CompareTo(Packet other)
        {
            // Comparing with null returns 1, so null packets sort ahead of all others in an
            // ascending sort.
            return other == null ? 1 : Seed.CompareTo(other.Seed);
        }
    }
}
