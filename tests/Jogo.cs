/*
 * Shared helpers for the tests: scene start with log capture, lookups by object name, a two-player
 * match setup, shots and key taps. Every Unity log message is collected as "type: message", so
 * Erros can detect any exception. Test parallelization is turned off because all tests drive the
 * same global scene, PlayerPrefs and log.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the scenes the example registers and plays a session's steps.</summary>
static class Jogo
{
    public static readonly List<string> Log = new List<string>();

    /// <summary>
    /// The static constructor subscribes once per process. The handler receives the message, the
    /// stack trace and the log type.
    /// </summary>
    static Jogo() => Application.logMessageReceived += (m, s, t) => Log.Add(t + ": " + m);

    /// <summary>
    /// Registers the scenes and sets the reported OS. It clears the log before starting at the
    /// given build index, so each test sees only its own messages, and then runs 3 frames.
    /// </summary>
    public static void Cena(int indice, string sistema = "Windows 11")
    {
        Cenas.Registrar();
        SystemInfo.operatingSystem = sistema;
        Log.Clear();
        Host.Start(indice);
        Host.Frames(3);
    }

    public static T Obj<T>(string nome) => GameObject.Find(nome).GetComponent<T>();
    public static GameObject Go(string nome) => GameObject.Find(nome);
    public static string Ativa => SceneManager.GetActiveScene().name;
    public static bool Erros => Log.Any(l => l.StartsWith("Exception"));

    /// <summary>The Menu logs in; a room of two is made through the Photon stand-in; Game1 loads.</summary>
    public static PhotonServer.RemoteClient Partida(bool comecar = true, string sistema = "Windows 11")
    {
        // A second client joins the same room and reports the game scene as loaded with a ping of
        // 60, which lets the match start. With comecar false, the 6.5 s step is skipped so tests
        // can inspect the state before the start.
        Cena(1, sistema);
        PhotonNetwork.ConnectUsingSettings();
        PhotonNetwork.JoinOrCreateRoom("sala1000", new RoomOptions { MaxPlayers = 2 }, TypedLobby.Default);
        var outro = new PhotonServer.RemoteClient("Player2");
        outro.JoinRoom("sala1000");
        outro.SetProperties(new Hashtable { { "cenaGameCarregada", true }, { "Ping", 60 } });
        SceneManager.LoadScene("Game1");
        Host.Frame();
        if (comecar) Host.Seconds(6.5f);
        return outro;
    }

    /// <summary>
    /// The lookup is repeated on each access, so after a scene load it finds the new scene's
    /// Gestor.
    /// </summary>
    public static Gestor G => Obj<Gestor>("PosicionaCamera");
    public static GameObject Bola(int i) => G.bolas[i];
    public static bola B(int i) => G.bolas[i].GetComponent<bola>();

    /// <summary>A shot: the pointer pushed up (inversion is the default).</summary>
    public static void Tacada(float forca = 100) => Fisica.Arrastar(Go("JoystickFrontal"), forca);

    /// <summary>
    /// The key is held for exactly one frame.
    /// </summary>
    public static void Tecla(KeyCode k)
    {
        Input.PressKey(k);
        Host.Frame();
        Input.ReleaseKey(k);
    }
}
