/*
 * Plays matches through the driver: tests sign in and start a game, then send touches, finger
 * moves, releases and waits, and read health and ammunition labels, the player and computer
 * objects, and saved points. Most start from StartComputerMatch, which has already waited out the
 * search for a human opponent. Several first hold the computer's fire, so that only the player's
 * shots change health. Some overwrite ammunition or health counters directly to reach an ending in
 * one shot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class MatchTests : Driver
{
    /// <summary>
    /// Opponent is looked up by name on each use, so it is null until the computer opponent has
    /// been spawned; the matchmaking tests rely on that.
    /// </summary>
    static PlayerScript Mine => GameManagerScript.instance.P1;
    static GameObject Opponent => GameObject.Find("Opponent");

    /// <summary>The computer stops firing, and its shots in flight land, so only the player's shots fly.</summary>
    void HoldComputerFire()
    {
        Opponent.GetComponent<PlayerAI>().IsShot = false;
        Do("wait 1");
    }

    [Fact]
    public void AloneInRoomForTenSecondsStartsComputerMatch()
    {
        SignIn();
        Do("click StartGameButton", "wait 0.1");
        // Alone in a fresh room, this client is master with one player, and the countdown message
        // is shown.
        Assert.Contains("ConnectionText: Wait 10s for Other Player ...", Screen);
        Assert.True(PhotonNetwork.IsMasterClient);
        Assert.Equal(1, PhotonNetwork.CurrentRoom.PlayerCount);
        // After 9.4 s of waiting there is still no opponent. Half a second later the computer
        // match has started, the room has been left and the versus text is gone.
        Do("wait 9.3");
        Assert.Null(Opponent);
        Do("wait 0.5");
        Assert.NotNull(Opponent);
        // The player's object takes the account name, and the fire button is on screen.
        Assert.Equal("Alice", Mine.gameObject.name);
        Assert.Contains("[Fire]", Screen);
        Assert.DoesNotContain("VS: VS", Screen);
        Assert.False(PhotonNetwork.InRoom);
    }

    [Fact]
    public void LaterMatchInSameRunShowsStatusesAndStartsComputerMatch()
    {
        StartComputerMatch();
        // Waiting 15 s ends the first match and continue returns to the menu. The second search
        // then shows one status per second, and after 1 + 1 + 1 + 7 = 10 s the computer match
        // starts again outside any room.
        Do("wait 15", "click ContinueButton", "click StartGameButton", "wait 1");
        Assert.Equal("Alice Connection Master", Text("ConnectionText"));
        Do("wait 1");
        Assert.Equal("Alice Join Lobby", Text("ConnectionText"));
        Do("wait 1");
        Assert.Equal("Wait 10s for Other Player ...", Text("ConnectionText"));
        Assert.Null(Opponent);
        Do("wait 7");
        Assert.NotNull(Opponent);
        Assert.False(PhotonNetwork.InRoom);
    }

    [Fact]
    public void ComputerMatchSetsUpFightersAndControls()
    {
        StartComputerMatch();
        // Both fighters start at 10 health and the second name comes from the computer-opponent
        // list. The fire button sits on the R_F marker, and each fighter stands at its configured
        // x position.
        Assert.Equal("Alice", Text("P1"));
        Assert.Contains(Text("P2"), ContryName.NameOnlineAI);
        Assert.Equal("10", Text("Player1Txt"));
        Assert.Equal("10", Text("Player2Txt"));
        Assert.Equal(GameObject.Find("R_F").transform.position, GameObject.Find("Fire").transform.position);
        Assert.Equal(GameManagerScript.instance.Player1Pos.x, Mine.transform.position.x);
        Assert.Equal(GameManagerScript.instance.Player2Pos.x, Opponent.transform.position.x);

        // Dragging to pixel height 800 maps to world y (800 - 540) / 108, about 2.41, and the name
        // label follows at pixel height 800.
        Do("touch TouchPanel", "move 800", "release");
        Assert.Equal((800 - 540) / 108f, Mine.transform.position.y, 2);
        Assert.Equal(800, GameObject.Find("P1").transform.position.y, 1);
        // Touching a weapon icon switches weapons, and one Kar shot takes its count from 100 to
        // 99.
        Do("touch AK", "release");
        Assert.Equal(MetaData.Arms.AK47, Mine.Arms);
        Do("touch KAR", "release");
        Assert.Equal(MetaData.Arms.KAR98, Mine.Arms);
        Do("touch Fire", "release");
        Assert.Equal("99", Text("Kartxt"));
    }

    [Fact]
    public void KarFiresOncePerPress()
    {
        StartComputerMatch();
        // Holding fire for a second still fires the Kar only once; a second press fires again,
        // taking it from 99 to 98.
        Do("touch Fire", "wait 1", "release");
        Assert.Equal("99", Text("Kartxt"));
        Do("touch Fire", "release");
        Assert.Equal("98", Text("Kartxt"));
    }

    [Fact]
    public void AkRepeatsWhileHeldWithCooldown()
    {
        StartComputerMatch();
        Do("touch AK", "release", "touch Fire", "wait 1", "release");
        // The finger is down for 1.2 s of game time: a shot every 8 steps of 0.02 s.
        Assert.Equal("92", Text("AKtxt"));
        // 60 steps, with a shot on the first step and every eighth after it, give 8 shots, taking
        // 100 to 92; the unselected Kar keeps all 100.
        Assert.Equal("100", Text("Kartxt"));
    }

    [Fact]
    public void NoShotWithoutAmmo()
    {
        StartComputerMatch();
        // With the Kar emptied directly, a press fires nothing: the label still reads 100 and the
        // count stays at 0 rather than going below.
        Mine.CountKar = 0;
        Do("touch Fire", "release");
        Assert.Equal("100", Text("Kartxt"));
        Assert.Equal(0, Mine.CountKar);
    }

    [Fact]
    public void HitsCostTwoForKarAndOneForAkButNeverTheShooter()
    {
        StartComputerMatch();
        HoldComputerFire();
        string health = Text("Player1Txt");
        // A Kar hit takes the computer from 10 to 8, and a single AK shot takes it from 8 to 7.
        // The waits let the shots land, and the player's own health reading does not change.
        Do("touch Fire", "release", "wait 1");
        Assert.Equal("8", Text("Player2Txt"));
        Do("touch AK", "release", "touch Fire", "release", "wait 2");
        Assert.Equal("7", Text("Player2Txt"));
        Assert.Equal(health, Text("Player1Txt"));
    }

    [Fact]
    public void ComputerFollowsFiresAndSeesPlayerAtItsCorners()
    {
        StartComputerMatch();
        // After the player moves to pixel height 800 and waits 3 s, the computer stands at the
        // same height to two decimals and has already hit the player.
        Do("touch TouchPanel", "move 800", "release", "wait 3");
        Assert.Equal(Mine.transform.position.y, Opponent.transform.position.y, 2);
        Assert.NotEqual("10", Text("Player1Txt"));

        // Behind on health it defends: once a corner ray sees the player it jumps to a whole height.
        HoldComputerFire();
        GameManagerScript.instance.Player2 = GameManagerScript.instance.Player1 - 1;
        PlayerAI ai = Opponent.GetComponent<PlayerAI>();
        // The move to 648 is (648 - 540) / 108 = 1 world unit; before it, no corner ray sees the
        // player.
        Assert.False(ai.ChickInAreaCorner());
        Do("touch TouchPanel", "move 648", "release"); // one unit up: level with the top corner
        Assert.True(ai.ChickInAreaCorner());
        List<float> heights = new List<float>();
        // Fifty single steps are sampled, and at least one height must be a whole number, to
        // within 0.001, between -4 and 3.
        for (int i = 0; i < 50; i++)
        {
            Do("wait 0");
            heights.Add(Opponent.transform.position.y);
        }
        Assert.Contains(heights, y => Math.Abs(y - Math.Round(y)) < 0.001 && y >= -4 && y <= 3);
    }

    [Fact]
    public void SoundEffectButtonSilencesGuns()
    {
        StartComputerMatch();
        HoldComputerFire();
        // The gun sound is stopped by hand after the toggle, so isPlaying reflects only the next
        // shot: silent while effects are off, playing once they are back on.
        Do("wait 1", "click SoundEffectButton");
        GameManager.instance.SoundManager.Gun1.Stop();
        Do("touch Fire", "release");
        Assert.False(GameManager.instance.SoundManager.Gun1.isPlaying);
        Do("click SoundEffectButton", "touch Fire", "release");
        Assert.True(GameManager.instance.SoundManager.Gun1.isPlaying);
    }

    [Fact]
    public void VersusPanelAnimationLoops()
    {
        SignIn();
        Do("click StartGameButton");
        // Forty samples 0.05 s apart cover 2 s. The lowest must lie between 600 and 610, and the
        // height must rise between samples at least twice, showing the animation restarting.
        Transform vs = GameObject.Find("VS").transform;
        List<float> heights = new List<float>();
        for (int i = 0; i < 40; i++)
        {
            heights.Add(vs.position.y);
            Do("wait 0.05");
        }
        Assert.InRange(heights.Min(), 600, 610);
        int restarts = heights.Zip(heights.Skip(1), (a, b) => b > a).Count(up => up);
        Assert.True(restarts >= 2);
    }

    [Fact]
    public void LostMatchAddsLoserPointsAndReturnsToMainWithThem()
    {
        StartComputerMatch();
        // Doing nothing for 15 s loses the match, which adds 5 points, both shown and stored.
        Do("wait 15");
        Assert.Equal("<color=red>Mission Fail</color>", Text("WinnerName"));
        Assert.Equal("+5", Text("Ptxt"));
        Assert.Equal("5", PlayerPrefs.GetString("LegaResult"));
        // A second press of the ad button shows no second ad: exactly one output line starts with
        // the ad marker.
        Do("click WatchAdsButton", "click WatchAdsButton");
        Assert.Single(printed.ToString().Split('\n'), l => l.StartsWith("(ad "));
        // Back on the menu, the points read 5 and this player heads the board in cyan.
        Do("click ContinueButton", "wait 0.1");
        Assert.Equal("P 5", Text("PTxt"));
        Assert.Equal("<color=cyan>* Alice *</color>", Text("TopPlayer1/NameplayerTxt"));
        Assert.Equal("<color=white>P</color> 5", Text("TopPlayer1/valueTxt"));
    }

    [Fact]
    public void WonMatchAddsWinnerPoints()
    {
        StartComputerMatch();
        HoldComputerFire();
        // Leaving the computer at 2 means one Kar hit, which costs 2, ends the match. A win adds
        // 15, and the close button returns to the menu showing them.
        Opponent.GetComponent<PlayerScript>().HitValue = 2;
        Do("touch Fire", "release", "wait 1");
        Assert.Equal("You Win", Text("WinnerName"));
        Assert.Equal("+15", Text("Ptxt"));
        Do("click CloseButton");
        Assert.Equal("P 15", Text("PTxt"));
    }

    [Fact]
    public void WinningShotThatEmptiesOwnWeaponsEndsMatchOnce()
    {
        StartComputerMatch();
        HoldComputerFire();
        Opponent.GetComponent<PlayerScript>().HitValue = 2;
        // The winning shot also spends the last round of both weapons. The stored 15 shows the
        // match ended once, as a win, with no loss points added.
        Mine.CountKar = 1;
        Mine.CountAK = 0;
        Do("touch Fire", "release", "wait 1");
        Assert.Equal("You Win", Text("WinnerName"));
        Assert.Equal("15", PlayerPrefs.GetString("LegaResult"));
    }

    [Fact]
    public void EmptyWeaponsLoseOnNextHit()
    {
        StartComputerMatch();
        HoldComputerFire();
        // With one AK round and no Kar, the hit takes the computer to 9. With both weapons then
        // empty, the match is lost even though the computer's fire is held.
        Mine.CountKar = 0;
        Mine.CountAK = 1;
        Do("touch AK", "release", "touch Fire", "release", "wait 2");
        Assert.Equal("9", Text("Player2Txt"));
        Assert.Equal("<color=red>Mission Fail</color>", Text("WinnerName"));
    }
}
