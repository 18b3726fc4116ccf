namespace SelleRia.Common
{
    /// <summary>
    /// Settings both sides share: the socket packet options and the HTTP body encoding.
    /// </summary>
    public static class Global
    {
        public static bool IsPacketCompress = false;
        public static bool IsPacketEncrypt = false;

        public const string DefaultKey = "SelleRia.Common.Global";

        /// <summary>
        /// An HTTP body: compressed, then encrypted with the default key.
        /// </summary>
        public static string DefaultEncryptNCompress(string text)
        {
            return Compressor.Encrypt(Compressor.Compress(text), DefaultKey);
        }

        public static string DefaultDecryptNDeCompress(string text)
        {
            return Compressor.DeCompress(Compressor.Decrypt(text, DefaultKey));
        }
    }
}
