// Stand-in for Photon PUN 2 (Photon.Pun, Photon.Realtime) and its cloud: one in-process server
// with rooms of a size and a master client. Callbacks, RPCs and synced scene loads are queued to
// the receiving copy and delivered at its next frame, in order. No network is used.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Photon.Realtime
{
    /// <summary>One client of the server: a running copy of the game.</summary>
    public class Player
    {
        internal Game_copy copy;
        internal bool connected;
        internal bool sync_scene;
        internal Room room;
        internal readonly List<object> targets = new List<object>();
    }

    public class RoomOptions
    {
        public int MaxPlayers;
    }

    public class Room
    {
        public int MaxPlayers;
        internal readonly List<Player> players = new List<Player>();
        internal string level;

        public int PlayerCount => players.Count;
        /// <summary>The creator, then the one that joined next among those left.</summary>
        internal Player master => players[0];
    }
}

namespace Photon.Pun
{
    public enum RpcTarget { Others }

    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute { }

    public static class PhotonNetwork
    {
        /// <summary>The server's rooms.</summary>
        public static readonly List<Room> rooms = new List<Room>();
        static readonly Dictionary<Game_copy, Player> clients = new Dictionary<Game_copy, Player>();

        public static Player LocalPlayer
        {
            get
            {
                if (!clients.TryGetValue(Game_copy.current, out Player player))
                    clients[Game_copy.current] = player = new Player { copy = Game_copy.current };
                return player;
            }
        }

        /// <summary>
        /// A fixed region name; PUN reports the region of the server it actually connected to.
        /// </summary>
        public static string CloudRegion => "local";
        public static bool IsConnected => LocalPlayer.connected;
        public static bool AutomaticallySyncScene { get => LocalPlayer.sync_scene; set => LocalPlayer.sync_scene = value; }
        public static Room CurrentRoom => LocalPlayer.room;
        public static bool IsMasterClient => CurrentRoom != null && CurrentRoom.master == LocalPlayer;

        public static bool ConnectUsingSettings()
        {
            LocalPlayer.connected = true;
            callback(LocalPlayer, target => target.OnConnectedToMaster());
            return true;
        }

        public static bool JoinRandomRoom()
        {
            Room room = rooms.FirstOrDefault(open => open.PlayerCount < open.MaxPlayers);
            if (room == null) callback(LocalPlayer, target => target.OnJoinRandomFailed(32760, "No match found"));
            else join(room);
            return true;
        }

        /// <summary>
        /// roomName is ignored and a new room is always made; in PUN the name identifies the room
        /// and a taken name makes creation fail.
        /// </summary>
        public static bool CreateRoom(string roomName, RoomOptions roomOptions)
        {
            Room room = new Room { MaxPlayers = roomOptions.MaxPlayers };
            rooms.Add(room);
            join(room);
            return true;
        }

        static void join(Room room)
        {
            Player joining = LocalPlayer;
            foreach (Player other in room.players) callback(other, target => target.OnPlayerEnteredRoom(joining));
            room.players.Add(joining);
            joining.room = room;
            if (room.level != null && joining.sync_scene) joining.copy.messages.Enqueue(() => SceneManager.LoadScene(room.level));
        }

        /// <summary>
        /// Leaving takes effect at once and calls nobody back. PUN leaves asynchronously, calls
        /// OnLeftRoom, tells the others through OnPlayerLeftRoom and returns the client to the
        /// master server.
        /// </summary>
        public static bool LeaveRoom(bool becomeInactive = true)
        {
            Room room = CurrentRoom;
            if (room == null) return false;
            room.players.Remove(LocalPlayer);
            LocalPlayer.room = null;
            if (room.PlayerCount == 0) rooms.Remove(room);
            return true;
        }

        /// <summary>The master client's load is followed by the room's other clients that sync scenes.</summary>
        public static void LoadLevel(string levelName)
        {
            if (IsMasterClient && AutomaticallySyncScene)
            {
                CurrentRoom.level = levelName;
                foreach (Player other in CurrentRoom.players)
                    if (other != LocalPlayer && other.sync_scene) other.copy.messages.Enqueue(() => SceneManager.LoadScene(levelName));
            }
            SceneManager.LoadScene(levelName);
        }

        public static void AddCallbackTarget(object target) { LocalPlayer.targets.Add(target); }
        public static void RemoveCallbackTarget(object target) { LocalPlayer.targets.Remove(target); }

        static void callback(Player to, Action<MonoBehaviourPunCallbacks> call)
        {
            to.copy.messages.Enqueue(() =>
            {
                foreach (object target in to.targets.ToArray())
                    if (to.targets.Contains(target) && target is MonoBehaviourPunCallbacks callbacks) call(callbacks);
            });
        }

        internal static void send(Action delivery)
        {
            foreach (Player other in CurrentRoom?.players ?? new List<Player>())
                if (other != LocalPlayer) other.copy.messages.Enqueue(delivery);
        }
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnEnable() { PhotonNetwork.AddCallbackTarget(this); }
        public virtual void OnDisable() { PhotonNetwork.RemoveCallbackTarget(this); }
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinRandomFailed(short returnCode, string message) { }
        public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
    }

    public class PhotonView : MonoBehaviour
    {
        public int ViewID;

        /// <summary>
        /// Runs, at each other client's next frame, the [PunRPC] method of that name on the object
        /// whose PhotonView has the same ViewID in that client's scene.
        /// </summary>
        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            int view_id = ViewID;
            // The same parameter objects reach the other copy, where PUN would send serialized
            // copies over the network.
            PhotonNetwork.send(() =>
            {
                GameObject view = Game_copy.current.objects.FirstOrDefault(o => o.GetComponent<PhotonView>()?.ViewID == view_id);
                foreach (MonoBehaviour behaviour in view?.components.OfType<MonoBehaviour>().ToArray() ?? new MonoBehaviour[0])
                {
                    MethodInfo method = behaviour.GetType().GetMethod(methodName);
                    if (method?.GetCustomAttribute<PunRPC>() != null) method.Invoke(behaviour, parameters);
                }
            });
        }
    }
}
