namespace AlphaCommon
{
    /// <summary>
    /// The error code of a reply that succeeded.
    /// </summary>
    public static class ProtocolErrorCode
    {
        public const int OK = 0;
    }
}
