/*
 * Drives the online duel through a fake Photon server that can add remote players, deliver RPCs,
 * spawn their fighters and record what this client sends or buffers. Most tests start from the
 * shared setup in which the local client opens a room, a remote player joins and asks the master
 * to load the game. The tests then check the room state, where each fighter is spawned, how shots
 * and hits reach the other client, the order of the view's serialized fields, and how a finished
 * duel is handled.
 */
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

public class OnlineTests : Driver
{
    static PhotonView Sync => Find<PhotonView>("SyncPlayers");

    /// <summary>Alone in its room, this client is joined by Bob, who tells the master to start.</summary>
    Player JoinedByBob()
    {
        // The remote player is added only after Start is clicked, so here the local client opens
        // the room and is its master.
        SignIn();
        Do("click StartGameButton", "wait 0.1");
        Player bob = PhotonServer.AddRemotePlayer("Bob");
        PhotonServer.DeliverRpc(Sync, "RPC_LoadGameOthers");
        // A zero wait lets the delivered RPC run before the test goes on.
        Do("wait 0");
        return bob;
    }

    [Fact]
    public void JoiningBobsRoomClosesItAndMastersStartMakesOurFighter()
    {
        SignIn();
        // The remote player is added before Start, so the local client joins that room instead of
        // opening one and is not its master.
        PhotonServer.AddRemotePlayer("Bob");
        Do("click StartGameButton", "wait 0.1");
        Assert.Equal(2, PhotonNetwork.CurrentRoom.PlayerCount);
        Assert.False(PhotonNetwork.CurrentRoom.IsOpen);
        Assert.False(PhotonNetwork.IsMasterClient);
        Assert.Contains("RPC_LoadGameOthers", PhotonServer.Sent);

        PhotonServer.DeliverRpc(Sync, "RPC_StartInstance");
        Do("wait 0");
        GameObject mine = GameObject.Find("Alice");
        Assert.True(mine.GetComponent<PhotonView>().IsMine);
        // The joining client is the second player: it spawns at Player2Pos and faces left, so
        // right.x is -1.
        Assert.Equal(GameManagerScript.instance.Player2Pos.x, mine.transform.position.x);
        Assert.Equal(-1, mine.transform.right.x);
        Assert.Equal("Alice", Text("P2"));
        // The fire button is placed on the L_F anchor.
        Assert.Equal(GameObject.Find("L_F").transform.position, GameObject.Find("Fire").transform.position);
        Assert.DoesNotContain("VS: VS", Screen);
    }

    [Fact]
    public void BobJoiningDuringWaitStartsDuelInsteadOfComputerMatch()
    {
        JoinedByBob();
        Assert.Contains("RPC_StartInstance", PhotonServer.Sent);
        Assert.Equal(GameManagerScript.instance.Player1Pos.x, GameObject.Find("Alice").transform.position.x);
        // Even after ten seconds no computer opponent is spawned, and the room stays closed.
        Do("wait 10");
        Assert.Null(GameObject.Find("Opponent"));
        Assert.True(PhotonNetwork.InRoom);
        Assert.False(PhotonNetwork.CurrentRoom.IsOpen);
    }

    [Fact]
    public void ShotsAndHitsReachEveryClient()
    {
        Player bob = JoinedByBob();
        GameObject bobs = PhotonServer.Instantiate(bob, Example.PlayerPrefab, GameManagerScript.instance.Player2Pos, Quaternion.Euler(0, 180, 0));
        Do("wait 0");
        Assert.Equal("Bob", Text("P2"));

        // Each shot spends one rifle round, so the count drops from 100 to 99.
        Do("touch Fire", "release");
        Assert.Contains("RPC_Shot", PhotonServer.Sent);
        // Shots are sent but not kept in the room buffer.
        Assert.DoesNotContain("RPC_Shot", PhotonServer.Buffered);
        Assert.Equal("99", Text("Kartxt"));
        Do("wait 1");
        // A rifle hit costs 2, so the remote fighter drops from 10 to 8 and its label follows.
        Assert.Equal(8, bobs.GetComponent<PlayerScript>().HitValue);
        Assert.Equal("8", Text("Player2Txt"));
        Assert.Contains("RPC_HitValue", PhotonServer.Sent);

        // Bob picked the AK47: his shot carries it, so his copy here spends AK ammo and the hit costs 1.
        PhotonServer.DeliverRpc(bobs.GetComponent<PhotonView>(), "RPC_Shot", (int)MetaData.Arms.AK47);
        Assert.Equal((99, 100), (bobs.GetComponent<PlayerScript>().CountAK, bobs.GetComponent<PlayerScript>().CountKar));
        // The remote shot spent AK ammo on its own copy, so the local rifle count stays 99.
        Assert.Equal("99", Text("Kartxt"));
        Do("wait 2");
        Assert.Equal("9", Text("Player1Txt"));

        float bobsHeight = bobs.transform.position.y;
        // A touch-drag moves only the local fighter; the remote copy keeps its height.
        Do("touch TouchPanel", "move 800", "release");
        Assert.Equal(bobsHeight, bobs.transform.position.y);
        Assert.NotEqual(bobsHeight, GameObject.Find("Alice").transform.position.y);
    }

    [Fact]
    public void SerializedViewCarriesHealthAndAmmoInWriteOrder()
    {
        Player bob = JoinedByBob();
        PlayerScript mine = GameObject.Find("Alice").GetComponent<PlayerScript>();
        PlayerScript copy = PhotonServer.Instantiate(bob, Example.PlayerPrefab, GameManagerScript.instance.Player2Pos, Quaternion.Euler(0, 180, 0)).GetComponent<PlayerScript>();
        mine.HitValue = 7;
        mine.CountKar = 40;
        mine.CountAK = 60;
        // A write-mode stream is filled by the owner, then its bytes feed a read-mode stream on
        // the copy, so both must use the same field order or values land in the wrong fields.
        PhotonStream written = new PhotonStream(true, null);
        mine.OnPhotonSerializeView(written, new PhotonMessageInfo());
        copy.OnPhotonSerializeView(new PhotonStream(false, written.ToArray()), new PhotonMessageInfo());
        Assert.Equal((7, 40, 60), (copy.HitValue, copy.CountKar, copy.CountAK));
    }

    [Fact]
    public void DuelEndsWithResultAndContinueLeavesRoom()
    {
        Player bob = JoinedByBob();
        GameObject bobs = PhotonServer.Instantiate(bob, Example.PlayerPrefab, GameManagerScript.instance.Player2Pos, Quaternion.Euler(0, 180, 0));
        // With health at 2, one rifle hit at cost 2 ends the duel.
        bobs.GetComponent<PlayerScript>().HitValue = 2;
        Do("wait 0", "touch Fire", "release", "wait 1");
        Assert.Equal("You Win", Text("WinnerName"));
        // The win stores 15 under LegaResult, which the menu shows as "P 15" after leaving the
        // room.
        Assert.Equal("15", PlayerPrefs.GetString("LegaResult"));
        Do("click ContinueButton");
        Assert.False(PhotonNetwork.InRoom);
        Assert.Equal("P 15", Text("PTxt"));
    }
}
