using System;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Google Play Games sign-in. After a successful sign-in Social.localUser holds the account.
/// </summary>
public class GPGSMng : MonoSingleton<GPGSMng>
{
    public void InitializeGPGS()
    {
        PlayGamesPlatform.Activate();
    }

    /// <summary>
    /// The callback gets true when signed in, false when sign-in failed.
    /// </summary>
    public void LoginGPGS(Action<bool> callback)
    {
        Social.localUser.Authenticate(callback);
    }

    public void LogoutGPGS()
    {
        PlayGamesPlatform.Instance.SignOut();
    }
}
