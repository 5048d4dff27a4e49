using System.IO;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example as a user does: a fresh start, commands, the screen and the objects.</summary>
public abstract class Driver
{
    protected readonly StringWriter printed = new StringWriter();

    protected Driver()
    {
        Host.Out = printed;
        Example.Start();
    }

    protected string Screen => Example.Screen();

    protected void Do(params string[] commands)
    {
        foreach (string command in commands) Example.Do(command);
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string Text(string name) => Find<Text>(name).text;

    /// <summary>Consent, then a new account named name, back on the main menu.</summary>
    protected void SignIn(string name = "Alice")
    {
        Do("click PrivacyBtn", "click ButtonOk", "type Username " + name, "click SaveButton");
    }

    /// <summary>Signs in and plays until the match against the computer has begun.</summary>
    protected void StartComputerMatch()
    {
        SignIn();
        Do("click StartGameButton", "wait 10.5");
    }

    /// <summary>Another device's account on the backend, made through the client API.</summary>
    protected static void MakeAccount(string customId, string displayName, int? points = null)
    {
        PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = customId, CreateAccount = true }, null, null);
        if (displayName != null)
            PlayFabClientAPI.UpdateUserTitleDisplayName(new UpdateUserTitleDisplayNameRequest { DisplayName = displayName }, null, null);
        if (points != null)
            PlayFabClientAPI.UpdatePlayerStatistics(new UpdatePlayerStatisticsRequest
            {
                Statistics = new System.Collections.Generic.List<StatisticUpdate> { new StatisticUpdate { StatisticName = "LegaResult", Value = points.Value } }
            }, null, null);
        Host.Run(0.1f);
    }
}
