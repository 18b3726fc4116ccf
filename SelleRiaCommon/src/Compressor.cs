/*
 * Turns text into Base64 strings and back. Compress and DeCompress run the text's UTF-8 bytes
 * through GZip. Encrypt and Decrypt run them through AES, keyed by the SHA-256 hash of a key
 * string. Encrypt puts a fresh IV ahead of the cipher bytes, and Decrypt reads the first 16 bytes
 * back as that IV. Callers that chain a compress and an encrypt must undo them in the reverse
 * order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace SelleRia.Common
{
    /// <summary>
    /// Text transforms for packets, HTTP bodies and patched tables: GZip and AES, each giving
    /// Base64 text. The AES key is the SHA-256 of the key text; the IV leads the cipher text.
    /// </summary>
    public static class Compressor
    {
        public static string Compress(string text)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    gzip.Write(bytes, 0, bytes.Length);
                }
                // ToArray runs only after the GZipStream is disposed, because disposing writes the
                // final compressed block; reading inside the inner using would give truncated
                // data.
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string DeCompress(string text)
        {
            using (var input = new MemoryStream(Convert.FromBase64String(text)))
            using (var gzip = new GZipStream(input, CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static string Encrypt(string text, string key)
        {
            using (Aes aes = _CreateAes(key))
            {
                // A new IV on every call means the same text and key give different output each
                // time.
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = _CreateAes(key))
            {
                // 16 is the AES block size and the length of the IV that Encrypt puts first; data
                // shorter than 16 bytes fails in BlockCopy.
                byte[] iv = new byte[16];
                Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
            }
        }

        static Aes _CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            return aes;
        }
    }
}
