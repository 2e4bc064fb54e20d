/*
 * Token access for a player: the access token, the email (synchronously or through a status
 * callback) and an ID token for a server client id. SetRationale takes a rationale string.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using System;

    internal interface TokenClient
    {
        string GetAccessToken();
        void GetEmail(Action<CommonStatusCodes, string> callback);
        string GetEmail();
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);
        void SetRationale(string rationale);
    }
}
