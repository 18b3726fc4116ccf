/*
 * Defines the platform login exchange. The client sends a PlatformLoginRequest with the login
 * type, login ID and device ID, plus a PlatformDetailData block of device and client strings. The
 * server answers with a PlatformLoginNotify holding the account's Int64 UID, a flag for a newly
 * created account, and a login ID. LoginID and DeviceID appear both at the top level of the
 * request and inside DetailData, and each copy has its own key.
 */
using System;
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// Here the JSON keys are letters chosen per field (C, D, I, L, N, S, T, V) rather than running
    /// from A, and both sides must use the same letters. Renaming a C# field is harmless, but
    /// changing a letter changes the wire format.
    /// </summary>
    [ProtocolMember]
    public class PlatformDetailData
    {
        /// <summary>
        /// 국가코드
        /// </summary>
        [JsonProperty("C")]
        public String CountryCode;

        /// <summary>
        /// DeviceID
        /// </summary>
        [JsonProperty("D")]
        public String DeviceID;

        /// <summary>
        /// 유저 ID
        /// </summary>
        [JsonProperty("I")]
        public String LoginID;

        /// <summary>
        /// P : PC 방문, M : 모바일 방문
        /// </summary>
        [JsonProperty("L")]
        public String LoginType;

        /// <summary>
        /// 유저 닉네임
        /// </summary>
        [JsonProperty("N")]
        public String Nick;

        /// <summary>
        /// Store has no description and is sent as a plain string under key S, unchecked like the
        /// rest of this block.
        /// </summary>
        [JsonProperty("S")]
        public String Store;

        /// <summary>
        /// 안드로이드 : A, iOS : I, 빌바로드 : E
        /// </summary>
        [JsonProperty("T")]
        public String OSType;

        /// <summary>
        /// 버전 
        /// </summary>
        [JsonProperty("V")]
        public String Version;
    }

    /// <summary>
    /// 플렛폼 로그인
    /// </summary>
    public class PlatformLoginRequest : BaseRequest
    {
        /// <summary>
        /// 로그인 타입
        /// </summary>
        [JsonProperty("A")]
        public ePlatFormType LoginType;

        /// <summary>
        /// 로그인 ID
        /// </summary>
        [JsonProperty("B")]
        public String LoginID;

        /// <summary>
        /// DeviceID
        /// </summary>
        [JsonProperty("C")]
        public String DeviceID;

        /// <summary>
        /// 상세 정보
        /// </summary>
        [JsonProperty("D")]
        public PlatformDetailData DetailData;
    }

    /// <summary>
    /// 플렛폼 로그인 결과
    /// </summary>
    public class PlatformLoginNotify : BaseNotify
    {
        /// <summary>
        /// 유니크키
        /// </summary>
        [JsonProperty("A")]
        public Int64 UID;

        /// <summary>
        /// 유저 생성 여부
        /// </summary>
        [JsonProperty("B")]
        public Boolean IsUserCreate;

        /// <summary>
        /// The login ID string comes back under key C, next to the UID and the creation flag.
        /// </summary>
        [JsonProperty("C")]
        public String LoginID;
    }
}
