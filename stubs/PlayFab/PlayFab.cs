// Stand-in for the PlayFab client SDK (game backend and sign-in): an in-memory service, replies arrive on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public class PlayFabError
    {
        public string ErrorMessage;
        /// <summary>
        /// Returns only the message, while the real SDK's report also carries the API endpoint and
        /// any error details.
        /// </summary>
        public string GenerateErrorReport() { return ErrorMessage; }
    }

    // The service side: accounts, title data and the connection, controlled by the host.
    public static class PlayFabServer
    {
        public static Dictionary<string, string> TitleData = new Dictionary<string, string>();
        public static bool Offline;
        internal static List<Account> Accounts = new List<Account>();
        internal static Account Current;

        public static void Reset()
        {
            Accounts.Clear();
            Current = null;
            if (TitleData == null) { TitleData = new Dictionary<string, string>(); }
            TitleData.Clear();
            Offline = false;
        }

        internal class Account
        {
            public string PlayFabId;
            public string CustomId;
            public string DisplayName;
            public Dictionary<string, UserDataRecord> Data = new Dictionary<string, UserDataRecord>();
            public Dictionary<string, int> Stats = new Dictionary<string, int>();
        }
    }

    public static class PlayFabClientAPI
    {
        private class Failure : Exception
        {
            public Failure(string message) : base(message) { }
        }

        // Runs the work on the next frame and delivers its result or error; the connection and login are checked then.
        private static void Reply<T>(bool needsLogin, Func<T> work, Action<T> resultCallback, Action<PlayFabError> errorCallback)
        {
            Host.Later(() =>
            {
                string error = null;
                T result = default(T);
                if (PlayFabServer.Offline) { error = "connection lost"; }
                else if (needsLogin && PlayFabServer.Current == null) { error = "not logged in"; }
                else
                {
                    try { result = work(); }
                    catch (Failure f) { error = f.Message; }
                }
                if (error != null && errorCallback != null) { errorCallback(new PlayFabError { ErrorMessage = error }); }
                else if (error == null && resultCallback != null) { resultCallback(result); }
            });
        }

        /// <summary>
        /// PlayFabSettings.TitleId is never checked, though the real SDK requires a title id before
        /// any login.
        /// </summary>
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Reply(false, () =>
            {
                if (string.IsNullOrEmpty(request.CustomId)) { throw new Failure("missing custom id"); }
                PlayFabServer.Account account = PlayFabServer.Accounts.FirstOrDefault(a => a.CustomId == request.CustomId);
                if (account == null)
                {
                    if (!request.CreateAccount) { throw new Failure("account not found"); }
                    // Ids follow the creation count, so they are unique among the accounts held.
                    ulong number = 0x5F3A000000000000UL + (ulong)(PlayFabServer.Accounts.Count + 1) * 0x9E3779B1UL;
                    account = new PlayFabServer.Account { PlayFabId = number.ToString("X16"), CustomId = request.CustomId };
                    PlayFabServer.Accounts.Add(account);
                }
                PlayFabServer.Current = account;
                return new LoginResult { PlayFabId = account.PlayFabId };
            }, resultCallback, errorCallback);
        }

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Reply(true, () =>
            {
                // The Permission field is ignored and no record keeps one, unlike the real
                // service, which stores each key's permission.
                if (request.Data != null)
                {
                    foreach (KeyValuePair<string, string> pair in request.Data)
                    {
                        PlayFabServer.Current.Data[pair.Key] = new UserDataRecord { Value = pair.Value };
                    }
                }
                return new UpdateUserDataResult();
            }, resultCallback, errorCallback);
        }

        public static void GetPlayerCombinedInfo(GetPlayerCombinedInfoRequest request, Action<GetPlayerCombinedInfoResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Reply(true, () =>
            {
                PlayFabServer.Account account = PlayFabServer.Current;
                if (!string.IsNullOrEmpty(request.PlayFabId))
                {
                    account = PlayFabServer.Accounts.FirstOrDefault(a => a.PlayFabId == request.PlayFabId);
                    if (account == null) { throw new Failure("player not found"); }
                }
                // Only account info, profile display name, title data and user data are filled.
                // Inventory, currency, read-only data, character inventory and statistics flags
                // leave their parts null. ShowLocations never fills Locations.
                GetPlayerCombinedInfoRequestParams p = request.InfoRequestParameters ?? new GetPlayerCombinedInfoRequestParams();
                GetPlayerCombinedInfoResultPayload payload = new GetPlayerCombinedInfoResultPayload();
                if (p.GetUserAccountInfo) { payload.AccountInfo = new UserAccountInfo { PlayFabId = account.PlayFabId }; }
                if (p.GetPlayerProfile)
                {
                    payload.PlayerProfile = new PlayerProfileModel();
                    if (p.ProfileConstraints != null && p.ProfileConstraints.ShowDisplayName) { payload.PlayerProfile.DisplayName = account.DisplayName; }
                }
                if (p.GetTitleData) { payload.TitleData = new Dictionary<string, string>(PlayFabServer.TitleData ?? new Dictionary<string, string>()); }
                if (p.GetUserData)
                {
                    payload.UserData = account.Data.ToDictionary(d => d.Key, d => new UserDataRecord { Value = d.Value.Value });
                }
                return new GetPlayerCombinedInfoResult { InfoResultPayload = payload };
            }, resultCallback, errorCallback);
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Reply(true, () =>
            {
                string name = request.DisplayName;
                if (name == null || name.Length < 3 || name.Length > 25) { throw new Failure("display name must be 3 to 25 characters"); }
                bool taken = PlayFabServer.Accounts.Any(a => a != PlayFabServer.Current && string.Equals(a.DisplayName, name, StringComparison.OrdinalIgnoreCase));
                if (taken) { throw new Failure("display name not available"); }
                PlayFabServer.Current.DisplayName = name;
                return new UpdateUserTitleDisplayNameResult { DisplayName = name };
            }, resultCallback, errorCallback);
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Reply(true, () =>
            {
                // OrderByDescending is stable, so ties keep creation order.
                List<PlayFabServer.Account> ranked = PlayFabServer.Accounts
                    .Where(a => request.StatisticName != null && a.Stats.ContainsKey(request.StatisticName))
                    .OrderByDescending(a => a.Stats[request.StatisticName]).ToList();
                int start = Math.Max(0, request.StartPosition);
                // Defaults to 100 with no upper cap, while the real service defaults to 10 and
                // caps the count at 100.
                int count = Math.Max(0, request.MaxResultsCount ?? 100);
                List<PlayerLeaderboardEntry> entries = new List<PlayerLeaderboardEntry>();
                for (int i = start; i < ranked.Count && entries.Count < count; i++)
                {
                    entries.Add(new PlayerLeaderboardEntry { PlayFabId = ranked[i].PlayFabId, DisplayName = ranked[i].DisplayName, StatValue = ranked[i].Stats[request.StatisticName], Position = i });
                }
                // Always the next Monday at midnight UTC, while the real service derives this from
                // the statistic's reset frequency and gives null when it has none.
                return new GetLeaderboardResult { Leaderboard = entries, NextReset = NextMonday(DateTime.UtcNow) };
            }, resultCallback, errorCallback);
        }

        private static DateTime NextMonday(DateTime now)
        {
            int days = ((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7;
            if (days == 0) { days = 7; }
            return DateTime.SpecifyKind(now.Date.AddDays(days), DateTimeKind.Utc);
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Reply(true, () =>
            {
                if (request.Statistics != null)
                {
                    foreach (StatisticUpdate update in request.Statistics)
                    {
                        if (update == null || string.IsNullOrEmpty(update.StatisticName)) { throw new Failure("missing statistic name"); }
                        // Each value overwrites the last, with no per-statistic aggregation such
                        // as max or sum, which the real service applies.
                        PlayFabServer.Current.Stats[update.StatisticName] = update.Value;
                    }
                }
                return new UpdatePlayerStatisticsResult();
            }, resultCallback, errorCallback);
        }

        public static void GetPlayerStatistics(GetPlayerStatisticsRequest request, Action<GetPlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Reply(true, () =>
            {
                Dictionary<string, int> stats = PlayFabServer.Current.Stats;
                IEnumerable<string> names = request.StatisticNames ?? stats.Keys.ToList();
                List<StatisticValue> values = names.Where(n => n != null && stats.ContainsKey(n)).Distinct()
                    .Select(n => new StatisticValue { StatisticName = n, Value = stats[n] }).ToList();
                return new GetPlayerStatisticsResult { Statistics = values };
            }, resultCallback, errorCallback);
        }
    }
}

namespace PlayFab.ClientModels
{
    public enum UserDataPermission { Private, Public }

    public class LoginWithCustomIDRequest { public string CustomId; public bool CreateAccount; }
    public class LoginResult { public string PlayFabId; }

    public class UserDataRecord { public string Value; }
    public class UpdateUserDataRequest { public Dictionary<string, string> Data; public UserDataPermission? Permission; }
    public class UpdateUserDataResult { }

    public class PlayerProfileViewConstraints { public bool ShowLocations; public bool ShowAvatarUrl; public bool ShowDisplayName; }
    public class GetPlayerCombinedInfoRequestParams
    {
        public bool GetPlayerProfile, GetUserAccountInfo, GetUserInventory, GetUserVirtualCurrency, GetUserData;
        public bool GetUserReadOnlyData, GetCharacterInventories, GetTitleData, GetPlayerStatistics;
        public PlayerProfileViewConstraints ProfileConstraints;
    }
    public class GetPlayerCombinedInfoRequest { public string PlayFabId; public GetPlayerCombinedInfoRequestParams InfoRequestParameters; }
    public class UserAccountInfo { public string PlayFabId; }
    public class LocationModel { public string CountryCode; }
    public class PlayerProfileModel { public string DisplayName; public List<LocationModel> Locations; }
    public class GetPlayerCombinedInfoResultPayload
    {
        public UserAccountInfo AccountInfo;
        public PlayerProfileModel PlayerProfile;
        public Dictionary<string, string> TitleData;
        public Dictionary<string, UserDataRecord> UserData;
    }
    public class GetPlayerCombinedInfoResult { public GetPlayerCombinedInfoResultPayload InfoResultPayload; }

    public class UpdateUserTitleDisplayNameRequest { public string DisplayName; }
    public class UpdateUserTitleDisplayNameResult { public string DisplayName; }

    public class GetLeaderboardRequest { public string StatisticName; public int StartPosition; public int? MaxResultsCount; }
    public class PlayerLeaderboardEntry { public string PlayFabId; public string DisplayName; public int StatValue; public int Position; }
    public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; public DateTime? NextReset; }

    public class StatisticUpdate { public string StatisticName; public int Value; }
    public class UpdatePlayerStatisticsRequest { public List<StatisticUpdate> Statistics; }
    public class UpdatePlayerStatisticsResult { }
    public class StatisticValue { public string StatisticName; public int Value; }
    public class GetPlayerStatisticsRequest { public List<string> StatisticNames; }
    public class GetPlayerStatisticsResult { public List<StatisticValue> Statistics; }
}
