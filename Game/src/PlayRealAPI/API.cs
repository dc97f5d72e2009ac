/*
 * Talks to the account and leaderboard server through a JSON request layer. Each public method
 * builds a path and an optional dictionary body, then hands Send a handler that takes a status
 * code and a body. Send serializes the body with LitJson and gets the Response straight from
 * Server.Send. It then queues the handler on EventManager, so the handler never runs inside the
 * public call. Handlers accept one status as success: 201 for account creation, 204 for the Steam
 * unlink and the game-data save, and 200 for most others. Some handlers also treat 404 as a
 * result, and they read other answers as error bodies through ErrorMessage. Creation, sign-in and
 * refresh share OnSession, which splits the session answer into tokens and the user.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using PlayRealServer;
using RentaBex.Common.Plugin.Domain;
using RentaBex.Common.Plugin.Manager.Event;
using UnityEngine;

namespace PlayRealAPI
{
    /// <summary>
    /// Client of the publisher's account, leaderboard and cloud-save server. Every answer is handed
    /// back on the main thread through the EventManager queue, so callbacks run in a later frame.
    /// </summary>
    public class API
    {
        /// <summary>
        /// Shape of a successful creation, sign-in or refresh answer; LitJson fills these fields by
        /// matching their names to the JSON keys.
        /// </summary>
        [Serializable]
        private class SessionAnswer
        {
            public string access_token;
            public string refresh_token;
            public ApiResponseUser user;
        }

        /// <summary>
        /// Shape of a failure answer; only its error text is read, by ErrorMessage.
        /// </summary>
        [Serializable]
        private class ErrorAnswer
        {
            public string error;
        }

        /// <summary>
        /// Raised with each page asked for by GetScoresFromLeaderboard and the number of entries of
        /// the whole leaderboard.
        /// </summary>
        public event Action<ApiResponseUser[], long> LeaderboardScoresRetrievedEvent;

        /// <summary>
        /// Creates the account and signs in with it.
        /// </summary>
        public void CreateAccount(string email, bool newsletter, string loginName, string password, Action<AuthenticationTokens, ApiResponseUser> onSuccess, Action<string> onError)
        {
            Dictionary<string, object> account = new Dictionary<string, object> { { "email", email }, { "newsletter", newsletter }, { "login_name", loginName }, { "password", password } };
            // Only 201 counts as success here, and that answer carries a session that OnSession
            // reads as it does for SignIn.
            Send("POST", "/users", null, account, (status, body) => OnSession(status == 201, body, onSuccess, onError));
        }

        /// <summary>
        /// Finds the account of a login name or email; onFound gets its login name.
        /// </summary>
        public void FindAccount(string login, Action<string> onFound, Action onNotFound, Action<string> onError)
        {
            // No access token is sent, since the lookup happens before any session exists. A 404
            // goes to onNotFound instead of onError, so an unknown login is told apart from a
            // failed call. On 200 the body's login_name is passed on, and it can differ from the
            // login given, for example when an email was looked up.
            Send("POST", "/auth/lookup", null, new Dictionary<string, object> { { "login", login } }, (status, body) =>
            {
                if (status == 404) onNotFound();
                else if (status != 200) onError(ErrorMessage(body));
                else onFound((string)JsonMapper.ToObject(body)["login_name"]);
            });
        }

        public void SignIn(string login, string password, Action<AuthenticationTokens, ApiResponseUser> onSuccess, Action<string> onError)
        {
            Send("POST", "/auth/login", null, new Dictionary<string, object> { { "login", login }, { "password", password } }, (status, body) => OnSession(status == 200, body, onSuccess, onError));
        }

        public void RefreshSession(long userId, string refreshToken, Action<AuthenticationTokens, ApiResponseUser> onSuccess, Action<string> onError)
        {
            Send("POST", "/auth/refresh", null, new Dictionary<string, object> { { "user_id", userId }, { "refresh_token", refreshToken } }, (status, body) => OnSession(status == 200, body, onSuccess, onError));
        }

        public void Logout(AuthenticationTokens tokens)
        {
            // The answer is ignored, so a failed revoke reaches no caller; the refresh token goes
            // in the body and the access token with the request.
            Send("POST", "/auth/logout", tokens.access_token, new Dictionary<string, object> { { "refresh_token", tokens.refresh_token } }, (status, body) => { });
        }

        public void GetUser(string accessToken, Action<ApiResponseUser> onSuccess, Action<string> onError)
        {
            Send("GET", "/users/me", accessToken, null, (status, body) =>
            {
                if (status != 200) onError(ErrorMessage(body));
                else onSuccess(JsonMapper.ToObject<ApiResponseUser>(body));
            });
        }

        /// <summary>
        /// The server mails the account of this login name or email a way to a new password.
        /// </summary>
        public void ResetPassword(string login, Action onSuccess, Action<string> onError)
        {
            Send("POST", "/auth/password-reset", null, new Dictionary<string, object> { { "login", login } }, (status, body) =>
            {
                if (status != 200) onError(ErrorMessage(body));
                else onSuccess();
            });
        }

        public void UnlinkSteamAccount(string accessToken, Action onSuccess, Action<string> onError)
        {
            Send("DELETE", "/users/me/steam", accessToken, null, (status, body) =>
            {
                if (status != 204) onError(ErrorMessage(body));
                else onSuccess();
            });
        }

        /// <summary>
        /// A weekly score counts for the week's board, any other for the all-time board.
        /// </summary>
        public void PublishScore(string accessToken, string leaderboardId, int score, string context, bool weekly, Action onSuccess)
        {
            Dictionary<string, object> scoreData = new Dictionary<string, object> { { "score", score }, { "context", context }, { "weekly", weekly } };
            // The leaderboard id is escaped as one path segment, so spaces or slashes in it stay
            // inside that segment. A failure is only logged and onSuccess is not called.
            Send("POST", "/leaderboards/" + Uri.EscapeDataString(leaderboardId) + "/scores", accessToken, scoreData, (status, body) =>
            {
                if (status != 200) Debug.LogError("Couldn't publish the score: " + ErrorMessage(body));
                else onSuccess();
            });
        }

        public void IncrementScore(string accessToken, string leaderboardId, int total, int weekly, Action onSuccess)
        {
            Dictionary<string, object> increment = new Dictionary<string, object> { { "total", total }, { "weekly", weekly } };
            // On failure onSuccess is skipped, so PlayRealAPIManager keeps its pending win counts,
            // which it lowers only in onSuccess.
            Send("POST", "/leaderboards/" + Uri.EscapeDataString(leaderboardId) + "/increment", accessToken, increment, (status, body) =>
            {
                if (status != 200) Debug.LogError("Couldn't increment the score: " + ErrorMessage(body));
                else onSuccess();
            });
        }

        /// <summary>
        /// The server keeps game data as strings by key; keys it does not hold leave their field at
        /// 0. The callback gets null when the data couldn't be read.
        /// </summary>
        public void GetGameData(string accessToken, Action<OnlineSaveData> callback)
        {
            Send("GET", "/gamedata", accessToken, null, (status, body) =>
            {
                // A failed read yields null rather than an empty OnlineSaveData, so callers can
                // tell it apart from a save with no keys.
                if (status != 200) { callback(null); return; }
                JsonData values = JsonMapper.ToObject(body);
                OnlineSaveData data = new OnlineSaveData();
                // Each public field of OnlineSaveData is matched by name to a key of the JSON
                // object. The value is read as a JSON string and converted to the field's type, so
                // "42" becomes 42 for an int field. Keys with no matching field are ignored.
                foreach (FieldInfo field in typeof(OnlineSaveData).GetFields())
                {
                    if (values.Keys.Contains(field.Name))
                    {
                        field.SetValue(data, Convert.ChangeType((string)values[field.Name], field.FieldType));
                    }
                }
                callback(data);
            });
        }

        public void SetGameData(string accessToken, List<KeyValuePair<string, string>> data)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            // Duplicate keys in the list collapse to one entry, with the later value winning;
            // success is not reported back to the caller.
            foreach (KeyValuePair<string, string> pair in data) values[pair.Key] = pair.Value;
            Send("PUT", "/gamedata", accessToken, values, (status, body) =>
            {
                if (status != 204) Debug.LogError("Couldn't save the game data: " + ErrorMessage(body));
            });
        }

        /// <summary>
        /// Asks for the page of limit entries from offset; it comes back through
        /// LeaderboardScoresRetrievedEvent. period is "ever" or "week".
        /// </summary>
        public void GetScoresFromLeaderboard(string accessToken, string leaderboardId, string period, long offset, int limit)
        {
            // For id "a b", period "week", offset 20 and limit 10 the path is
            // /leaderboards/a%20b/scores?period=week&offset=20&limit=10.
            string path = string.Format("/leaderboards/{0}/scores?period={1}&offset={2}&limit={3}", Uri.EscapeDataString(leaderboardId), Uri.EscapeDataString(period), offset, limit);
            Send("GET", path, accessToken, null, (status, body) =>
            {
                if (status != 200) { Debug.LogError("Couldn't get the leaderboard: " + ErrorMessage(body)); return; }
                LeaderboardData page = JsonMapper.ToObject<LeaderboardData>(body);
                // A failure returns above, so the event is raised only for a page that was read;
                // with no subscriber the page is dropped.
                if (LeaderboardScoresRetrievedEvent != null) LeaderboardScoresRetrievedEvent(page.players, page.total);
            });
        }

        /// <summary>
        /// The callback gets the player's row, or null when the player has no entry.
        /// </summary>
        public void GetUserScoreFromLeaderboard(string accessToken, long userId, string leaderboardId, string period, Action<ApiResponseUser> callback)
        {
            // Only rank, score and context come from the body; the result's user id is the userId
            // argument.
            string path = string.Format("/leaderboards/{0}/users/{1}?period={2}", Uri.EscapeDataString(leaderboardId), userId, Uri.EscapeDataString(period));
            Send("GET", path, accessToken, null, (status, body) =>
            {
                if (status == 404) { callback(null); return; }
                // For other failures the callback is never called, so a caller waiting on it gets
                // no answer.
                if (status != 200) { Debug.LogError("Couldn't get the player's score: " + ErrorMessage(body)); return; }
                LeaderboardScore score = JsonMapper.ToObject<LeaderboardScore>(body);
                callback(new ApiResponseUser { user_id = userId, rank = score.rank, score = score.score, context = score.context });
            });
        }

        private static void Send(string method, string path, string accessToken, Dictionary<string, object> body, Action<int, string> onAnswer)
        {
            // A null dictionary sends no body, as in the GET and DELETE calls; accessToken is null
            // for the calls made before sign-in.
            Response response = Server.Send(new Request(method, path, accessToken, body == null ? null : JsonMapper.ToJson(body)));
            EventManager.Instance.QueueEvent(onAnswer, response.Status, response.Body);
        }

        private static void OnSession(bool ok, string body, Action<AuthenticationTokens, ApiResponseUser> onSuccess, Action<string> onError)
        {
            // Each caller decides ok from its expected status, so the same parsing serves creation
            // (201) and sign-in or refresh (200).
            if (!ok) { onError(ErrorMessage(body)); return; }
            SessionAnswer session = JsonMapper.ToObject<SessionAnswer>(body);
            onSuccess(new AuthenticationTokens { access_token = session.access_token, refresh_token = session.refresh_token }, session.user);
        }

        private static string ErrorMessage(string body)
        {
            // Reads the error field of a JSON object body; this text is what the handlers pass to
            // onError or write to the log.
            return JsonMapper.ToObject<ErrorAnswer>(body).error;
        }
    }
}
