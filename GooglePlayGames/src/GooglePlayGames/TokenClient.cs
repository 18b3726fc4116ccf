/*
 * An internal interface for obtaining sign-in details: the email, an OAuth2 access token and an
 * OpenID Connect ID token. The email comes in two forms, one returning the string directly and one
 * delivering it to a callback together with a status code. The ID token needs a server client id
 * and arrives only through its callback.
 */
using System;
namespace GooglePlayGames {
    /// <summary>
    /// Interface for getting server authentication tokens.
    /// </summary>
    internal interface TokenClient {
        /// <summary>
        /// The direct form returns the email as a string with no status attached.
        /// </summary>
        string GetEmail();

        /// <summary>
        /// The callback form delivers the email together with a CommonStatusCodes value, so callers
        /// can check the status before using the string.
        /// </summary>
        void GetEmail(Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);

        /// <summary>
        /// Returns an OAuth2 access token.
        /// </summary>
        string GetAccessToken();

        /// <summary>
        /// Returns an OpenID Connect ID token.
        /// </summary>
        /// <param name="serverClientId">Server client identifier.</param>
        /// <param name="idTokenCallback">Callback to receive the ID token.</param>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Sets the rationale.
        /// </summary>
        /// <param name="rationale">Rationale.</param>
        void SetRationale(string rationale);
    }
}
