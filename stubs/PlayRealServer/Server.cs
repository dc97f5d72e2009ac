// Stand-in for the publisher's account, leaderboard and cloud-save server that the game's
// PlayRealAPI client talks to. It runs in-process and speaks plain requests and JSON, as a REST
// server would: it keeps the accounts it created (login name, email, password, newsletter choice),
// the tokens it issued, the password-reset mails it sent, the game data and the scores it was
// sent, and answers only from them (no route sets an avatar, so every account's avatar is empty).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace PlayRealServer
{
    public class Request
    {
        public string Method { get; private set; }
        /// <summary>Path with an optional query, e.g. "/leaderboards/global/scores?period=ever".</summary>
        public string Path { get; private set; }
        /// <summary>Bearer token, or null.</summary>
        public string AccessToken { get; private set; }
        /// <summary>JSON body, or null.</summary>
        public string Body { get; private set; }

        public Request(string method, string path, string accessToken = null, string body = null)
        {
            Method = method;
            Path = path;
            AccessToken = accessToken;
            Body = body;
        }
    }

    public class Response
    {
        public int Status { get; private set; }
        /// <summary>JSON body; an error answers {"error": message}.</summary>
        public string Body { get; private set; }

        public Response(int status, string body)
        {
            Status = status;
            Body = body;
        }
    }

    public static class Server
    {
        private class Account
        {
            public long Id;
            public string LoginName;
            public string Email;
            public string Password;
            public bool Newsletter;
            public string SteamId;
            public readonly Dictionary<string, string> GameData = new Dictionary<string, string>();
        }

        private class Entry
        {
            public long Score;
            public string Context = string.Empty;
            public DateTime WeekStart;
            public long Order;
        }

        private class Leaderboard
        {
            public readonly Dictionary<long, Entry> Ever = new Dictionary<long, Entry>();
            public readonly Dictionary<long, Entry> Week = new Dictionary<long, Entry>();
        }

        private static readonly List<Account> s_accounts = new List<Account>();
        private static readonly Dictionary<string, long> s_accessTokens = new Dictionary<string, long>();
        private static readonly Dictionary<string, long> s_refreshTokens = new Dictionary<string, long>();
        private static readonly Dictionary<string, Leaderboard> s_leaderboards = new Dictionary<string, Leaderboard>();
        private static readonly List<string> s_passwordResetMails = new List<string>();
        private static long s_order;

        /// <summary>The addresses a password-reset mail was sent to, oldest first.</summary>
        public static IReadOnlyList<string> PasswordResetMails
        {
            get { return s_passwordResetMails.ToList(); }
        }

        /// <summary>Not part of the server's API: forgets everything (for tests).</summary>
        public static void Reset()
        {
            s_accounts.Clear();
            s_accessTokens.Clear();
            s_refreshTokens.Clear();
            s_leaderboards.Clear();
            s_passwordResetMails.Clear();
            s_order = 0;
        }

        public static Response Send(Request request)
        {
            string[] pathAndQuery = request.Path.Split('?');
            string[] segments = pathAndQuery[0].Trim('/').Split('/');
            Dictionary<string, string> query = ParseQuery(pathAndQuery.Length > 1 ? pathAndQuery[1] : string.Empty);
            JsonObject body = string.IsNullOrEmpty(request.Body) ? new JsonObject() : JsonNode.Parse(request.Body).AsObject();
            string route = request.Method + " " + string.Join("/", segments.Select((s, i) => i >= 1 && segments[0] == "leaderboards" && (i == 1 || i == 3) ? "*" : s));

            switch (route)
            {
                case "POST users": return CreateAccount((string)body["email"], (bool?)body["newsletter"] == true, (string)body["login_name"], (string)body["password"]);
                case "POST auth/lookup": return Lookup((string)body["login"]);
                case "POST auth/login": return SignIn((string)body["login"], (string)body["password"]);
                case "POST auth/password-reset": return ResetPassword((string)body["login"]);
                case "POST auth/refresh": return Refresh((long?)body["user_id"], (string)body["refresh_token"]);
            }

            Account account = Authenticate(request.AccessToken);
            if (account == null) return Error(401, "Invalid or expired access token.");

            switch (route)
            {
                case "POST auth/logout":
                    s_accessTokens.Remove(request.AccessToken);
                    if (body["refresh_token"] != null) s_refreshTokens.Remove((string)body["refresh_token"]);
                    return new Response(204, string.Empty);
                case "GET users/me":
                    return new Response(200, UserJson(account).ToJsonString());
                case "PATCH users/me":
                    if (body["steam_id"] != null) account.SteamId = (string)body["steam_id"];
                    return new Response(200, UserJson(account).ToJsonString());
                case "DELETE users/me/steam":
                    if (account.SteamId == null) return Error(404, "No Steam account is linked to this account.");
                    account.SteamId = null;
                    return new Response(204, string.Empty);
                case "GET gamedata":
                    JsonObject data = new JsonObject();
                    foreach (KeyValuePair<string, string> pair in account.GameData) data[pair.Key] = pair.Value;
                    return new Response(200, data.ToJsonString());
                case "PUT gamedata":
                    foreach (KeyValuePair<string, JsonNode> pair in body) account.GameData[pair.Key] = pair.Value == null ? null : pair.Value.ToString();
                    return new Response(204, string.Empty);
                case "POST leaderboards/*/scores":
                    return PublishScore(GetLeaderboard(segments[1]), account, (long)body["score"], (string)body["context"], (bool)body["weekly"]);
                case "POST leaderboards/*/increment":
                    return IncrementScore(GetLeaderboard(segments[1]), account, (long)body["total"], (long)body["weekly"]);
                case "GET leaderboards/*/scores":
                    return GetScores(segments[1], query);
                case "GET leaderboards/*/users/*":
                    return GetUserScore(segments[1], long.Parse(segments[3]), query);
            }
            return Error(404, "No such resource: " + request.Method + " " + pathAndQuery[0]);
        }

        /// <summary>A login name and an email belong to one account only, whatever their case.</summary>
        private static Response CreateAccount(string email, bool newsletter, string loginName, string password)
        {
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(loginName) || string.IsNullOrEmpty(password))
            {
                return Error(400, "An email, a login name and a password are required.");
            }
            if (Find(loginName) != null) return Error(409, "This login name is already taken.");
            if (Find(email) != null) return Error(409, "This email address already has an account.");
            Account account = new Account { Id = s_accounts.Count + 1, LoginName = loginName, Email = email, Password = password, Newsletter = newsletter };
            s_accounts.Add(account);
            return new Response(201, IssueTokens(account).ToJsonString());
        }

        private static Response Lookup(string login)
        {
            Account account = Find(login);
            if (account == null) return Error(404, "Account not found.");
            return new Response(200, new JsonObject { ["login_name"] = account.LoginName }.ToJsonString());
        }

        private static Response SignIn(string login, string password)
        {
            Account account = Find(login);
            if (account == null) return Error(404, "Account not found.");
            if (account.Password != password) return Error(401, "Wrong password.");
            return new Response(200, IssueTokens(account).ToJsonString());
        }

        private static Response ResetPassword(string login)
        {
            Account account = Find(login);
            if (account == null) return Error(404, "Account not found.");
            s_passwordResetMails.Add(account.Email);
            return new Response(200, "{}");
        }

        /// <summary>The account with this login name or email.</summary>
        private static Account Find(string login)
        {
            return string.IsNullOrEmpty(login) ? null : s_accounts.FirstOrDefault(a =>
                string.Equals(a.LoginName, login, StringComparison.OrdinalIgnoreCase) || string.Equals(a.Email, login, StringComparison.OrdinalIgnoreCase));
        }

        private static Response Refresh(long? userId, string refreshToken)
        {
            long owner;
            if (refreshToken == null || !s_refreshTokens.TryGetValue(refreshToken, out owner) || owner != userId)
            {
                return Error(401, "Invalid refresh token.");
            }
            s_refreshTokens.Remove(refreshToken);
            return new Response(200, IssueTokens(s_accounts.First(a => a.Id == owner)).ToJsonString());
        }

        private static JsonObject IssueTokens(Account account)
        {
            string accessToken = Guid.NewGuid().ToString("N");
            string refreshToken = Guid.NewGuid().ToString("N");
            s_accessTokens[accessToken] = account.Id;
            s_refreshTokens[refreshToken] = account.Id;
            return new JsonObject
            {
                ["access_token"] = accessToken,
                ["refresh_token"] = refreshToken,
                ["user"] = UserJson(account)
            };
        }

        private static Account Authenticate(string accessToken)
        {
            long id;
            if (accessToken == null || !s_accessTokens.TryGetValue(accessToken, out id)) return null;
            return s_accounts.First(a => a.Id == id);
        }

        private static Leaderboard GetLeaderboard(string id)
        {
            Leaderboard board;
            if (!s_leaderboards.TryGetValue(id, out board))
            {
                board = new Leaderboard();
                s_leaderboards[id] = board;
            }
            return board;
        }

        /// <summary>
        /// A weekly score counts for this week's board, any other for the all-time board; each
        /// board keeps the player's highest.
        /// </summary>
        private static Response PublishScore(Leaderboard board, Account account, long score, string context, bool weekly)
        {
            Entry entry = weekly ? CurrentEntry(board.Week, account.Id, true) : CurrentEntry(board.Ever, account.Id, false);
            if (entry.Order == 0 || score > entry.Score)
            {
                entry.Score = score;
                entry.Context = context ?? string.Empty;
                entry.Order = ++s_order;
            }
            return new Response(200, "{}");
        }

        private static Response IncrementScore(Leaderboard board, Account account, long total, long weekly)
        {
            Entry ever = CurrentEntry(board.Ever, account.Id, false);
            ever.Score += total;
            ever.Order = ++s_order;
            Entry week = CurrentEntry(board.Week, account.Id, true);
            week.Score += weekly;
            week.Order = s_order;
            return new Response(200, "{}");
        }

        /// <summary>The player's entry; a week entry from an earlier week starts again at 0.</summary>
        private static Entry CurrentEntry(Dictionary<long, Entry> entries, long userId, bool weekly)
        {
            Entry entry;
            if (!entries.TryGetValue(userId, out entry) || (weekly && entry.WeekStart != StartOfWeek()))
            {
                entry = new Entry { WeekStart = StartOfWeek() };
                entries[userId] = entry;
            }
            return entry;
        }

        private static Response GetScores(string leaderboardId, Dictionary<string, string> query)
        {
            List<KeyValuePair<long, Entry>> ranked;
            Response error = Ranked(leaderboardId, query, out ranked);
            if (error != null) return error;
            long offset = query.ContainsKey("offset") ? long.Parse(query["offset"]) : 0;
            int limit = query.ContainsKey("limit") ? int.Parse(query["limit"]) : 100;
            JsonArray players = new JsonArray();
            for (long i = offset; i < ranked.Count && i < offset + limit; i++)
            {
                Account account = s_accounts.First(a => a.Id == ranked[(int)i].Key);
                Entry entry = ranked[(int)i].Value;
                players.Add(new JsonObject
                {
                    ["user_id"] = account.Id,
                    ["name"] = account.LoginName,
                    ["avatar"] = string.Empty,
                    ["rank"] = i + 1,
                    ["score"] = entry.Score,
                    ["context"] = entry.Context
                });
            }
            return new Response(200, new JsonObject { ["players"] = players, ["total"] = ranked.Count }.ToJsonString());
        }

        private static Response GetUserScore(string leaderboardId, long userId, Dictionary<string, string> query)
        {
            List<KeyValuePair<long, Entry>> ranked;
            Response error = Ranked(leaderboardId, query, out ranked);
            if (error != null) return error;
            int index = ranked.FindIndex(e => e.Key == userId);
            if (index < 0) return Error(404, "The player has no score on this leaderboard.");
            return new Response(200, new JsonObject
            {
                ["rank"] = index + 1,
                ["score"] = ranked[index].Value.Score,
                ["context"] = ranked[index].Value.Context
            }.ToJsonString());
        }

        /// <summary>Entries of the period ("ever" or "week"), best first; equal scores rank by who reached them first.</summary>
        private static Response Ranked(string leaderboardId, Dictionary<string, string> query, out List<KeyValuePair<long, Entry>> ranked)
        {
            ranked = null;
            string period = query.ContainsKey("period") ? query["period"] : string.Empty;
            if (period != "ever" && period != "week") return Error(400, "Unknown period: " + period);
            Leaderboard board;
            IEnumerable<KeyValuePair<long, Entry>> entries = Enumerable.Empty<KeyValuePair<long, Entry>>();
            if (s_leaderboards.TryGetValue(leaderboardId, out board))
            {
                entries = period == "ever" ? board.Ever : board.Week.Where(e => e.Value.WeekStart == StartOfWeek());
            }
            ranked = entries.OrderByDescending(e => e.Value.Score).ThenBy(e => e.Value.Order).ToList();
            return null;
        }

        /// <summary>Weeks start on Sunday, 00:00 UTC.</summary>
        private static DateTime StartOfWeek()
        {
            DateTime today = DateTime.UtcNow.Date;
            return today.AddDays(-(int)today.DayOfWeek);
        }

        private static JsonObject UserJson(Account account)
        {
            return new JsonObject
            {
                ["user_id"] = account.Id,
                ["login_name"] = account.LoginName,
                ["email"] = account.Email,
                ["newsletter"] = account.Newsletter,
                ["avatar"] = string.Empty
            };
        }

        private static Response Error(int status, string message)
        {
            return new Response(status, new JsonObject { ["error"] = message }.ToJsonString());
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=');
                values[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : string.Empty;
            }
            return values;
        }
    }
}
