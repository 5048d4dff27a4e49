/*
 * Walks the first launch from the privacy consent screen through PlayFab sign-in to the main menu,
 * against a fake PlayFab server. The tests change that server's state to check the connection
 * error dialog with its reconnect and cancel choices, and the update prompt shown when the title's
 * Version data doesn't allow this build.
 */
using PlayFab;
using UnityEngine;
using Xunit;

public class StartUpTests : Driver
{
    [Fact]
    public void ConsentSignsInAndLoadsMainMenu()
    {
        Assert.Contains("[PrivacyBtn]", Screen);
        Do("click Link");
        Assert.Contains("(open https://privacy.example.com/duel)", printed.ToString());
        Do("click PrivacyBtn");
        Assert.StartsWith("== Main ==", Screen);
        // Consent and first run are stored as "1" strings, and the PlayFab id is kept under
        // PlayId.
        Assert.Equal("1", PlayerPrefs.GetString("PrivcyPolicy"));
        Assert.Equal("1", PlayerPrefs.GetString("FirstRun"));
        Assert.Equal(QuabeLorAPIServer.instance.Playerid.PlayFabId, PlayerPrefs.GetString("PlayId"));
        Assert.Equal("rewardedVideo", QuabeLorAPIServer.instance.SettingGame.AdsMain);
        Assert.False(InitializerManager.instance.Container.activeSelf);
        Assert.Equal("TR", GameManager.Player.Contry);
    }

    [Fact]
    public void UnreachableServerOffersReconnect()
    {
        // With the server offline, sign-in fails and the error dialog appears.
        PlayFabServer.Offline = true;
        Do("click PrivacyBtn");
        Assert.Contains("TextMessge: There is Error with connection by Server", Screen);
        Do("click ButtonOk");
        // After the first OK the dialog's button turns into Reconnect, and once the server is back
        // online a second click reaches the main menu.
        Assert.Contains("TextOkButon: Reconnect", Screen);
        PlayFabServer.Offline = false;
        Do("click ButtonOk");
        Assert.StartsWith("== Main ==", Screen);
    }

    [Fact]
    public void CancelClosesReconnectDialog()
    {
        PlayFabServer.Offline = true;
        Do("click PrivacyBtn", "click ButtonCancle");
        Assert.DoesNotContain("TextMessge", Screen);
        // Cancel closes the dialog and leaves the app on the entry screen.
        Assert.StartsWith("== Entry ==", Screen);
    }

    [Fact]
    public void UnlistedVersionAsksForUpdateWithoutCancel()
    {
        // Replacing the Version title data makes the version check fail.
        PlayFabServer.TitleData["Version"] = "0.9_0.8";
        Do("click PrivacyBtn");
        Assert.Contains("TextMessge: There are update for the game please install from store.", Screen);
        // The update prompt has no cancel button, so OK, which opens the store, is the only way
        // out.
        Assert.DoesNotContain("[ButtonCancle]", Screen);
        Do("click ButtonOk");
        Assert.Contains("(open https://store.example.com/duel)", printed.ToString());
        Assert.StartsWith("== Entry ==", Screen);
    }
}
