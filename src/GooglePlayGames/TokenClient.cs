/*
 * Contract for a sign-in token client. Setters choose what to request (auth code, email, ID token,
 * OAuth scopes, account, web client ID, popup hiding). FetchTokens reports an int through its
 * callback, and getters return the email, auth code and ID token.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

     interface TokenClient {

        string GetEmail ();

        string GetAuthCode ();

         string GetIdToken ();

         void GetAnotherServerAuthCode (bool reAuthenticateIfNeeded,
			System.Action<string> callback);

         void Signout ();

         void SetRequestAuthCode (bool flag, bool forceRefresh);

         void SetRequestEmail (bool flag);

         void SetRequestIdToken (bool flag);

         void SetWebClientId (string webClientId);

         void SetAccountName (string accountName);

         void AddOauthScopes (params string[] scopes);

         void SetHidePopups (bool flag);

         void FetchTokens (bool silent, System.Action<int> callback);
    }
}
