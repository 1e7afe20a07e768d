// The start: builds the scenes (Cenas) and plays one session as a person would. The host plays the
// other player through the Photon stand-in and the physics' part (Fisica).
using System;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// Plays one session through the scenes built in Cenas. The session accepts the terms, creates
    /// a room, has a second client join, plays two shots through Fisica, and then watches the other
    /// client leave.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Each narration line starts with "== ".
        /// </summary>
        static void Narrar(string texto) => Console.WriteLine("== " + texto);

        /// <summary>
        /// GameObject.Find gives null for a missing or inactive object, and GetComponent then
        /// throws. Everything looked up here is built active.
        /// </summary>
        static T Achar<T>(string nome) where T : Component => GameObject.Find(nome).GetComponent<T>();

        public static int Main()
        {
            // The scenes are registered before Host.Start; Host.Frames then lets the first scene
            // run its start-up.
            Cenas.Registrar();
            Host.Start();
            Host.Frames(2);
            Narrar("cena " + SceneManager.GetActiveScene().name + ": aceita os termos");
            // The scene name printed next comes from SceneManager after three more frames.
            Achar<Termo_de_Uso>("Termo_de_Uso").Aceito_Termos_Uso();
            Host.Frames(3);

            var playFab = Achar<PlayFabController>("PlayFabController");
            Narrar("cena " + SceneManager.GetActiveScene().name + ": " + playFab.TextUserName.text + ", moedas " + playFab.TextMoedas.text);

            Narrar("estadio 1, desafio, cria a sala");
            var estadios = Achar<Escolha_Estadios>("Escolha_Estadios");
            // The stadium is chosen before the challenge button and the room creation.
            estadios.Estadio_1();
            estadios.Buttom_Desafio();
            Host.Frames(4);
            var conexao = Achar<script_conexaoPhoton>("script_conexaoPhoton");
            conexao.criarSala();
            Host.Frames(3);

            Narrar("o outro jogador entra na sala " + PhotonNetwork.CurrentRoom.Name);
            var outro = new PhotonServer.RemoteClient("Player2");
            outro.JoinRoom(PhotonNetwork.CurrentRoom.Name);
            // cenaGameCarregada starts false for the other client. It is set true only after the
            // local game scene has loaded, and Host.Seconds lets timed logic run in between.
            outro.SetProperties(new Hashtable { { "cenaGameCarregada", false }, { "Ping", 60 }, { "CloudRegion", "sa" } });
            Host.Seconds(6);
            Narrar("cena " + SceneManager.GetActiveScene().name + " carregada");
            outro.SetProperties(new Hashtable { { "cenaGameCarregada", true } });
            Host.Seconds(7);

            var gestor = Achar<Gestor>("PosicionaCamera");
            // gestor.jogador indexes bolas, so bola is the ball whose turn it is.
            var bola = gestor.bolas[gestor.jogador];
            Narrar("partida iniciada: " + gestor.partidaIniciada + ", bola " + (gestor.jogador + 1) + " na area inicial em " + bola.transform.position);

            Narrar("tacada 1, pelo gueto 1 (mouse invertido: empurrar para cima arma a tacada)");
            var frontal = GameObject.Find("JoystickFrontal");
            // The drag goes 120 pixels up from TelaFrontal and ends with a release on the same
            // control.
            Fisica.Arrastar(frontal, 120);
            // The sensors are listed in the order the ball crosses them: the inner area, gate 1's
            // entry at z -13.05, then its exit at -12.95. The ball stops at z -12, one unit past
            // gate 1.
            Fisica.Rolar(bola, new Vector3(10.985f, 0.2f, -12), GameObject.Find("AreaInternaCampo"),
                GameObject.Find("SensorEntrada1"), GameObject.Find("SensorSaida1"));
            Host.Seconds(1);
            Narrar("pontos da bola 1: " + gestor.pontuacaoUsuario[0] + ", time: " + gestor.pontuacaoTime[0] +
                   ", jogadas: " + bola.GetComponent<bola>().qtdjogada + ", juiz: " + gestor.configuretions.Txt_Juiz.text +
                   ", moedas: " + playFab.moedas);

            Narrar("tacada 2, sem ponto");
            Fisica.Arrastar(frontal, 60);
            // No sensors are passed; the ball stops at (11.5, 0.2, -11), short of gate 1's exit.
            Fisica.Rolar(bola, new Vector3(11.5f, 0.2f, -11));
            Host.Seconds(3);
            Narrar("a vez passou para a bola " + (gestor.jogador + 1));

            Narrar("o outro jogador sai");
            outro.Leave();
            Host.Seconds(1);
            // Slot 6 of the multiplayer manager's list is the TextMeshPro that Cenas put there.
            var aviso = Achar<script_gestorDoMultiplayer>("PosicionaCamera").gameObjectEmCena[6].GetComponent<TextMeshPro>().text;
            Narrar("aviso: " + aviso);
            Host.Seconds(9);
            Narrar("cena " + SceneManager.GetActiveScene().buildIndex + " (" + SceneManager.GetActiveScene().name + ")");
            return 0;
        }
    }
}
