/*
 * Converts text to and from Base64 through a chosen character encoding, using UTF-8 when none is
 * given. The card code constructor uses the decoder for its 80-character input.
 */
using System;

namespace AlphaCommon
{
    class EncodingHelper
    {
        /// <summary>
        /// UTF8編碼使用Base64編碼
        /// </summary>
        /// <param name="EncodingText"></param>
        /// <param name="oEncoding"></param>
        /// <returns></returns>
        public static string Base64Encoding(string EncodingText, System.Text.Encoding oEncoding = null)
        {
            if (oEncoding == null) oEncoding = System.Text.Encoding.UTF8;
            Byte[] tempBytes = oEncoding.GetBytes(EncodingText);
            return Convert.ToBase64String(tempBytes);
        }

        /// <summary>
        /// UTF8編碼使用Base64解碼
        /// </summary>
        /// <param name="DecodingText"></param>
        /// <param name="oEncoding"></param>
        /// <returns></returns>
        public static string Base64Decoding(string DecodingText, System.Text.Encoding oEncoding = null)
        {
            if (oEncoding == null) oEncoding = System.Text.Encoding.UTF8;
            // Throws FormatException if the text is not valid Base64. Eighty Base64 characters
            // without padding decode to 60 bytes, which UTF-8 turns into 60 characters only when
            // each character is a single byte.
            Byte[] tempBytes = Convert.FromBase64String(DecodingText);
            return oEncoding.GetString(tempBytes);
        }
    }
}
