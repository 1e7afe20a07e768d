/*
 * Connects the client to Photon, lists lobby rooms as clickable rows, and moves two players into
 * one room before loading the match scene asynchronously. Connection steps chain through
 * callbacks: iniciarProcessoDeConexaoAoServidorPhoto connects, OnConnectedToMaster joins the
 * lobby, and OnRoomListUpdate rebuilds the room rows. When ProcurarTorneio is set, the same update
 * also joins the first room with a free seat, or creates a room if none are listed. OnJoinedRoom
 * starts polling the player count and loads nomeFase once the room is full. The close buttons
 * disconnect and set reconectar, and OnDisconnected uses that flag to start a fresh connection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using ExitGames.Client.Photon;
using PlayFab;
using Facebook.Unity;

public class script_conexaoPhoton : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// InputFieldEmCena[0] holds the typed room name and InputFieldEmCena[1] the typed nickname;
    /// criarSala reads both.
    /// </summary>
    [Header("IpuntFildsRefenciasCena")]
    public List<TMP_InputField> InputFieldEmCena = new List<TMP_InputField>();
    /// <summary>
    /// Panels are reached by their position in this list, so the inspector order must match the
    /// indices used below, and the list needs at least 30 entries because index 29 is used.
    /// </summary>
    [Header("GaemObjectsEmCena")]
    public List<GameObject> GameObjecEmCena = new List<GameObject>();
    public string nomeUsuario;
    public string nomeSala;
    public string nomeFase;
    public string nomeSalaDisponivelParaTorneio;

    [Header("sistemaAudioUi")]
    public List<AudioSource> audioSourceEmCena = new List<AudioSource>();

    public Image imageProgressBar;
    public TextMeshProUGUI textProgressBar;
    public TextMeshProUGUI textoInformacoesConexao;
    bool ligarBarraProgresso;
    public static bool created;
    /// <summary>
    /// Blocks a second JoinRoom from the room-list buttons while one join is pending.
    /// </summary>
    public bool click;
    public bool ProcurarTorneio;
    /// <summary>
    /// Makes sure only one tournament join is sent per search; EntrarEmUmaSalaParaTorneio and
    /// OnJoinRoomFailed clear it.
    /// </summary>
    public bool EncontrouTorneio;
    /// <summary>
    /// Set by the close buttons when a disconnect is in progress, so OnDisconnected reconnects
    /// exactly once and then clears it.
    /// </summary>
    bool reconectar;

    public Escolha_Estadios script_escolha_de_estadios;

    /// <summary>
    /// Room properties that are shared by criarSala and the tournament path and emptied by the
    /// close buttons.
    /// </summary>
    private ExitGames.Client.Photon.Hashtable gameMode = new ExitGames.Client.Photon.Hashtable();

    /// <summary>
    /// Polling treats the room as full at this count, which matches the MaxPlayers of 2 given to
    /// every room created here.
    /// </summary>
    public byte gameMaxPlayer = 2;
    public int salasAbertas;

    /// <summary>
    /// Assigned in iniciandoACenaGame, and read by Update only after ligarBarraProgresso is set in
    /// the same call.
    /// </summary>
    AsyncOperation carregamento;
    /// <summary>
    /// Sets the opening panel layout by list index before any connection exists.
    /// </summary>
    private void Start()
    {
        GameObjecEmCena[3].SetActive(true);
        GameObjecEmCena[0].SetActive(true);
        GameObjecEmCena[1].SetActive(false);
        GameObjecEmCena[20].SetActive(false);
        GameObjecEmCena[22].SetActive(true);
        GameObjecEmCena[23].SetActive(true);

        GameObjecEmCena[7].SetActive(false);
        GameObjecEmCena[26].SetActive(false);
        GameObjecEmCena[8].SetActive(false);
        GameObjecEmCena[9].SetActive(false);
    }

    /// <summary>
    /// Mirrors the scene load on the bar. For example, a progress of 0.45 shows "45 %" and fills
    /// 45% of the image, and 0.05 shows "05 %" because of the "00" format.
    /// </summary>
    private void Update()
    {
        if (ligarBarraProgresso)
        {
            textProgressBar.text = (carregamento.progress * 100).ToString("00") + " %";
            imageProgressBar.fillAmount = carregamento.progress;
        }
    }

    /// <summary>
    /// Resets the player counters and hides panel 19 until OnJoinedLobby shows it again, then
    /// connects with a random default nickname.
    /// </summary>
    public void iniciarProcessoDeConexaoAoServidorPhoto()
    {
        GameObjecEmCena[25].GetComponent<TextMeshProUGUI>().text = "0";
        GameObjecEmCena[2].GetComponent<TextMeshProUGUI>().text = "Jogadores Conectados: 0";
        GameObjecEmCena[19].SetActive(false);

        print("iniciarProcessoDeConexaoAoServidorPhoto");

        // Random.Range's int maximum is exclusive: a default nickname is "Player1000" to "Player9999".
        nomeUsuario = "Player" + Random.Range(1000, 10000);
        PhotonNetwork.NickName = nomeUsuario;
        PhotonNetwork.ConnectUsingSettings();
        OnConnected();
    }

    public override void OnConnected()
    {
        print("O usuario " + PhotonNetwork.NickName + " conectou no servidor Photon");
        print("Aguardando a validação do usuario " + PhotonNetwork.NickName);
    }

    /// <summary>
    /// The lobby must be joined here, because room-list updates, and so both room lists, only
    /// arrive while the client is in the lobby.
    /// </summary>
    public override void OnConnectedToMaster()
    {
        print("A conexão do usuario " + PhotonNetwork.NickName + " foi validada no servidor Photon");
        print("conectado a um servidor da regiao:" + PhotonNetwork.CloudRegion+"<-");
        print("velocidade do conexao/ping:" + PhotonNetwork.GetPing());
        PhotonNetwork.JoinLobby();
    }

    /// <summary>
    /// A fresh lobby means no join is pending, so the room buttons are unlocked.
    /// </summary>
    public override void OnJoinedLobby()
    {
        print("entrou no lobby");
        click = false;
        GameObjecEmCena[19].SetActive(true);
    }

    /// <summary>
    /// Uses the typed nickname if one is given and otherwise keeps the one set at connection. Then
    /// it joins the named room, or creates it when no room has that name.
    /// </summary>
    public void criarSala()
    {
        GameObjecEmCena[8].SetActive(false);
        GameObjecEmCena[9].SetActive(true);

        GameObjecEmCena[15].SetActive(true);

        if (InputFieldEmCena[1].text != "")
        {
            nomeUsuario = InputFieldEmCena[1].text;
        }

        PhotonNetwork.NickName = nomeUsuario;


        // An empty room-name field falls back to a generated name, "sala1000" to "sala9999".
        if (InputFieldEmCena[0].text == "")
        {
            nomeSala = "sala" + Random.Range(1000, 10000);
        }
        else
        {
            nomeSala = InputFieldEmCena[0].text;
        }

        // TempoDaPartida and TempoDaJogada start at the current Photon server time.
        gameMode.Add("Game", "GateballSuperLeague");
        gameMode.Add("TempoDaPartida", PhotonNetwork.Time);
        gameMode.Add("TempoDaJogada", PhotonNetwork.Time);

        RoomOptions opcoesDaSala = new RoomOptions();

        opcoesDaSala.MaxPlayers = 2;
        opcoesDaSala.IsOpen = true;
        opcoesDaSala.IsVisible = true;
        opcoesDaSala.CustomRoomProperties = gameMode;
        opcoesDaSala.BroadcastPropsChangeToAll = true;
        // Only "Game" is sent with lobby listings, so it is the only custom property listaDeSalas
        // can read from a RoomInfo.
        opcoesDaSala.CustomRoomPropertiesForLobby = new string[]{ "Game" };

        PhotonNetwork.JoinOrCreateRoom(nomeSala, opcoesDaSala, TypedLobby.Default);

        GameObjecEmCena[10].GetComponent<TextMeshProUGUI>().text = nomeSala;
    }

    public override void OnJoinRandomFailed(short returnCode, string message)
    {
        print("falhou em entrar em uma sala aleatoria");

        print("criando uma sala com as propriedades requiridas");
    }

    public override void OnJoinRoomFailed(short returnCode, string message)
    {
        // The room filled or closed before the join: another room of the list may be tried.
        click = false;
        EncontrouTorneio = false;
    }

    /// <summary>
    /// Marks the local player as not having loaded the game scene and publishes its ping and
    /// region, so other clients in the room receive these values.
    /// </summary>
    public override void OnJoinedRoom()
    {
        print("entrou na sala");

        ExitGames.Client.Photon.Hashtable playerCustomProperties = new ExitGames.Client.Photon.Hashtable();
        playerCustomProperties.Add("cenaGameCarregada", false);
        playerCustomProperties.Add("Ping", PhotonNetwork.GetPing());
        playerCustomProperties.Add("CloudRegion", PhotonNetwork.CloudRegion);

        PhotonNetwork.LocalPlayer.SetCustomProperties(playerCustomProperties);

        GameObjecEmCena[25].GetComponent<TextMeshProUGUI>().text = PhotonNetwork.CurrentRoom.PlayerCount.ToString();
        GameObjecEmCena[2].GetComponent<TextMeshProUGUI>().text = "Jogadores Conectados: " + PhotonNetwork.CurrentRoom.PlayerCount.ToString();

        aguardandoNumeroJogadoresNaSalaDeEspera();
    }

    public void aguardandoNumeroJogadoresNaSalaDeEspera()
    {
        // The first count check runs 5 seconds after joining, and then every 2 seconds until it is
        // cancelled.
        InvokeRepeating("verificarNumeroPlayers_OnJoinedRoom",5, 2);
    }

    public void verificarNumeroPlayers_OnJoinedRoom()
    {
        GameObjecEmCena[11].GetComponent<TextMeshProUGUI>().text = "Jogadores conectados: " + PhotonNetwork.CurrentRoom.PlayerCount.ToString();

        // With one player waiting the count is 1 and polling goes on; when the second player
        // arrives it becomes 2, so polling stops and the match scene starts loading.
        if (PhotonNetwork.CurrentRoom.PlayerCount == gameMaxPlayer)
        {
            CancelInvoke("verificarNumeroPlayers_OnJoinedRoom");
            GameObjecEmCena[15].SetActive(false);
            GameObjecEmCena[7].SetActive(false);
            GameObjecEmCena[12].SetActive(true);
            iniciandoACenaGame();
        }
    }

    /// <summary>
    /// Plays the transition sound, shows the loading panels and starts the progress bar before
    /// nomeFase loads. nomeFase must name a scene that can be loaded.
    /// </summary>
    public void iniciandoACenaGame() {

        print("carregando a cena do game");

        ligarBarraProgresso = true;
        audioSourceEmCena[0].Play();
        GameObjecEmCena[2].gameObject.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Animacoes/AnimacoesTransicao/Sem Transicao 2/controle 2/SemLoop") as RuntimeAnimatorController;

        GameObjecEmCena[0].SetActive(true);
        GameObjecEmCena[6].SetActive(false);
        GameObjecEmCena[5].SetActive(true);

        textoInformacoesConexao.text = "Estamos preparando tudo para voce, aguarde um momento...";

        carregamento = SceneManager.LoadSceneAsync(nomeFase);
        print(carregamento.progress);
    }

    public override void OnRoomListUpdate(List<RoomInfo> roomList)
    {
        // Each update carries only the rooms that changed; listaDeSalas replaces their entries
        // under GameObjecEmCena[13].
        listaDeSalas(roomList);

        if (ProcurarTorneio)
        {
            listaDeSalasParaTorneio(roomList);
        }

        print("OnRoomListUpdate");
    }

    /// <summary>
    /// Each changed room first loses any row whose name label matches it, and is then added back if
    /// it is still visible, open and listed. An update therefore refreshes a row's player count
    /// instead of duplicating it.
    /// </summary>
    public void listaDeSalas(List<RoomInfo> roomList)
    {
        print("-----------------lista de salas-----------------");

        foreach (RoomInfo room in roomList)
        {
            print("-Name:" + room.Name+ " -IsVisible:"+ room.IsVisible + "-IsOpen:"+room.IsOpen);

            // Rows are matched by the text of their "Text (TMP) (3)" child, which is the room name
            // written below.
            foreach (Transform item in GameObjecEmCena[13].transform)
            {
                if (item.Find("Text (TMP) (3)").GetComponent<TextMeshProUGUI>().text == room.Name)
                {
                    Destroy(item.gameObject);
                }
            }

            if (room.IsVisible && room.IsOpen && !room.RemovedFromList)
            {

                object value;
                room.CustomProperties.TryGetValue("Game", out value);


                print(room.CustomProperties);

                // New rows are parented to the list container and given a fixed scale. Label "(2)"
                // shows the player count and label "(3)" shows the room name.
                GameObject newListSala = Instantiate(GameObjecEmCena[14], new Vector3(0f, 0f, GameObjecEmCena[13].transform.position.z), Quaternion.identity);
                newListSala.transform.parent = GameObjecEmCena[13].transform;
                newListSala.transform.localScale = new Vector3(2.726906f, 2.57125f, 1f);

                newListSala.transform.Find("Text (TMP) (2)").GetComponent<TextMeshProUGUI>().text = room.PlayerCount.ToString(); ;
                newListSala.transform.Find("Text (TMP) (3)").GetComponent<TextMeshProUGUI>().text = room.Name;

                // The listener takes the room name from param, so each button joins the room its
                // row shows.
                string param = room.Name;
                newListSala.transform.Find("Button").gameObject.GetComponent<Button>().onClick.AddListener(delegate { buttonClicked(param); });

                // A full room keeps its row but loses its join button.
                if (room.PlayerCount >= room.MaxPlayers)
                {
                    newListSala.transform.Find("Button").gameObject.SetActive(false);
                }

            }
        }
    }

    public void buttonClicked(string param)
    {
        Debug.Log("clicou!!");
        // One join attempt at a time: click is reset when the lobby is joined again or the join
        // fails.
        if (!click)
        {
            PhotonNetwork.JoinRoom(param);
            click = true;
            print("entrando na sala " + param);
        }
    }

    /// <summary>
    /// Leaves the lobby for the main menu without reconnecting, and restores the stadium screen's
    /// tournament and challenge buttons.
    /// </summary>
    public void buttonVoltarParaMenuPrincipalDaAreaLoby()
    {
        Debug.Log("clicouclose!");

        GameObjecEmCena[18].SetActive(true);
        GameObjecEmCena[17].SetActive(true);
        GameObjecEmCena[7].SetActive(false);
        GameObjecEmCena[8].SetActive(true);
        GameObjecEmCena[9].SetActive(false);

        PhotonNetwork.Disconnect();
        gameMode.Clear();
        cancelarAVerificacaoDeNumeroPlayers_OnJoinedRoom();
        GameObjecEmCena[16].GetComponent<Passagens_Telas>().Home();

        script_escolha_de_estadios.painel_de_Torneio.SetActive(false);
        script_escolha_de_estadios.Bot_TORNEIO.SetActive(true);
        script_escolha_de_estadios.Bot_DESAFIO.SetActive(true);
    }

    public void buttonCloseClicked()
    {
        ProcurarTorneio = false;
        Debug.Log("clicouclose!");

        GameObjecEmCena[7].SetActive(true);
        GameObjecEmCena[8].SetActive(true);
        GameObjecEmCena[9].SetActive(false);

        PhotonNetwork.Disconnect();
        gameMode.Clear();
        cancelarAVerificacaoDeNumeroPlayers_OnJoinedRoom();
        // Reconnects so the lobby list is available again after closing: once the disconnect has
        // finished (OnDisconnected), or right away when there was no connection to close.
        reconectar = PhotonNetwork.IsConnected;
        if (!reconectar) iniciarProcessoDeConexaoAoServidorPhoto();

        // Clears every room row so that, after reconnecting, the list is built only from new lobby
        // updates.
        foreach (Transform item in GameObjecEmCena[13].transform)
        {
            Destroy(item.gameObject);
        }
    }

    public override void OnDisconnected(DisconnectCause cause)
    {
        if (reconectar)
        {
            reconectar = false;
            iniciarProcessoDeConexaoAoServidorPhoto();
        }
    }

    public void cancelarAVerificacaoDeNumeroPlayers_OnJoinedRoom()
    {
        CancelInvoke("verificarNumeroPlayers_OnJoinedRoom");

    }

    /// <summary>
    /// Starts a new tournament search with a fresh "Jogador" nickname and no open rooms counted.
    /// </summary>
    public void EntrarEmUmaSalaParaTorneio()
    {
        EncontrouTorneio = false;
        salasAbertas = 0;

        nomeUsuario = "Jogador" + Random.Range(1000, 10000);
        PhotonNetwork.NickName = nomeUsuario;
    }

    /// <summary>
    /// The first room found with a free seat is joined, and each room with a free seat in this
    /// update adds to salasAbertas, which is shown in panel 25.
    /// </summary>
    public void listaDeSalasParaTorneio(List<RoomInfo> roomList)
    {
        print("-----------------lista de salas-----------------");

        if(roomList.Count == 0)
        {
            // With no rooms listed, this client creates one and waits; other searchers find it in
            // their room list. A second empty update overwrites the keys instead of adding them.
            nomeSala = "sala" + Random.Range(1000, 10000);

            gameMode["Game"] = "GateballSuperLeague";
            gameMode["TempoDaPartida"] = PhotonNetwork.Time;
            gameMode["TempoDaJogada"] = PhotonNetwork.Time;

            RoomOptions opcoesDaSala = new RoomOptions();

            opcoesDaSala.MaxPlayers = 2;
            opcoesDaSala.IsOpen = true;
            opcoesDaSala.IsVisible = true;
            opcoesDaSala.CustomRoomProperties = gameMode;
            opcoesDaSala.BroadcastPropsChangeToAll = true;
            opcoesDaSala.CustomRoomPropertiesForLobby = new string[] { "Game" };

            PhotonNetwork.JoinOrCreateRoom(nomeSala, opcoesDaSala, TypedLobby.Default);

            GameObjecEmCena[24].GetComponent<TextMeshProUGUI>().text = nomeSala;
            GameObjecEmCena[29].GetComponent<TextMeshProUGUI>().text = "Buscando jogador oponente...";
        }

        
        foreach (RoomInfo room in roomList)
        {
            print("-Sala: " + room.Name);
            object value;
            room.CustomProperties.TryGetValue("Game", out value);

            print("-CustomProperties.TryGetValue:" + room.CustomProperties);

            if (room.PlayerCount < room.MaxPlayers && roomList.Count != 0)
            {
                // Later open rooms in this update, or in later updates, are only counted while a
                // join is already pending.
                if (!EncontrouTorneio)
                {
                    GameObjecEmCena[24].GetComponent<TextMeshProUGUI>().text = room.Name;
                    GameObjecEmCena[29].GetComponent<TextMeshProUGUI>().text = "Conectando com jogador oponente...";
                    PhotonNetwork.JoinRoom(room.Name);
                    EncontrouTorneio = true;
                }

                salasAbertas++;
                GameObjecEmCena[25].GetComponent<TextMeshProUGUI>().text = salasAbertas.ToString();

            }
        }
    }

    /// <summary>
    /// Stops the tournament search, restores the opening panel layout, and reconnects the same way
    /// as buttonCloseClicked.
    /// </summary>
    public void buttonCloseClickedTorneio()
    {
        ProcurarTorneio = false;
        Debug.Log("clicouclose!");

        
        GameObjecEmCena[3].SetActive(true);
        GameObjecEmCena[0].SetActive(true);
        GameObjecEmCena[1].SetActive(false);
        GameObjecEmCena[7].SetActive(false);

        GameObjecEmCena[20].SetActive(false);
        GameObjecEmCena[21].SetActive(true);
        GameObjecEmCena[22].SetActive(true);
        GameObjecEmCena[23].SetActive(true);
        GameObjecEmCena[18].SetActive(true);
        

        PhotonNetwork.Disconnect();
        gameMode.Clear();
        cancelarAVerificacaoDeNumeroPlayers_OnJoinedRoom();
        reconectar = PhotonNetwork.IsConnected;
        if (!reconectar) iniciarProcessoDeConexaoAoServidorPhoto();


    }

}
