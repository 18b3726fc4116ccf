using System;
using Newtonsoft.Json;

namespace SelleRia.Common
{
    /// <summary>
    /// Marks a class that travels as a message part.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum)]
    public class ProtocolMemberAttribute : Attribute
    {
    }

    /// <summary>
    /// Base of every request.
    /// </summary>
    public class BaseRequest
    {
    }

    /// <summary>
    /// Base of every reply: ErrorCode 0 is success. Its keys stay clear of the letters the
    /// messages use.
    /// </summary>
    public class BaseNotify
    {
        [JsonProperty("X")]
        public int ErrorCode;
        [JsonProperty("Y")]
        public string ErrorMessage;
    }

    /// <summary>
    /// Error codes the client itself sets on a BaseNotify.
    /// </summary>
    public static class ErrorCodeType
    {
        public const int None = (int)ErrorType.Successed;
        public const int ClientWebTimeOut = (int)ErrorType.WebRequest_TimeOut;
        public const int ClientWebException = (int)ErrorType.WebRequest_Canceled;
        public const int ClientException = (int)ErrorType.Failed_Client_Exception;
    }
}
