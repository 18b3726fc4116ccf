/*
 * An internal contract for a client implementation. It creates a platform configuration and
 * creates a token client per player id with a reset flag. It also fetches player stats through a
 * native api client pointer, answering with a status code and the stats.
 */
using System;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

        GooglePlayGames.TokenClient CreateTokenClient(string playerId, bool reset);

        void GetPlayerStats(IntPtr apiClientPtr,
            System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);
    }}
