/*
 * Runs the start of a two-player Photon match once the game scene opens. Start resets the panels,
 * publishes the room's timing properties, records the player count and hands out ball numbers, and
 * marks the local player's scene as loaded. A repeating check then polls every player's load flag;
 * when all are set it closes the room, enables the Gestor, and has actor 1 take the master client
 * role and buffer an RPC that starts turns on every client. If fewer than two players remain, or a
 * warning is raised, a coroutine returns everyone to scene 0 and disconnects.
 */
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using ExitGames.Client.Photon;


public class script_gestorDoMultiplayer : MonoBehaviour
{
    /// <summary>
    /// Copied from the room's player count in Start; only the value 2 makes
    /// definirQuaisBolasSeraoDeCadaJogador fill the ball and load lists.
    /// </summary>
    public int numeroJogadoresMultiplayer;
    /// <summary>
    /// Set once the room is down to one player or a warning is shown; it makes the drop handling
    /// run only once and start only one return to the menu.
    /// </summary>
    public bool liberarInicioDaPartida;
    public bool DesconecarPartida;

    public List<int> player1 = new List<int>();
    public List<int> player2 = new List<int>();
    public List<int> player3 = new List<int>();
    public List<int> player4 = new List<int>();
    public List<int> player5 = new List<int>();
    public List<int> player6 = new List<int>();
    public List<int> player7 = new List<int>();
    public List<int> player8 = new List<int>();
    public List<int> player9 = new List<int>();
    public List<int> player10 = new List<int>();

    /// <summary>
    /// One flag per player, where index i stands for actor number i + 1; a flag only ever changes
    /// from false to true.
    /// </summary>
    public List<bool> carregamentoCenaGame = new List<bool>();

    public List<int> timeVermelho = new List<int>();
    public List<int> timeBranco = new List<int>();

    public List<GameObject> gameObjectEmCena = new List<GameObject>();
    public List<TextMeshPro> textMeshProEmCena = new List<TextMeshPro>();

    ExitGames.Client.Photon.Hashtable playerHastableTemp = new ExitGames.Client.Photon.Hashtable();
    /// <summary>
    /// Reused scratch table for room properties; it is cleared after each send so the next key goes
    /// out alone.
    /// </summary>
    ExitGames.Client.Photon.Hashtable roomHastable = new ExitGames.Client.Photon.Hashtable();
    public script_PainelMultiplayer panielMultiplayer;
    public List<Sprite> spriteEmCena = new List<Sprite>();

    public Gestor gestor;
    public string nomeDaSala;
    #region private serializable fields
    /// <summary>
    /// Holds the local player's Ping property, which getInformacoesPlayers reads back for each
    /// player.
    /// </summary>
    private ExitGames.Client.Photon.Hashtable PlayerCustomProps = new ExitGames.Client.Photon.Hashtable();
    #endregion


    /// <summary>
    /// #########VAI PARA CENA DE GAME##############
    /// </summary>
    /// 
    private void Start()
    {

        // The status notice is hidden here and shown one second later by
        // ativarPainelAvisoStatusIniciopartida.
        gestor.gameObjectEmCena[7].SetActive(false);

        gameObjectEmCena[8].SetActive(false);

        nomeDaSala = PhotonNetwork.CurrentRoom.Name;

        ///LIGA A MUSICA
        if (!gestor.audioSourceEmCena[9].GetComponent<AudioSource>().isPlaying)
        {
            gestor.audioSourceEmCena[9].GetComponent<AudioSource>().Play();
        }


        // Runs before any setup, so a room that already has fewer than two players goes straight
        // to the drop notice and the return to the menu.
        VerificaFimDeGamePorFaltaDePlayers();


        roomHastable.Add("TempoDaPartida", "0");
        PhotonNetwork.CurrentRoom.SetCustomProperties(roomHastable);
        roomHastable.Clear();

        roomHastable.Add("TempoDaJogada", "30");
        PhotonNetwork.CurrentRoom.SetCustomProperties(roomHastable);
        roomHastable.Clear();

        ///paineis nao abrem pois controlador pos partida liga eles
        gameObjectEmCena[0].SetActive(false);
        gameObjectEmCena[1].SetActive(false);

        
      

        // Must be set before the ball split below, which branches on this count.
        numeroJogadoresMultiplayer = PhotonNetwork.CurrentRoom.PlayerCount;
        definirQuaisBolasSeraoDeCadaJogador();
    }

    private void definirQuaisBolasSeraoDeCadaJogador()
    {

        if (numeroJogadoresMultiplayer == 2)
        {
            // For example, with two players actor 1 gets the odd balls 1 to 9 and actor 2 the even
            // balls 2 to 10. With any other count every list stays empty, and then the load check
            // finds no false flag and starts the game on its first run.
            player1.InsertRange(0, new[] { 1, 3, 5, 7, 9 }); ///primeiro player a identificar suas bolas será lisa
            player2.InsertRange(0, new[] { 2, 4, 6, 8, 10 }); //segundo player a identificar suas bolas será listrada
            carregamentoCenaGame.InsertRange(0, new[] { false, false });
        }

        



        // This local table hides the field of the same name, so the field is never filled here.
        ExitGames.Client.Photon.Hashtable playerHastableTemp = new ExitGames.Client.Photon.Hashtable();
        playerHastableTemp.Add("cenaGameCarregada", true);
        PhotonNetwork.LocalPlayer.SetCustomProperties(playerHastableTemp);

        // The first poll comes after 5 seconds and then one runs every second, until CancelInvoke
        // stops it once every player has loaded.
        InvokeRepeating("verificandoCarregamentoDaCenaGameEmTodosPlayers", 5.0f, 1f);

        Invoke("ativarPainelAvisoStatusIniciopartida", 1f);
    }

    private void ativarPainelAvisoStatusIniciopartida()
    {

        gestor.gameObjectEmCena[7].SetActive(true);
    }

    private void setInformacoesPlayers()
    {
        PlayerCustomProps["Ping"] = PhotonNetwork.GetPing();
        PhotonNetwork.LocalPlayer.SetCustomProperties(PlayerCustomProps);
        getInformacoesPlayers();
    }

    private void getInformacoesPlayers()
    {
        foreach (var player in PhotonNetwork.PlayerList)
        {

            if (player.ActorNumber == 1)
            {

                var pingCondionado = "";

                // Ping bands: under 50 is Otima, 50 to 109 is Boa, 110 to 179 is Regular, and 180
                // or more is Ruim. A ping of 120 shows "conexao:Regular-120". The unboxing cast
                // needs that player's Ping property to hold an int.
                if ((int)player.CustomProperties["Ping"] < 50)
                {
                    pingCondionado = "Otima";
                }
                else if ((int)player.CustomProperties["Ping"] >= 50 && (int)player.CustomProperties["Ping"] < 110)
                {
                    pingCondionado = "Boa";
                }
                else if ((int)player.CustomProperties["Ping"] >= 110 && (int)player.CustomProperties["Ping"] < 180)
                {
                    pingCondionado = "Regular";
                }
                else if ((int)player.CustomProperties["Ping"] >= 180)
                {
                    pingCondionado = "Ruim";
                }

                gameObjectEmCena[3].GetComponent<TextMeshProUGUI>().text = "conexao:" + pingCondionado + "-" + player.CustomProperties["Ping"];
            }

            // Actor 2 follows the same bands as actor 1 but writes to text object 4.
            if (player.ActorNumber == 2)
            {

                var pingCondionado = "";

                if ((int)player.CustomProperties["Ping"] < 50)
                {
                    pingCondionado = "Otima";
                }
                else if ((int)player.CustomProperties["Ping"] >= 50 && (int)player.CustomProperties["Ping"] < 110)
                {
                    pingCondionado = "Boa";
                }
                else if ((int)player.CustomProperties["Ping"] >= 110 && (int)player.CustomProperties["Ping"] < 180)
                {
                    pingCondionado = "Regular";
                }
                else if ((int)player.CustomProperties["Ping"] >= 180)
                {
                    pingCondionado = "Ruim";
                }

                gameObjectEmCena[4].GetComponent<TextMeshProUGUI>().text = "conexao:" + pingCondionado + "-" + player.CustomProperties["Ping"];
            }


        }

    }

    private void FixedUpdate()
    {

    }


    void Update()
    {
        
    }

    public void VerificaFimDeGamePorFaltaDePlayers()
    {
        // Needs fewer than two players and a flag that is still clear. The flag is set at once so
        // later calls do nothing.
        if (PhotonNetwork.CurrentRoom.PlayerCount < 2 && !DesconecarPartida)
        {
            DesconecarPartida = true;
            if (!gestor.audioSourceEmCena[18].GetComponent<AudioSource>().isPlaying) {
                gestor.audioSourceEmCena[18].GetComponent<AudioSource>().Play();
            }

            foreach (var player in PhotonNetwork.PlayerList)
            {
                print("player:" + player.NickName + "conectado.");
            }

            gameObjectEmCena[5].SetActive(true);
            gameObjectEmCena[6].GetComponent<TextMeshPro>().text = "A CONEXAO CAIU";
            gameObjectEmCena[7].GetComponent<SpriteRenderer>().sprite = spriteEmCena[1];

            // The coroutine is started by name, so renaming chamandoMenu would quietly stop the
            // return to the menu.
            StartCoroutine("chamandoMenu");
        }
    }

    /// <summary>
    /// Shows the same panel as the drop path and sets the same flag, so
    /// VerificaFimDeGamePorFaltaDePlayers will not run again after this.
    /// </summary>
    public void AtivandoPainelAviso()
    {
        DesconecarPartida = true;
        gameObjectEmCena[5].SetActive(true);

        StartCoroutine("chamandoMenu");
    }

    IEnumerator chamandoMenu() {

        // The 8-second wait gives players time to read the notice before the scene changes.
        yield return new WaitForSeconds(8f);



        SceneManager.LoadScene(0);
        PhotonNetwork.Disconnect();
    }



    private void verificandoCarregamentoDaCenaGameEmTodosPlayers()
    {
        

            for (var i = 0; i < carregamentoCenaGame.Count; i++)
            {


                // Looks up actor i + 1, so this check depends on the two players being actors 1
                // and 2. The unboxing cast needs each of them to have published cenaGameCarregada.
                if ((bool)PhotonNetwork.CurrentRoom.GetPlayer(i + 1).CustomProperties["cenaGameCarregada"])
                {
                    carregamentoCenaGame[i] = true;
                }


            }

            // Once all flags are true the room is closed and hidden so no one else can join the
            // started match.
            if (!carregamentoCenaGame.Contains(false))
            {
                gestor.enabled = true;

                //CONFIGURAÇÕES FINAIS DESSA PARTIDA MULTIPLAYER
                PhotonNetwork.CurrentRoom.IsOpen = false;
                PhotonNetwork.CurrentRoom.IsVisible = false;
                roomHastable.Clear();




                // Cancelled here so the start sequence below runs only once.
                CancelInvoke("verificandoCarregamentoDaCenaGameEmTodosPlayers");
                panielMultiplayer.etapaDoPainel = 1;
                iniciandoGameNoMultiplayer();
                gestor.ativandoAnimacao_painelMultiplayer();
            }
        
    }

    public void iniciandoGameNoMultiplayer()
    {

        print("PhotonNetwork.LocalPlayer.ActorNumber:" + PhotonNetwork.LocalPlayer.ActorNumber);


        // Only actor 1 takes the master role and sends the start RPC. AllBufferedViaServer routes
        // the call through the server to every client, the sender included, and stores it for
        // later joiners.
        if (PhotonNetwork.LocalPlayer.ActorNumber == 1)
        {
            OnOwnershipRequest();
            GetComponent<PhotonView>().RPC("ativandoPainelMultiplayer", RpcTarget.AllBufferedViaServer);
        }




        
            // Random.Range with int bounds leaves out the upper bound and returns 0 to 3, so each
            // client picks on its own with a 1 in 4 chance of the PvP track.
            if (Random.Range(0, 4) == 1)
            { ///ATIVA A MUSICA DE PVP
                if (!gestor.audioSourceEmCena[24].GetComponent<AudioSource>().isPlaying) {
                    gestor.audioSourceEmCena[24].GetComponent<AudioSource>().Play();
                }

             
            }
        
        
    }

    /// <summary>
    /// Runs on every client through the buffered RPC. It marks the match as started and asks the
    /// Gestor on this same object to work out whose turn it is.
    /// </summary>
    [PunRPC]
    public void ativandoPainelMultiplayer()
    {

        gestor.partidaIniciada = true;
        gameObject.GetComponent<Gestor>().verificandoDeQuemEAVez();

    }

    public void OnOwnershipRequest()
    {

        // Makes the local player the master client, then publishes its ping and refreshes both
        // connection labels.
        PhotonNetwork.SetMasterClient(PhotonNetwork.LocalPlayer);
        setInformacoesPlayers();
    }

   
}
