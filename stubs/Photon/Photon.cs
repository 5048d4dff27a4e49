// Stand-in for Photon PUN, the multiplayer service: the service runs in process with one local
// client; replies and callbacks arrive on a later frame. PhotonServer is the service side, where
// a test puts a remote player, its fighter and its RPCs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Photon.Realtime
{
    public class Player
    {
        public string NickName;
    }

    public class Room
    {
        public string Name;
        public bool IsOpen = true, IsVisible = true;
        public int MaxPlayers;
        internal List<Player> players = new List<Player>();
        internal Player master;
        public int PlayerCount => players.Count;
    }

    public class RoomOptions
    {
        public bool IsVisible = true;
        public int MaxPlayers;
    }

    public class TypedLobby
    {
        public static readonly TypedLobby Default = new TypedLobby();
    }

    public enum DisconnectCause { None, DisconnectByClientLogic }
}

namespace ExitGames.Client.Photon
{
    public class Hashtable : System.Collections.Hashtable { }
}

namespace Photon.Pun
{
    public enum RpcTarget { All, Others, AllBuffered }

    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute { }

    public struct PhotonMessageInfo { }

    public interface IPunObservable
    {
        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
    }

    /// <summary>Values written in order by the owner and read back in the same order.</summary>
    public class PhotonStream
    {
        readonly List<object> data;
        int next;

        public PhotonStream(bool write, object[] incomingData)
        {
            IsWriting = write;
            data = incomingData == null ? new List<object>() : incomingData.ToList();
        }

        public bool IsWriting { get; }
        public void SendNext(object obj) { data.Add(obj); }
        public object ReceiveNext() => data[next++];
        public object[] ToArray() => data.ToArray();
    }

    public class MonoBehaviourPun : MonoBehaviour { }

    /// <summary>Receives the service's callbacks while enabled.</summary>
    public class MonoBehaviourPunCallbacks : MonoBehaviourPun
    {
        public virtual void OnEnable() { PhotonNetwork.targets.Add(this); }
        public virtual void OnDisable() { PhotonNetwork.targets.Remove(this); }
        public virtual void OnConnectedToMaster() { }
        public virtual void OnDisconnected(DisconnectCause cause) { }
        public virtual void OnJoinedLobby() { }
        public virtual void OnJoinRandomFailed(short returnCode, string message) { }
        public virtual void OnJoinedRoom() { }
    }

    public class PhotonView : MonoBehaviour
    {
        public Player Owner;

        public bool IsMine => Owner != null && Owner == PhotonNetwork.LocalPlayer;

        /// <summary>A target that includes this client runs the [PunRPC] method here; the other players get it through the service.</summary>
        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            if (PhotonNetwork.InRoom && PhotonNetwork.CurrentRoom.PlayerCount > 1) PhotonServer.Sent.Add(methodName);
            if (target == RpcTarget.AllBuffered) PhotonServer.Buffered.Add(methodName);
            if (target != RpcTarget.Others) PhotonServer.DeliverRpc(this, methodName, parameters);
        }
    }

    public static class PhotonNetwork
    {
        internal static List<MonoBehaviourPunCallbacks> targets = new List<MonoBehaviourPunCallbacks>();
        internal static List<Room> rooms = new List<Room>();
        internal static List<(PhotonView view, GameObject obj)> instantiated = new List<(PhotonView, GameObject)>();
        public static Player LocalPlayer { get; private set; } = new Player();
        public static Room CurrentRoom { get; private set; }
        public static bool AutomaticallySyncScene;
        static bool connected;

        public static string NickName { get => LocalPlayer.NickName; set => LocalPlayer.NickName = value; }
        public static bool InRoom => CurrentRoom != null;
        public static bool IsMasterClient => InRoom && CurrentRoom.master == LocalPlayer;

        internal static void Clear()
        {
            targets.Clear();
            rooms.Clear();
            instantiated.Clear();
            PhotonServer.Sent.Clear();
            PhotonServer.Buffered.Clear();
            LocalPlayer = new Player();
            CurrentRoom = null;
            connected = false;
        }

        static void Callback(Action<MonoBehaviourPunCallbacks> call)
        {
            Host.Later(() =>
            {
                foreach (MonoBehaviourPunCallbacks t in targets.ToList())
                {
                    if (t && t.isActiveAndEnabled) call(t);
                }
            });
        }

        public static bool ConnectUsingSettings()
        {
            connected = true;
            Callback(t => t.OnConnectedToMaster());
            return true;
        }

        public static bool JoinLobby(TypedLobby typedLobby)
        {
            if (!connected) return false;
            Callback(t => t.OnJoinedLobby());
            return true;
        }

        /// <summary>Joins an open room with space, else OnJoinRandomFailed.</summary>
        public static bool JoinRandomRoom()
        {
            Room room = rooms.FirstOrDefault(r => r.IsOpen && r.IsVisible && r.PlayerCount < r.MaxPlayers);
            if (room == null) Callback(t => t.OnJoinRandomFailed(32760, "No match found"));
            else Join(room);
            return connected;
        }

        /// <summary>The creator of a room is its master.</summary>
        public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
        {
            Room room = rooms.FirstOrDefault(r => r.Name == roomName)
                ?? PhotonServer.Create(roomName, roomOptions.MaxPlayers, roomOptions.IsVisible);
            Join(room);
            return connected;
        }

        static void Join(Room room)
        {
            room.players.Add(LocalPlayer);
            room.master = room.master ?? LocalPlayer;
            CurrentRoom = room;
            Callback(t => t.OnJoinedRoom());
        }

        public static bool LeaveRoom()
        {
            if (!InRoom) return false;
            CurrentRoom.players.Remove(LocalPlayer);
            if (CurrentRoom.master == LocalPlayer) CurrentRoom.master = CurrentRoom.players.FirstOrDefault();
            if (CurrentRoom.PlayerCount == 0) rooms.Remove(CurrentRoom);
            CurrentRoom = null;
            return true;
        }

        public static void LeaveLobby() { }

        public static void Disconnect()
        {
            LeaveRoom();
            connected = false;
            Callback(t => t.OnDisconnected(DisconnectCause.DisconnectByClientLogic));
        }

        public static void LoadLevel(string levelName) { SceneManager.LoadScene(levelName); }

        /// <summary>A copy of the prefab at prefabName whose PhotonView the local player owns.</summary>
        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation) =>
            PhotonServer.Instantiate(LocalPlayer, prefabName, position, rotation);

        public static void DestroyPlayerObjects(Player targetPlayer)
        {
            foreach ((PhotonView view, GameObject obj) in instantiated.Where(i => i.view.Owner == targetPlayer).ToList())
            {
                UnityEngine.Object.Destroy(obj);
                instantiated.Remove((view, obj));
            }
        }
    }

    /// <summary>The service side: the other players, which no single process has.</summary>
    public static class PhotonServer
    {
        /// <summary>The RPCs sent on to the other players in the room.</summary>
        public static List<string> Sent = new List<string>();

        /// <summary>The RPCs the service keeps to replay to players who join the room later.</summary>
        public static List<string> Buffered = new List<string>();

        internal static Room Create(string name, int maxPlayers, bool visible)
        {
            Room room = new Room { Name = name, MaxPlayers = maxPlayers, IsVisible = visible };
            PhotonNetwork.rooms.Add(room);
            return room;
        }

        /// <summary>A remote player joins the local client's room, or else opens a duel room of its own as master.</summary>
        public static Player AddRemotePlayer(string nickName)
        {
            Player player = new Player { NickName = nickName };
            Room room = PhotonNetwork.CurrentRoom ?? Create(nickName, 2, true);
            room.players.Add(player);
            room.master = room.master ?? player;
            return player;
        }

        public static GameObject Instantiate(Player owner, string prefabName, Vector3 position, Quaternion rotation)
        {
            GameObject obj = UnityEngine.Object.Instantiate(Host.Prefabs[prefabName], position, rotation);
            PhotonView view = obj.GetComponent<PhotonView>();
            view.Owner = owner;
            PhotonNetwork.instantiated.Add((view, obj));
            return obj;
        }

        /// <summary>Runs the [PunRPC] method of that name on the view's object, as an RPC that reaches this client.</summary>
        public static void DeliverRpc(PhotonView view, string methodName, params object[] parameters)
        {
            foreach (MonoBehaviour b in view.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Host.Message(b.GetType(), methodName);
                if (m != null && m.GetCustomAttribute<PunRPC>() != null) m.Invoke(b, parameters.Length == 0 ? null : parameters);
            }
        }
    }
}
