/*
 * Result codes for the program, grouped by range. Zero means success and every other member is
 * negative. Exception, database, connection, web, patch and socket failures each keep their own
 * block of numbers.
 */
namespace SelleRia.Common
{
    public enum ErrorType
    {
        #region 예외 에러

        Failed_Client_Exception = -101,
        Failed_Server_Exception = -100,
        Failed_Json_Convert = -99,
        Failed_Not_Found_Command = -98,
        Failed_Not_Found_CookieSession = -97,
        Failed_Not_Certified = -96,
        Failed_Invalid_Packet = -95,

        #endregion

        #region DB 에러

        DB_None = -80,
        DB_Exception = -79,
        DB_NotFound_ShardMatchIndex = -78,
        DB_Update_Failed = -77,
        DB_NotFound_ServerIndex = -76,

        #endregion

        #region 게임 접속시 에러

        Reject_ReConnection = -70,
        Reject_ReConnection_Failed = -69,
        Reject_Duplicate_Login_Ban = -68,
        Reject_MissMatch_PacketSeed = -67,
        Reject_SleepMode_Closed = -66,
        Reject_ProtocolError = -65,
        Reject_CommandParse = -64,
        Reject_HandleUnknownCommand = -63,

        #endregion

        #region 웹연결 에러

        WebRequest_TimeOut = -60,
        WebRequest_Canceled = -59,

        DataPatch_NotFound_DataTable = -50,

        ResourcePatch_NotFound_StoreType = -49,

        FindServer_NotFound = -48,

        CheckUp_NotFound_StoreType = -47,

        #endregion

        #region 패치 에러 메세지

        /// <summary>
        /// Patch codes run downward from -200, so this block sits below the exception codes at
        /// -101.
        /// </summary>
        Patch_Invalid_StoreType = -200,
        Patch_Low_ClientVersion = -201,
        Patch_Low_ResourceVersion = -202,

        #endregion

        #region Socket Error

        /// <summary>
        /// Socket codes occupy -5 through -1, closest to success.
        /// </summary>
        ReConnectingCountOver = -5,
        Max_Send_TimeOutCount_Over = -4,
        Client_Open_Failed = -3,
        FirstConnectSessionState = -2,
        ReSend_Protocol = -1,
        
        #endregion

        /// <summary>
        /// This is the only non-negative member, so testing for a value below zero separates
        /// failures from success.
        /// </summary>
        Successed = 0,
    }
}
