/*
 * Matchmakes a two-player Photon match and falls back to a local game against the AI.
 * OnConnectedToMaster sets the nickname and joins the lobby, OnJoinedLobby tries a random room,
 * and a failed join creates a two-seat room. When the room is full it is closed, and StartGame
 * gets the master client to run RPC_StartInstance on every client, each spawning its own networked
 * player. If no second player arrives within 10 seconds, InstancePlayerWithAI builds a local match
 * and the client leaves Photon.
 */
using PlayFab.ClientModels;
using Photon.Pun;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Photon.Realtime;
public class SyncPlayers : MonoBehaviourPunCallbacks
{
    #region GameObject
    public Text ConnectionText;
    public PhotonView photonView;
    public GameObject VSUI;

    #endregion
    // Start is called before the first frame update
    void Start()
    {
        photonView = GetComponent<PhotonView>();
    }
    public void StartConnection()
    {
        ConnectionText.text = $"{PlayerPrefs.GetString("PlayerName")} Start Connection";
        // The flag lives on InitializerManager and is set after the first connect, so later calls
        // skip Photon and run CheatCorotine: scripted status texts over 1+1+1+7 = 10 seconds, then
        // an AI match.
        if (!InitializerManager.instance.UsePhotonOnceCozBug)
        {
            PhotonNetwork.ConnectUsingSettings();
            InitializerManager.instance.UsePhotonOnceCozBug = true;
        }
        else
        {
            StartCoroutine(CheatCorotine());
        }

    }

    public IEnumerator CheatCorotine()
    {
        yield return new WaitForSeconds(1);
        ConnectionText.text = $"{PlayerPrefs.GetString("PlayerName")} Connection Master";
        yield return new WaitForSeconds(1);
        ConnectionText.text = $"{PlayerPrefs.GetString("PlayerName")} Join Lobby";
        yield return new WaitForSeconds(1);
        ConnectionText.text = $"Wait 10s for Other Player ...";
        yield return new WaitForSeconds(7);
        InstancePlayerWithAI();
        VSUI.gameObject.SetActive(false);
    }
    #region Photon
    public override void OnConnectedToMaster()
    {
        base.OnConnectedToMaster();
        ConnectionText.text = $"{PlayerPrefs.GetString("PlayerName")} Connection Master";
        PhotonNetwork.AutomaticallySyncScene = false;
        PhotonNetwork.NickName = PlayerPrefs.GetString("PlayerName");
        PhotonNetwork.JoinLobby(TypedLobby.Default);

    }
    public override void OnDisconnected(DisconnectCause cause)
    {
        base.OnDisconnected(cause);
    }

    public override void OnJoinedLobby()
    {
        base.OnJoinedLobby();
        ConnectionText.text = $"{PlayerPrefs.GetString("PlayerName")} Join Lobby";
        PhotonNetwork.JoinRandomRoom();
    }
    public override void OnJoinRandomFailed(short returnCode, string message)
    {
        base.OnJoinRandomFailed(returnCode, message);
        RoomOptions options = new RoomOptions();
        options.IsVisible = true;
        options.MaxPlayers = 2;
        // The room name is the PlayFab id followed by the player name. JoinOrCreateRoom joins an
        // existing room with that name instead of failing.
        string RoomName = QuabeLorAPIServer.instance.InfoPlayerPayload.AccountInfo.PlayFabId + GameManager.Player.NamePlayer;

        PhotonNetwork.JoinOrCreateRoom(RoomName, options, TypedLobby.Default);
    }
    public override void OnJoinedRoom()
    {
        base.OnJoinedRoom();
        // The client whose join fills the room starts the game, while the room's first client is
        // still waiting in WaitSecondPlayerToJoin.
        if (PhotonNetwork.CurrentRoom.PlayerCount == 2)
        {
            PhotonNetwork.CurrentRoom.IsOpen = false;
            StartGame();
        }
        else
        {
            // Started by name so the StopCoroutine(string) calls in OnDestroy and OnDisable can
            // stop it.
            StartCoroutine("WaitSecondPlayerToJoin");
        }

    }

    public IEnumerator WaitSecondPlayerToJoin()
    {
        ConnectionText.text = "Wait 10s for Other Player ...";
        yield return new WaitForSeconds(10);
        if (PhotonNetwork.CurrentRoom.PlayerCount < 2)
        {
            InstancePlayerWithAI();
            VSUI.gameObject.SetActive(false);
            // The AI match is already spawned locally; after that, this client removes its
            // networked objects and leaves the room, lobby and server.
            PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.LocalPlayer);
            PhotonNetwork.LeaveRoom();
            PhotonNetwork.LeaveLobby();
            PhotonNetwork.Disconnect();
        }
        else
        {
            PhotonNetwork.CurrentRoom.IsOpen = false;
            StartGame();
        }
    }


    public void StartGame()
    {
        // Sent to Others, so it reaches the master only when a non-master calls it;
        // RPC_LoadGameOthers ignores it on any other client.
        photonView.RPC(MetaData.ConstVariable.RPC_LoadGameOthers, RpcTarget.Others);
    }
    [PunRPC]
    public void RPC_LoadGameOthers()
    {
        if (PhotonNetwork.IsMasterClient)
            InstancePlayers();
    }
    public void InstancePlayers()
    {
        photonView.RPC(MetaData.ConstVariable.RPC_StartInstance, RpcTarget.AllBuffered);
    }
    [PunRPC]
    public void RPC_StartInstance()
    {
        VSUI.gameObject.SetActive(false);

            // Each client spawns only its own player through Photon. The master uses Player1Pos
            // and the other client uses Player2Pos, turned 180 degrees on y to face it.
            if (PhotonNetwork.IsMasterClient)
            {
                PhotonNetwork.Instantiate(Path.Combine("Prefabs", "Player"),
                                          GameManagerScript.instance.Player1Pos,
                                          Quaternion.Euler(0, 0, 0));
            }
            else
            {
                PhotonNetwork.Instantiate(Path.Combine("Prefabs", "Player"),
                                          GameManagerScript.instance.Player2Pos,
                                          Quaternion.Euler(0, 180, 0));
            }

 


    }

    public void InstancePlayerWithAI()
    {
        // This is set before the copies' Start runs, so PlayerScript.Start takes its AI branch.
        GameManagerScript.instance.isAI = true;
        GameObject Mine = Instantiate(GameManagerScript.instance.Player.gameObject,
                                 GameManagerScript.instance.Player1Pos,
                                 Quaternion.Euler(0, 0, 0));
        // Giving the local copy Player makes PlayerScript read touches for it whichever way IsMine
        // turns out.
        Mine.GetComponent<PlayerScript>().Player = GameManager.Player;

        GameObject AI = Instantiate(GameManagerScript.instance.Player.gameObject,
                        GameManagerScript.instance.Player2Pos,
                        Quaternion.Euler(0, 180, 0));
        AI.gameObject.name = "Opponent";

        AI.GetComponent<PlayerAI>().enabled = true;
        // Disabled before its first frame, so PlayerScript's Start and FixedUpdate never run on
        // the AI copy and PlayerAI controls it.
        AI.GetComponent<PlayerScript>().enabled = false;
    }
    #endregion
    void OnDestroy()
    {
        StopCoroutine("WaitSecondPlayerToJoin");
    }
    public override void OnDisable()
    {
        StopCoroutine("WaitSecondPlayerToJoin");
    }
}
