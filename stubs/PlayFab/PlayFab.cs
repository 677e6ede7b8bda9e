// Stand-in for PlayFab: title data from $PLAYFAB_TITLES/<TitleId>.json; accounts in memory; no user data is kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using PlayFab.ClientModels;

namespace PlayFab;

public static class PlayFabSettings { public static string TitleId; }

public class PlayFabError
{
    public string ErrorMessage;

    public string GenerateErrorReport() => ErrorMessage;
}

public static class PlayFabClientAPI
{
    static Dictionary<string, string> accounts = new();

    static string TitleFile => Path.Combine(Environment.GetEnvironmentVariable("PLAYFAB_TITLES") ?? "stubs/PlayFab", PlayFabSettings.TitleId + ".json");

    /// <summary>
    /// Callbacks run at once, before the call returns, whereas the real PlayFab client returns
    /// first and calls back later.
    /// </summary>
    public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
    {
        if (!File.Exists(TitleFile) || !request.CreateAccount && !accounts.ContainsKey(request.CustomId))
        {
            errorCallback(new PlayFabError { ErrorMessage = File.Exists(TitleFile) ? "Account not found" : "Invalid title id " + PlayFabSettings.TitleId });
            return;
        }
        accounts.TryAdd(request.CustomId, Guid.NewGuid().ToString("N"));
        resultCallback(new LoginResult { PlayFabId = accounts[request.CustomId] });
    }

    public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback)
    {
        resultCallback(new GetTitleDataResult { Data = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(TitleFile)) });
    }

    /// <summary>
    /// Every lookup fails here, whereas real PlayFab returns info for an account that exists.
    /// </summary>
    public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> resultCallback, Action<PlayFabError> errorCallback)
    {
        errorCallback(new PlayFabError { ErrorMessage = "Account not found: " + request.Username });
    }

    public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
    {
        resultCallback(new UpdateUserDataResult());
    }

    public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
    {
        resultCallback(new GetUserDataResult());
    }
}
