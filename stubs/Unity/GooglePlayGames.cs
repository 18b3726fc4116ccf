// Stand-in for the Google Play Games plugin (types its files name but the tree lacks, and the sign-in entry
// PlayGamesPlatform) and for Unity's Social API: signs in the account named by the environment setting
// GPGS_ACCOUNT, fails when it is unset or empty (headless, for running the game's code without Unity).
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get { return GooglePlayGames.PlayGamesPlatform.user; } }
    }
}

namespace GooglePlayGames
{
    /// <summary>Sign-in stand-in. Social.localUser's Authenticate answers on the next frame: true (and the user set) when GPGS_ACCOUNT names an account.</summary>
    public class PlayGamesPlatform
    {
        internal static readonly LocalUser user = new LocalUser();
        static PlayGamesPlatform instance;

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
        public static PlayGamesPlatform Activate() { Debug.Log("[GPGS] Activate"); return Instance; }
        public void SignOut() { Debug.Log("[GPGS] SignOut"); user.SignOut(); }
        internal static void Reset() { user.SignOut(); }

        internal class LocalUser : ILocalUser
        {
            string account;
            public string id { get { return account ?? ""; } }
            public string userName { get { return account ?? ""; } }
            public void SignOut() { account = null; }
            public void Authenticate(Action<bool> callback)
            {
                string name = Environment.GetEnvironmentVariable("GPGS_ACCOUNT");
                bool ok = !string.IsNullOrEmpty(name);
                account = ok ? name : null;
                Debug.Log("[GPGS] Authenticate " + (ok ? "as " + name : "failed: GPGS_ACCOUNT is not set"));
                if (callback != null) Host.Post(() => callback(ok));
            }
        }
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { Success = 0 }
    public enum ResponseStatus { Success = 1 }
    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}
