/*
 * Reads and writes one PlayFab statistic, the name in
 * MetaData.ConstVariable.PlayFabPlayer.LegaResult. A board request keeps the top ten in Player and
 * then has MainUIScript.instance redraw its rows. A posted value goes out with no reply handling.
 * Reading the player's own value feeds GameManager.Player and then finishes loading. Other scripts
 * reach the component through instance, which Awake sets, so it must have woken first. Errors are
 * logged, except when reading the player's own value, where they go to QuabeLorAPIServer's login
 * failure handler.
 */
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// League board over the PlayFab statistic LegaResult: the top ten, the player's own value and
/// posting a new value.
/// </summary>
public class QuabeLorAPILeaderBored : MonoBehaviour
{
    public static QuabeLorAPILeaderBored instance;
    public GetLeaderboardResult Player;

    private void Awake()
    {
        instance = this;
    }

    public void GetTopPlayerLeague()
    {
        var request = new GetLeaderboardRequest
        {
            StatisticName = MetaData.ConstVariable.PlayFabPlayer.LegaResult,
            StartPosition = 0,
            MaxResultsCount = 10
        };
        PlayFabClientAPI.GetLeaderboard(request, (result) =>
        {
            // Stored before the redraw so fullTopPlayer reads the new board.
            Player = result;
            MainUIScript.instance.fullTopPlayer();
        }, (error) =>
        {
            Debug.Log(error.GenerateErrorReport());
        });
    }

    public void CreatePlayerStatisticDefinition(int value)
    {
        var request = new UpdatePlayerStatisticsRequest
        {
            Statistics = new List<StatisticUpdate>
            {
                new StatisticUpdate { StatisticName = MetaData.ConstVariable.PlayFabPlayer.LegaResult, Value = value }
            }
        };
        PlayFabClientAPI.UpdatePlayerStatistics(request, (result) => { }, (error) =>
        {
            Debug.Log(error.GenerateErrorReport());
        });
    }

    /// <summary>
    /// Reads the player's league value (0 when none), which ends start-up.
    /// </summary>
    public void getmyStatistics()
    {
        var request = new GetPlayerStatisticsRequest
        {
            StatisticNames = new List<string> { MetaData.ConstVariable.PlayFabPlayer.LegaResult }
        };
        PlayFabClientAPI.GetPlayerStatistics(request, (result) =>
        {
            // Cleared first so a value from earlier in the session is not kept.
            GameManager.Player.LegaResult = 0;
            foreach (StatisticValue stat in result.Statistics)
            {
                if (stat.StatisticName == MetaData.ConstVariable.PlayFabPlayer.LegaResult)
                {
                    GameManager.Player.LegaResult = stat.Value;
                }
            }
            // 1 is at or above any earlier progress, so Max keeps 1 and the text reads "Loading
            // 100%".
            InitializerManager.instance.FullAmountLoading(1f);
        }, (error) =>
        {
            QuabeLorAPIServer.instance.OnLoginFailure(error);
        });
    }
}
