/*
 * Checks the main menu end to end. Each test gets a fresh Driver instance whose constructor
 * restarts the example; the test then issues click, type and wait commands and checks the screen
 * dump, text objects found by name, saved preferences and player state. Tests that need backend
 * data first create accounts with MakeAccount before the menu is opened, either for other devices
 * or for this device's identifier. Parallel runs are off for the assembly, so tests never run side
 * by side over the static host state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Driver
{
    [Fact]
    public void MenuShowsNameAndPointsAndItsDialogs()
    {
        SignIn();
        // SignIn leaves the menu showing the typed name and zero points, written "P 0".
        Assert.Equal("Alice", Text("MainUI/NameplayerTxt"));
        Assert.Equal("P 0", Text("PTxt"));
        // The close button first asks for confirmation. Cancelling must remove the message, and
        // only the later close and OK pair quits.
        Do("click CloseButton");
        Assert.Contains("Do you want really out from", Screen);
        Do("click ButtonCancle");
        Assert.DoesNotContain("TextMessge", Screen);
        Do("click RateUSButton", "click MessageBoxRateUS/ButtonOk");
        // Opening the store page and showing a rewarded ad leave no objects to inspect, so the
        // test reads the lines the host writes to the captured output.
        Assert.Contains("(open https://store.example.com/duel)", printed.ToString());
        Do("click AdsButton");
        Assert.Contains("(ad rewardedVideo)", printed.ToString());
        Do("click CloseButton", "click ButtonOk");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void StartGameWithNameLoadsMatchScene()
    {
        SignIn();
        Do("click StartGameButton");
        // With a name on file, the start button loads the match scene, whose dump begins with its
        // header.
        Assert.StartsWith("== Game ==", Screen);
    }

    [Fact]
    public void WithoutNameMenuAsksForAccount()
    {
        // With no saved name, accepting the privacy prompt asks about an existing account; OK
        // closes that message and opens the name panel.
        Do("click PrivacyBtn");
        Assert.Contains("TextMessge: Do you have account or", Screen);
        Do("click ButtonOk");
        Assert.Contains("[SaveButton]", Screen);
        Assert.DoesNotContain("TextMessge", Screen);
    }

    [Fact]
    public void StartGameWithoutNameOpensNamePanel()
    {
        SignIn();
        // Deleting the account clears the saved name, so starting a game opens the name panel and
        // the menu scene stays loaded.
        Do("click SettingButton", "click DeleteAccount", "click ButtonOk", "click StartGameButton");
        Assert.Contains("[SaveButton]", Screen);
        Assert.StartsWith("== Main ==", Screen);
    }

    [Fact]
    public void ShortOrTakenNameIsRefused()
    {
        // Another device already holds a display name that differs from the second attempt only in
        // letter case.
        MakeAccount("another-device", "Bob");
        Do("click PrivacyBtn", "click ButtonOk", "type Username ab", "click SaveButton");
        Assert.Contains("TextMessge: Your name should to be more than 3 later", Screen);
        // A two-letter name fails the length check. The lowercase attempt is refused as taken, so
        // the expected check ignores case, and neither name is saved.
        Do("click ButtonOk", "type Username bob", "click SaveButton");
        Assert.Contains("TextMessge: There are user by this name", Screen);
        Assert.False(PlayerPrefs.HasKey("PlayerName"));
    }

    [Fact]
    public void GoodNameIsSavedAndPanelCloses()
    {
        Do("click PrivacyBtn", "click ButtonOk", "type Username Alice", "click SaveButton");
        // A valid name goes to preferences, to the player model and to the menu label, with points
        // starting at zero, and the name panel closes.
        Assert.Equal("Alice", PlayerPrefs.GetString("PlayerName"));
        Assert.Equal("Alice", GameManager.Player.NamePlayer);
        Assert.Equal("Alice", Text("MainUI/NameplayerTxt"));
        Assert.Equal("P 0", Text("PTxt"));
        Assert.DoesNotContain("[SaveButton]", Screen);
    }

    [Fact]
    public void RecoverBringsBackDeviceAccountNameWithZeroPoints()
    {
        // The backend account for this device has a name and 40 points. Cancelling the privacy
        // prompt recovers it, and the test expects the name back but the points at 0, both on
        // screen and in the player model.
        MakeAccount(SystemInfo.deviceUniqueIdentifier, "Carol", 40);
        Do("click PrivacyBtn", "click ButtonCancle");
        Assert.Equal("Carol", Text("MainUI/NameplayerTxt"));
        Assert.Equal("P 0", Text("PTxt"));
        Assert.Equal("Carol", PlayerPrefs.GetString("PlayerName"));
        Assert.Equal(0, GameManager.Player.LegaResult);
    }

    [Fact]
    public void RecoverWithoutNameOpensNamePanel()
    {
        // With no account for this device on the backend, recovery has no name to restore and
        // falls back to the name panel.
        Do("click PrivacyBtn", "click ButtonCancle");
        Assert.Contains("[SaveButton]", Screen);
    }

    [Fact]
    public void BoardMarksOwnRowAndPadsMissingRows()
    {
        // Two real players, one of them this device, leave eight of the ten board rows to be
        // padded. The 0.1 s wait lets the backend replies arrive before the board is read.
        MakeAccount("another-device", "Bob", 30);
        MakeAccount(SystemInfo.deviceUniqueIdentifier, "Carol", 20);
        Do("click PrivacyBtn", "wait 0.1");
        // The other player's row is red, this device's row is cyan with stars around the name, and
        // points show as a white P followed by the number.
        Assert.Equal("<color=red>Bob</color>", Text("TopPlayer1/NameplayerTxt"));
        Assert.Equal("<color=white>P</color> 30", Text("TopPlayer1/valueTxt"));
        Assert.Equal("<color=cyan>* Carol *</color>", Text("TopPlayer2/NameplayerTxt"));
        for (int i = 3; i <= 10; i++)
        {
            // Padding rows take names from the computer-opponent list and points from 1 to 9, read
            // as the last word of the value text.
            Assert.Contains(Text($"TopPlayer{i}/NameplayerTxt"), ContryName.NameOnlineAI);
            int points = int.Parse(Text($"TopPlayer{i}/valueTxt").Split(' ').Last());
            Assert.InRange(points, 1, 9);
        }
        Assert.Equal(DateTime.Today.ToString("ddd"), Text("Today"));
        // The countdown is the whole days from today to the next reset, between 0 and 8, printed
        // in yellow; the Today label shows the short weekday name.
        double days = (QuabeLorAPILeaderBored.instance.Player.NextReset.Value - DateTime.Today).TotalDays;
        Assert.InRange(days, 0, 8);
        Assert.Equal($"<color=Yellow>{days}</color> Day", Text("EndDay"));
    }

    [Fact]
    public void FullBoardShowsTenPlainRows()
    {
        // Ten other accounts with 100 - i points (99 for the first, 90 for the tenth) fill the
        // board with no padding and no row for this device, and the names checked show without
        // colour.
        for (int i = 1; i <= 10; i++) MakeAccount("device" + i, "Player" + i, 100 - i);
        Do("click PrivacyBtn", "wait 0.1");
        Assert.Equal("Player1", Text("TopPlayer1/NameplayerTxt"));
        Assert.Equal("Player10", Text("TopPlayer10/NameplayerTxt"));
        Assert.Equal("<color=white>P</color> 90", Text("TopPlayer10/valueTxt"));
    }

    [Fact]
    public void SettingsKeepVolumeWithinBoundsAndMute()
    {
        SignIn();
        Do("click SettingButton");
        // Ten presses up stop at 10 and ten presses down stop at 1, not 0. Each time, the number
        // of active volume bars equals the stored value.
        for (int i = 0; i < 10; i++) Do("click SoundPlusBtn");
        Assert.Equal("10", PlayerPrefs.GetString("VolumeSound"));
        Assert.Equal(10, Find<SettingUI>("SettingUI").ValueVolumSound.Count(v => v.gameObject.activeSelf));
        for (int i = 0; i < 10; i++) Do("click SoundMinusBtn");
        Assert.Equal("1", PlayerPrefs.GetString("VolumeSound"));
        Assert.Equal(1, Find<SettingUI>("SettingUI").ValueVolumSound.Count(v => v.gameObject.activeSelf));
        // Volume 1 on the scale of 10 sets the main source to 0.1, compared to three decimal
        // places.
        Assert.Equal(0.1f, GameManager.instance.SoundManager.MainSound.volume, 3);
        // The sound check mutes every sound source and stores "0" while off; a second press
        // unmutes them all.
        Do("click SoundChecking");
        Assert.Contains("SoundChecking: off", Screen);
        Assert.All(GameManager.instance.SoundManager.AllSound, s => Assert.True(s.mute));
        Assert.Equal("0", PlayerPrefs.GetString("SoundFile"));
        Do("click SoundChecking");
        Assert.All(GameManager.instance.SoundManager.AllSound, s => Assert.False(s.mute));
        // The settings close button is named by path because the menu has another CloseButton.
        Do("click SettingUI/CloseButton");
        Assert.DoesNotContain("[SoundPlusBtn]", Screen);
    }

    [Fact]
    public void WithdrawingConsentClearsEverythingAndPolicyLeadsToNamePanel()
    {
        SignIn();
        // Cancelling the delete prompt keeps the name. Confirming removes both the name and the
        // privacy consent and brings back the privacy button; after consenting again, the menu
        // goes straight to the name panel.
        Do("click SettingButton", "click DeleteAccount", "click ButtonCancle");
        Assert.Equal("Alice", PlayerPrefs.GetString("PlayerName"));
        Do("click DeleteAccount", "click ButtonOk");
        Assert.False(PlayerPrefs.HasKey("PlayerName"));
        Assert.False(PlayerPrefs.HasKey("PrivcyPolicy"));
        Assert.Contains("[PrivacyBtn]", Screen);
        Do("click PrivacyBtn");
        Assert.Contains("[SaveButton]", Screen);
        Assert.DoesNotContain("[PrivacyBtn]", Screen);
    }
}
