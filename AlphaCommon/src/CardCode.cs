using System;

/// <summary>
/// 卡片代碼
/// 國家(3)季(3)集(2)流水號(8)guid碼(36)卡片號碼(6)卡片類型(2) = 60
/// </summary>
namespace AlphaCommon
{
    /// <summary>
    /// 卡片代碼
    /// </summary>
    public class CardCode
    {
        /// <summary>
        /// 國家代碼(字串)
        /// </summary>
        public string StrCountryCode;
        /// <summary>
        /// 季(字串)
        /// </summary>
        public string StrSeason;
        /// <summary>
        /// 集(字串)
        /// </summary>
        public string StrEpisode;
        /// <summary>
        /// 流水號(字串)
        /// </summary>
        public string StrIndex;
        /// <summary>
        /// GuidCode(字串)
        /// </summary>
        public string StrGuidCode;
        /// <summary>
        /// 卡片號碼(字串)
        /// </summary>
        public string StrCardKey;
        /// <summary>
        /// 卡片類型
        /// </summary>
        public string StrCardType;

        /// <summary>
        /// 代碼KEY
        /// </summary>
        public Int64 CodeKey;
        /// <summary>
        /// 國家代碼
        /// </summary>
        public Int32 CountryCode;
        /// <summary>
        /// 季
        /// </summary>
        public Int32 Season;
        /// <summary>
        /// 集
        /// </summary>
        public SByte Episode;
        /// <summary>
        /// 流水號
        /// </summary>
        public Int32 Index;
        /// <summary>
        /// GuidCode
        /// </summary>
        public string GuidCode;
        /// <summary>
        /// 卡片號碼
        /// </summary>
        public Int32 CardKey;
        /// <summary>
        /// 卡片類型
        /// </summary>
        public SByte CardType;

        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="code">卡片代碼</param>
        /// <param name="is_decoding">判斷是否要解碼,如果為否,則為原本程式碼</param>
        public CardCode(string code, bool is_decoding = true)
        {
            // Stays empty when decoding is asked for but the code is not 80 characters long, so no
            // field gets set.
            string tmp = "";

            if (is_decoding)
            {
                // 60 characters of UTF-8 text make 60 bytes, and Base64 turns every 3 bytes into 4
                // characters: 60 / 3 * 4 = 80. Any other length is skipped without an error.
                if (code.Length == 80)
                {
                    tmp = EncodingHelper.Base64Decoding(code);
                }
            }
            else
            {
                tmp = code;
            }

            // The layout is 3+3+2+8+36+6+2 = 60 characters. Any other length leaves every field at
            // its default value.
            if (tmp.Length == 60)
            {
                this.StrCountryCode = tmp.Substring(0, 3);
                this.StrSeason = tmp.Substring(3, 3);
                this.StrEpisode = tmp.Substring(6, 2);
                this.StrIndex = tmp.Substring(8, 8);
                this.StrGuidCode = tmp.Substring(16, 36);
                this.StrCardKey = tmp.Substring(52, 6);
                this.StrCardType = tmp.Substring(58, 2);


                // Country, season, episode and index are joined into 16 digits. For example
                // "001"+"002"+"03"+"00000004" parses as 1002030000000 4, so the leading zeros are
                // lost.
                this.CodeKey = Convert.ToInt64(StrCountryCode + StrSeason + StrEpisode + StrIndex);
                // Non-numeric text throws FormatException.
                this.CountryCode = Convert.ToInt32(StrCountryCode);
                this.Season = Convert.ToInt32(StrSeason);
                this.Episode = Convert.ToSByte(StrEpisode);
                this.Index = Convert.ToInt32(StrIndex);
                this.GuidCode = StrGuidCode;
                this.CardKey = Convert.ToInt32(StrCardKey);
                this.CardType = Convert.ToSByte(StrCardType);
            }
        }
    }
}
