// Stand-in for Photon PUN and Photon Realtime over an in-process stand-in server (a game's server
// is not rebuilt). Callbacks reach every active MonoBehaviourPunCallbacks on a later frame, as from
// a server. PhotonServer.RemoteClient lets the host play the other player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExitGames.Client.Photon;
using Photon.Realtime;
using UnityEngine;

namespace ExitGames.Client.Photon
{
    /// <summary>Photon's Hashtable answers null for a missing key.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public Hashtable() { }
        public Hashtable(IDictionary<object, object> d) : base(d) { }
        public new object this[object key]
        {
            get => TryGetValue(key, out var v) ? v : null;
            set => base[key] = value;
        }
        public override string ToString() => "{" + string.Join(", ", this.Select(p => p.Key + "=" + p.Value)) + "}";
    }
}

namespace Photon.Realtime
{
    public enum DisconnectCause { DisconnectByClientLogic }

    public class TypedLobby
    {
        public static readonly TypedLobby Default = new TypedLobby();
    }

    public class RoomOptions
    {
        public int MaxPlayers;
        public bool IsOpen = true, IsVisible = true, BroadcastPropsChangeToAll;
        public Hashtable CustomRoomProperties;
        public string[] CustomRoomPropertiesForLobby = new string[0];
    }

    public class RoomInfo
    {
        public string Name { get; internal set; }
        public int MaxPlayers { get; internal set; }
        public virtual int PlayerCount { get; internal set; }
        /// <summary>In a lobby update: the room is gone, closed or hidden, and no longer listed.</summary>
        public bool RemovedFromList { get; internal set; }
        public bool IsOpen { get; set; } = true;
        public bool IsVisible { get; set; } = true;
        public Hashtable CustomProperties { get; internal set; } = new Hashtable();
    }

    public class Room : RoomInfo
    {
        internal readonly List<Player> jogadores = new List<Player>();
        internal int proximoAtor = 1, mestre;
        internal string[] listadas = new string[0];
        public override int PlayerCount => jogadores.Count;
        public Player GetPlayer(int id) => jogadores.FirstOrDefault(p => p.ActorNumber == id);

        /// <summary>
        /// This stub writes the values at once on this client and tells no listener, unlike PUN,
        /// where the change goes through the server and each client in the room hears of it by
        /// OnRoomPropertiesUpdate.
        /// </summary>
        public bool SetCustomProperties(Hashtable propertiesToSet)
        {
            foreach (var p in propertiesToSet) CustomProperties[p.Key] = p.Value;
            return true;
        }

        internal RoomInfo Resumo() => new RoomInfo
        {
            Name = Name, MaxPlayers = MaxPlayers, PlayerCount = PlayerCount, IsOpen = IsOpen, IsVisible = IsVisible,
            RemovedFromList = !PhotonServer.salas.Contains(this) || !IsOpen || !IsVisible,
            CustomProperties = new Hashtable(CustomProperties.Where(p => listadas.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value))
        };
    }

    public class Player
    {
        public int ActorNumber { get; internal set; } = -1;
        public string NickName { get; set; }
        public Hashtable CustomProperties { get; internal set; } = new Hashtable();
        internal Room sala;
        public bool IsMasterClient => sala != null && sala.mestre == ActorNumber;

        public bool SetCustomProperties(Hashtable propertiesToSet)
        {
            foreach (var p in propertiesToSet) CustomProperties[p.Key] = p.Value;
            if (sala != null && sala == Photon.Pun.PhotonNetwork.CurrentRoom)
            {
                var mudou = new Hashtable(propertiesToSet);
                PhotonServer.Enviar(c => c.OnPlayerPropertiesUpdate(this, mudou));
            }
            return true;
        }
    }

    /// <summary>The in-process stand-in for Photon's cloud: rooms, the lobby, and the other players.</summary>
    public static class PhotonServer
    {
        internal static readonly List<Room> salas = new List<Room>();
        static readonly List<(Action antes, Action<Photon.Pun.MonoBehaviourPunCallbacks> callback)> fila = new List<(Action, Action<Photon.Pun.MonoBehaviourPunCallbacks>)>();
        static GameObject correio;

        /// <summary>The round trip the server reports, in milliseconds.</summary>
        public static int Ping = 40;

        public static IReadOnlyList<Room> Rooms => salas;

        public static void Reset()
        {
            salas.Clear();
            fila.Clear();
            Photon.Pun.PhotonNetwork.Reiniciar();
        }

        /// <summary>A callback for every listener on a later frame; antes, a step of the server's own, runs once just before it.</summary>
        internal static void Enviar(Action<Photon.Pun.MonoBehaviourPunCallbacks> callback, Action antes = null)
        {
            if (correio == null)
            {
                correio = new GameObject("PhotonMono");
                UnityEngine.Object.DontDestroyOnLoad(correio);
                correio.AddComponent<Entrega>();
            }
            fila.Add((antes, callback));
        }

        class Entrega : MonoBehaviour
        {
            void Update()
            {
                var agora = fila.ToList();
                fila.Clear();
                var ouvintes = Host.objetos.Where(g => !g.destruido && g.activeInHierarchy)
                    .SelectMany(g => g.GetComponents<Photon.Pun.MonoBehaviourPunCallbacks>()).Where(c => c.enabled).ToList();
                foreach (var (antes, callback) in agora)
                {
                    antes?.Invoke();
                    foreach (var c in ouvintes)
                        if (!c.destruido) Host.Executar(() => callback(c));
                }
            }
        }

        internal static Room Criar(string nome, RoomOptions opcoes)
        {
            var sala = new Room
            {
                Name = nome, MaxPlayers = opcoes.MaxPlayers, IsOpen = opcoes.IsOpen, IsVisible = opcoes.IsVisible,
                CustomProperties = new Hashtable(opcoes.CustomRoomProperties ?? new Hashtable()),
                listadas = opcoes.CustomRoomPropertiesForLobby ?? new string[0]
            };
            salas.Add(sala);
            return sala;
        }

        internal static bool Entrar(Room sala, Player p)
        {
            if (sala == null || !sala.IsOpen || (sala.MaxPlayers > 0 && sala.PlayerCount >= sala.MaxPlayers)) return false;
            p.ActorNumber = sala.proximoAtor++;
            p.sala = sala;
            if (sala.jogadores.Count == 0) sala.mestre = p.ActorNumber;
            sala.jogadores.Add(p);
            Mudou(sala);
            return true;
        }

        internal static void Sair(Player p)
        {
            var sala = p.sala;
            if (sala == null) return;
            sala.jogadores.Remove(p);
            p.sala = null;
            if (sala.mestre == p.ActorNumber && sala.jogadores.Count > 0) sala.mestre = sala.jogadores[0].ActorNumber;
            if (sala.jogadores.Count == 0) salas.Remove(sala);
            else if (sala == Photon.Pun.PhotonNetwork.CurrentRoom) Enviar(c => c.OnPlayerLeftRoom(p));
            Mudou(sala);
        }

        /// <summary>A room changed: a client in the lobby hears of it.</summary>
        static void Mudou(Room sala)
        {
            if (Photon.Pun.PhotonNetwork.InLobby && sala.IsVisible)
            {
                var lista = new List<RoomInfo> { sala.Resumo() };
                Enviar(c => c.OnRoomListUpdate(lista));
            }
        }

        internal static List<RoomInfo> Lista() => salas.Where(s => s.IsVisible).Select(s => s.Resumo()).ToList();

        /// <summary>Another player, played by the host through the same server.</summary>
        public class RemoteClient
        {
            public Player Player { get; } = new Player();
            public RemoteClient(string nickName) { Player.NickName = nickName; }

            public bool CreateRoom(string name, int maxPlayers = 2) =>
                salas.All(s => s.Name != name) && Entrar(Criar(name, new RoomOptions
                {
                    MaxPlayers = maxPlayers,
                    CustomRoomProperties = new Hashtable { { "Game", "GateballSuperLeague" } },
                    CustomRoomPropertiesForLobby = new[] { "Game" }
                }), Player);

            public bool JoinRoom(string name) => Entrar(salas.FirstOrDefault(s => s.Name == name), Player);
            public void SetProperties(Hashtable properties) => Player.SetCustomProperties(properties);
            public void Leave() => Sair(Player);
        }
    }
}

namespace Photon.Pun
{
    public enum RpcTarget { All, AllBufferedViaServer }

    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute { }

    public class PhotonView : MonoBehaviour
    {
        /// <summary>Runs the [PunRPC] methods of this object by name with the given arguments.</summary>
        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            foreach (var c in gameObject.GetComponents<MonoBehaviour>())
                foreach (var m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == methodName && m.GetCustomAttribute<PunRPC>() != null)
                        Host.Executar(() => m.Invoke(c, parameters));
        }
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnConnected() { }
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedLobby() { }
        public virtual void OnRoomListUpdate(List<RoomInfo> roomList) { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnJoinRoomFailed(short returnCode, string message) { }
        public virtual void OnJoinRandomFailed(short returnCode, string message) { }
        public virtual void OnPlayerLeftRoom(Player otherPlayer) { }
        public virtual void OnLeftRoom() { }
        public virtual void OnDisconnected(DisconnectCause cause) { }
        public virtual void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps) { }
    }

    public static class PhotonNetwork
    {
        static bool conectado, desconectando;
        public static bool InLobby { get; private set; }
        public static Player LocalPlayer { get; private set; } = new Player();
        public static string NickName { get => LocalPlayer.NickName; set => LocalPlayer.NickName = value; }
        public static Room CurrentRoom => LocalPlayer.sala;
        public static bool InRoom => CurrentRoom != null;
        public static bool IsConnected => conectado;
        public static bool IsMasterClient => LocalPlayer.IsMasterClient;
        public static Player[] PlayerList => CurrentRoom?.jogadores.OrderBy(p => p.ActorNumber).ToArray() ?? new Player[0];
        /// <summary>
        /// This stub always reports the fixed region "sa" while connected, unlike PUN, which
        /// reports the region the client actually connected to.
        /// </summary>
        public static string CloudRegion => conectado ? "sa" : null;
        /// <summary>
        /// This is this client's own scaled Time.time, unlike PUN, where the value is the server's
        /// clock, shared by all clients in the room.
        /// </summary>
        public static double Time => UnityEngine.Time.time;
        /// <summary>
        /// This stub returns whatever PhotonServer.Ping holds, unlike PUN, which measures the round
        /// trip to the server.
        /// </summary>
        public static int GetPing() => PhotonServer.Ping;

        internal static void Reiniciar()
        {
            conectado = desconectando = InLobby = false;
            LocalPlayer = new Player();
        }

        public static bool ConnectUsingSettings()
        {
            if (conectado)
            {
                Debug.LogError("ConnectUsingSettings refused: the client is connected or still disconnecting");
                return false;
            }
            conectado = true;
            PhotonServer.Enviar(c => c.OnConnected());
            PhotonServer.Enviar(c => c.OnConnectedToMaster());
            return true;
        }

        public static bool JoinLobby()
        {
            if (!conectado || desconectando || InRoom) return false;
            InLobby = true;
            var lista = PhotonServer.Lista();
            PhotonServer.Enviar(c => c.OnJoinedLobby());
            PhotonServer.Enviar(c => c.OnRoomListUpdate(lista));
            return true;
        }

        /// <summary>
        /// The lobby argument is ignored here, and a newly created room brings only OnJoinedRoom,
        /// unlike PUN, which calls OnCreatedRoom before it.
        /// </summary>
        public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby) =>
            Entrar(PhotonServer.salas.FirstOrDefault(s => s.Name == roomName) ?? PhotonServer.Criar(roomName, roomOptions));

        public static bool JoinRoom(string roomName) => Entrar(PhotonServer.salas.FirstOrDefault(s => s.Name == roomName));

        static bool Entrar(Room sala)
        {
            if (!conectado || desconectando || InRoom) return false;
            bool noLobby = InLobby;
            InLobby = false;
            if (!PhotonServer.Entrar(sala, LocalPlayer))
            {
                // The server refuses the join; the client stays where it was (in the lobby).
                InLobby = noLobby;
                // Every refusal reports return code 1 here, unlike PUN, which gives different
                // error codes for a room that is missing, full or closed.
                PhotonServer.Enviar(c => c.OnJoinRoomFailed(1, "the room is closed, full or gone"));
                return true;
            }
            PhotonServer.Enviar(c => c.OnJoinedRoom());
            return true;
        }

        public static bool SetMasterClient(Player masterClientPlayer)
        {
            if (!InRoom || masterClientPlayer.sala != CurrentRoom) return false;
            // The master switches at once and no one is told, unlike PUN, where the server makes
            // the change and each client gets OnMasterClientSwitched; the same holds when
            // PhotonServer.Sair picks a new master after the old one leaves.
            CurrentRoom.mestre = masterClientPlayer.ActorNumber;
            return true;
        }

        public static void Disconnect()
        {
            if (!conectado || desconectando) return;
            if (InRoom)
            {
                PhotonServer.Sair(LocalPlayer);
                PhotonServer.Enviar(c => c.OnLeftRoom());
            }
            // The connection closes on a later frame: until then the client is still connected
            // (disconnecting) and can't connect again.
            InLobby = false;
            desconectando = true;
            PhotonServer.Enviar(c => c.OnDisconnected(DisconnectCause.DisconnectByClientLogic), () => conectado = desconectando = false);
        }
    }
}

namespace Photon.Chat { internal class Namespace { } }
