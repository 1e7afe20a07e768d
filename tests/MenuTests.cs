/*
 * Tests the Termos and Menu scenes. It covers sliding panels, accepting the terms, the PlayFab
 * account with coins and login linking, menu navigation, club selection, the stadium carousel,
 * cloud scrolling, stadium choice, the Photon lobby in challenge and tournament modes, leaving the
 * lobby and the loading screen. Panel tests call a screen method, step 0.6 s, and check anchored
 * positions with Em. The lobby tests go through Lobby, which lets other clients create rooms
 * before stadium 1 and a mode are chosen. Item and Clicar then find and press a room's list entry.
 */
using System.Linq;
using Example;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using PlayFab;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Jogo;

public class MenuTests
{
    static void Perto(float esperado, float valor, float tol = 0.01f) => Assert.InRange(valor, esperado - tol, esperado + tol);
    /// <summary>
    /// Checks both anchoredPosition components with the 0.01 tolerance.
    /// </summary>
    static void Em(RectTransform r, float x, float y) { Perto(x, r.anchoredPosition.x); Perto(y, r.anchoredPosition.y); }

    /// <summary>
    /// Each screen change moves the terms panel off screen (x -900, x 900 or y 1500) while the
    /// target panel arrives at (0, 0). Going back restores the terms panel and parks the target at
    /// the offset checked.
    /// </summary>
    [Fact]
    public void J1_PaineisDosTermosDeslizamAteOsAlvos()
    {
        Cena(0);
        var t = Obj<Termo_de_Uso>("Termo_de_Uso");
        t.Login(); Host.Seconds(0.6f);
        Em(t.termos, -900, 0); Em(t.login, 0, 0);
        t.Back_login_Tela(); Host.Seconds(0.6f);
        Em(t.termos, 0, 0); Em(t.login, 900, 0);
        t.Cadastro(); Host.Seconds(0.6f);
        Em(t.termos, 900, 0); Em(t.cadastro, 0, 0);
        t.Back_Cadastro_Tela(); Host.Seconds(0.6f);
        Em(t.termos, 0, 0); Em(t.cadastro, -900, 0);
        t.Esqueceu_Senha(); Host.Seconds(0.6f);
        Em(t.termos, 0, 1500); Em(t.esqueceu_Senha, 0, 0);
        t.Back_Esqueceu_Senha(); Host.Seconds(0.6f);
        Em(t.termos, 0, 0); Em(t.esqueceu_Senha, -1500, 0);
    }

    /// <summary>
    /// Accepting the terms makes "Menu" the active scene after one frame.
    /// </summary>
    [Fact]
    public void J2_AceitarOsTermosAbreOMenu()
    {
        Cena(0);
        Obj<Termo_de_Uso>("Termo_de_Uso").Aceito_Termos_Uso();
        Host.Frame();
        Assert.Equal("Menu", Ativa);
    }

    /// <summary>
    /// A new account keyed on the device ID starts with 100 coins in both the label and the
    /// statistic, and Q adds one (101). Linking a login stores the email and a password entry that
    /// does not contain the plain password, and Delete removes the email key.
    /// </summary>
    [Fact]
    public void J3_ContaNovaGanhaCemMoedasETeclasEVinculo()
    {
        Cena(1);
        var pf = Obj<PlayFabController>("PlayFabController");
        Assert.Equal("User:" + SystemInfo.deviceUniqueIdentifier, pf.TextUserName.text);
        Assert.Equal("100", pf.TextMoedas.text);
        Assert.Equal(100, PlayFabService.Statistic(SystemInfo.deviceUniqueIdentifier, "moedas"));

        Tecla(KeyCode.Q);
        Assert.Equal(101, PlayFabService.Statistic(SystemInfo.deviceUniqueIdentifier, "moedas"));
        Assert.Equal("101", pf.TextMoedas.text);

        pf.userEmail = "a@b.com"; pf.userPassword = "segredo"; pf.userName = "ana";
        pf.OnClickAddLogin();
        Assert.Equal("a@b.com", PlayerPrefs.GetString("EMAIL"));
        Assert.True(PlayerPrefs.HasKey("PASSWORD"));
        Assert.DoesNotContain("segredo", PlayerPrefs.GetString("PASSWORD"));
        Tecla(KeyCode.Delete);
        Assert.False(PlayerPrefs.HasKey("EMAIL"));
    }

    /// <summary>
    /// After a statistic update of 7 on the new account, GetStats gives moedas 107. An empty email
    /// logs a message containing "Email" and stores nothing.
    /// </summary>
    [Fact]
    public void J3_ContaExistenteLeAsMoedasSalvasEEmailVazioERecusado()
    {
        Cena(1);
        PlayFabClientAPI.UpdatePlayerStatistics(new PlayFab.ClientModels.UpdatePlayerStatisticsRequest
        { Statistics = new System.Collections.Generic.List<PlayFab.ClientModels.StatisticUpdate> { new PlayFab.ClientModels.StatisticUpdate { StatisticName = "moedas", Value = 7 } } }, null, null);
        var pf = Obj<PlayFabController>("PlayFabController");
        pf.GetStats();
        Host.Frame();
        Assert.Equal(107, pf.moedas);

        pf.userEmail = ""; pf.userPassword = "x"; pf.userName = "ana";
        pf.OnClickAddLogin();
        Assert.Contains(Log, l => l.Contains("Email"));
        Assert.False(PlayerPrefs.HasKey("EMAIL"));
    }

    /// <summary>
    /// Pressing Q after accepting the terms but before any login leaves the coin label empty and
    /// logs an error containing "logged in".
    /// </summary>
    [Fact]
    public void J3_ChamadaAntesDoLoginFalha()
    {
        Cena(0);
        PlayerPrefs.SetString("EMAIL", "a@b.com");
        Obj<Termo_de_Uso>("Termo_de_Uso").Aceito_Termos_Uso();
        Host.Frames(2);
        var pf = Obj<PlayFabController>("PlayFabController");
        Tecla(KeyCode.Q);
        Assert.Equal("", pf.TextMoedas.text);
        Assert.Contains(Log, l => l.StartsWith("Error") && l.Contains("logged in"));
    }

    /// <summary>
    /// Each menu screen has its own slide offset. Play sets the camera depth to 2 at once; by 1.3 s
    /// the camera rect has moved to x ≥ 2 with depth -1. Home restores x 0, width 1 and depth 2,
    /// and Exit_Game requests quit.
    /// </summary>
    [Fact]
    public void J4_NavegacaoDoMenu()
    {
        Cena(1);
        var t = Obj<Passagens_Telas>("Passagens_Telas");
        t.Buy_Tela(); Host.Seconds(0.6f); Em(t.main_Menu, 800, 0); Em(t.buy, 0, 0);
        t.Back_Buy_Main(); Host.Seconds(0.6f); Em(t.main_Menu, 0, 0); Em(t.buy, 0, 1200);
        t.Clan_Tela(); Host.Seconds(0.6f); Em(t.main_Menu, -1800, 0); Em(t.clan, 0, 0);
        t.Back_Clan_Tela(); Host.Seconds(0.6f); Em(t.main_Menu, 0, 0); Em(t.clan, 1800, 0);
        t.Amigos_Tela(); Host.Seconds(0.6f); Em(t.main_Menu, 0, 2000); Em(t.amigos, 0, 0);
        t.Back_Amigos_Tela(); Host.Seconds(0.6f); Em(t.main_Menu, 0, 0); Em(t.amigos, 0, -2000);
        t.Configurations_Tela(); Host.Seconds(0.6f); Em(t.main_Menu, 0, -1900); Em(t.configurations, 0, 0);
        t.Back_Configurations_Tela(); Host.Seconds(0.6f); Em(t.main_Menu, 0, 0); Em(t.configurations, 1900, 0);

        t.Play();
        Host.Frame();
        Assert.True(t.recting < 2);
        Assert.Equal(2, t.Main_Camera.depth);
        Host.Seconds(1.3f);
        Assert.True(t.Main_Camera.rect.x >= 2);
        Assert.Equal(-1, t.Main_Camera.depth);
        t.Home();
        Assert.Equal(0, t.Main_Camera.rect.x);
        Assert.Equal(1, t.Main_Camera.rect.width);
        Assert.Equal(2, t.Main_Camera.depth);
        Assert.False(Application.quitRequested);
        t.Exit_Game();
        Assert.True(Application.quitRequested);
    }

    /// <summary>
    /// The selected club is reparented under Objeto_Selecionado at scale 2, and the others stay in
    /// the content with their slots and scale 1. Going back returns it to the content at (0, 0) and
    /// scale 1.
    /// </summary>
    [Fact]
    public void J5_SelecionarTacoAmpliaUmEDevolveOsOutros()
    {
        Cena(1);
        var t = Obj<Passagens_Telas>("Passagens_Telas");
        t.Selecionar_Taco_5();
        Host.Seconds(0.6f);
        var sel = Go("Objeto_Selecionado").transform;
        var conteudo = t.Content_Selecao.transform;
        Assert.Same(sel, t.taco_5.parent);
        Perto(2, t.taco_5.localScale.x);
        Assert.Same(conteudo, t.taco_1.parent);
        Em(t.taco_1, -200, 250); Em(t.taco_12, 200, -500);
        Perto(1, t.taco_1.localScale.x);
        t.Back_Buy_Main();
        Host.Seconds(0.6f);
        Assert.Same(conteudo, t.taco_5.parent);
        Em(t.taco_5, 0, 0);
        Perto(1, t.taco_5.localScale.x);

        t.Buy_Tela();
        ((RectTransform)t.Content_Selecao.transform).anchoredPosition = new Vector2(0, 300);
        t.Selecionar_Taco_1();
        Host.Seconds(0.6f);
        Em(t.taco_1, 0, 0);
    }

    /// <summary>
    /// Releasing the scrollbar at 0.4 settles it at 1/3 within 2 s. The value 0.4 is 0.067 from 1/3
    /// and 0.267 from 2/3, so the nearer stop wins. Child 1 grows to scale 1 and its neighbours
    /// shrink to 0.7.
    /// </summary>
    [Fact]
    public void J6_CarrosselDeEstadiosParaNoMaisProximo()
    {
        Cena(1);
        var e = Obj<Suavidade_Estadios>("Estadios");
        var barra = e.scrol.GetComponent<Scrollbar>();
        Input.PressMouse(0);
        barra.value = 0.4f;
        Host.Frame();
        Input.ReleaseMouse(0);
        Host.Seconds(2);
        Perto(1 / 3f, barra.value);
        Perto(1, e.transform.GetChild(1).localScale.x);
        Perto(0.7f, e.transform.GetChild(0).localScale.x);
        Perto(0.7f, e.transform.GetChild(3).localScale.x);
    }

    /// <summary>
    /// The cloud UV offset advances 0.02 in 2 s, which is 0.01 per second, checked to within 0.001.
    /// </summary>
    [Fact]
    public void J7_NuvensCorrem()
    {
        Cena(1);
        var nuvens = Obj<ParalaxPainel>("ParalaxPainel").nuvens;
        float antes = nuvens.uvRect.x;
        Host.Seconds(2);
        Perto(antes + 0.02f, nuvens.uvRect.x, 0.001f);
    }

    /// <summary>
    /// A room-list item is added first so the test can see Estadio_1 empty the list. Each stadium
    /// button sets nomeFase to the matching Game scene.
    /// </summary>
    [Fact]
    public void J8_EscolhaDeEstadio()
    {
        Cena(1);
        var e = Obj<Escolha_Estadios>("Escolha_Estadios");
        var c = e.controleConexaoPhoton;
        Object.Instantiate(c.GameObjecEmCena[14], c.GameObjecEmCena[13].transform);
        e.Estadio_1();
        Host.Frame();
        Assert.Equal("Game1", c.nomeFase);
        Assert.Equal(0, c.GameObjecEmCena[13].transform.childCount);
        Assert.False(c.GameObjecEmCena[17].activeSelf);
        Assert.True(c.GameObjecEmCena[7].activeSelf && c.GameObjecEmCena[26].activeSelf);
        Assert.False(e.GameObjecEmCena[1].activeSelf);
        Assert.True(e.GameObjecEmCena[2].activeSelf);
        e.Estadio_2(); Assert.Equal("Game2", c.nomeFase);
        e.Estadio_3(); Assert.Equal("Game3", c.nomeFase);
        e.Estadio_4(); Assert.Equal("Game4", c.nomeFase);
    }

    /// <summary>
    /// The other clients' rooms exist before the mode is chosen, so they are already present after
    /// the 4 frames.
    /// </summary>
    static script_conexaoPhoton Lobby(bool torneio, params string[] salas)
    {
        Cena(1);
        foreach (var s in salas) new PhotonServer.RemoteClient("Outro " + s).CreateRoom(s);
        var e = Obj<Escolha_Estadios>("Escolha_Estadios");
        e.Estadio_1();
        if (torneio) e.Buttom_Torneio(); else e.Buttom_Desafio();
        Host.Frames(4);
        return e.controleConexaoPhoton;
    }

    /// <summary>
    /// The second player fills the room, and 5.5 s later Game1 is the active scene.
    /// </summary>
    static void OutroEntraECarregaOJogo(string sala)
    {
        new PhotonServer.RemoteClient("Outro").JoinRoom(sala);
        Host.Seconds(5.5f);
        Assert.Equal("Game1", Ativa);
    }

    static script_conexaoPhoton Desafio(params string[] salas) => Lobby(false, salas);
    static script_conexaoPhoton Torneio(params string[] salas) => Lobby(true, salas);

    /// <summary>
    /// The name typed into the input field becomes the room name and is shown in element 10.
    /// </summary>
    [Fact]
    public void J9_DesafioCriaSalaEComDoisJogadoresCarregaOJogo()
    {
        var c = Desafio();
        Assert.True(c.GameObjecEmCena[19].activeSelf);
        c.InputFieldEmCena[0].text = "minhaSala";
        c.criarSala();
        Host.Frames(2);
        Assert.Equal("minhaSala", PhotonNetwork.CurrentRoom.Name);
        Assert.Equal("minhaSala", c.GameObjecEmCena[10].GetComponent<TextMeshProUGUI>().text);
        OutroEntraECarregaOJogo("minhaSala");
    }

    /// <summary>
    /// Without a typed name, the room is named "sala" plus four digits. The player ends up alone in
    /// it even though another client already has a room named sala1000.
    /// </summary>
    [Fact]
    public void J9_SemNomeCadaUmCriaSuaPropriaSala()
    {
        var c = Desafio("sala1000");
        c.criarSala();
        Host.Frames(2);
        Assert.Matches("^sala[0-9]{4}$", PhotonNetwork.CurrentRoom.Name);
        Assert.Equal(1, PhotonNetwork.CurrentRoom.PlayerCount);
        Assert.Equal(PhotonNetwork.CurrentRoom.Name, c.GameObjecEmCena[10].GetComponent<TextMeshProUGUI>().text);
    }

    /// <summary>
    /// Each open room gets one list item, with its name in "Text (TMP) (3)" and its player count in
    /// "Text (TMP) (2)". A full room keeps its item but hides its button. A room whose owner leaves
    /// loses its item.
    /// </summary>
    [Fact]
    public void J9_ListaDeSalasSalaCheiaSemBotaoESoUmClique()
    {
        var c = Desafio("livre", "outra", "cheia", "mais");
        var lista = c.GameObjecEmCena[13].transform;
        Assert.Equal(4, lista.childCount);
        Assert.Equal("livre", lista.GetChild(0).Find("Text (TMP) (3)").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("1", Item(c, "livre").Find("Text (TMP) (2)").GetComponent<TextMeshProUGUI>().text);

        new PhotonServer.RemoteClient("C").JoinRoom("cheia");
        var some = new PhotonServer.RemoteClient("E");
        some.CreateRoom("some");
        Host.Frames(2);
        Assert.Equal(5, lista.childCount);
        Assert.False(Item(c, "cheia").Find("Button").gameObject.activeSelf);
        some.Leave();
        Host.Frames(2);
        Assert.Equal(4, lista.childCount);
        Assert.DoesNotContain(lista.Cast<Transform>(), i => i.Find("Text (TMP) (3)").GetComponent<TextMeshProUGUI>().text == "some");

        // Clicking a room that has just filled leaves the player outside any room. Clicking two
        // rooms in the same frames joins only the first ("livre"), as actor 2.
        new PhotonServer.RemoteClient("D").JoinRoom("outra");
        Clicar(c, "outra");
        Host.Frames(2);
        Assert.Null(PhotonNetwork.CurrentRoom);
        Clicar(c, "livre");
        Clicar(c, "mais");
        Host.Frames(2);
        Assert.Equal("livre", PhotonNetwork.CurrentRoom.Name);
        Assert.Equal(2, PhotonNetwork.LocalPlayer.ActorNumber);
        Host.Seconds(5.5f);
        Assert.Equal("Game1", Ativa);
    }

    /// <summary>
    /// A tournament search with no rooms creates a sala#### room, shows its name and a waiting
    /// message, and loads Game1 once a second player joins.
    /// </summary>
    [Fact]
    public void J10_TorneioSemSalaCriaUmaSalaEComecaQuandoCheia()
    {
        var c = Torneio();
        var sala = PhotonNetwork.CurrentRoom.Name;
        Assert.Matches("^sala[0-9]{4}$", sala);
        Assert.Equal(sala, c.GameObjecEmCena[24].GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("Buscando jogador oponente...", c.GameObjecEmCena[29].GetComponent<TextMeshProUGUI>().text);
        OutroEntraECarregaOJogo(sala);
    }

    /// <summary>
    /// With two free rooms, only the first ("a") is joined, and room "b" keeps its single player.
    /// </summary>
    [Fact]
    public void J10_TorneioComDuasSalasLivresEntraSoNaPrimeira()
    {
        var c = Torneio("a", "b");
        Assert.Equal("a", PhotonNetwork.CurrentRoom.Name);
        Assert.Equal(2, c.salasAbertas);
        Assert.Equal("Conectando com jogador oponente...", c.GameObjecEmCena[29].GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(1, PhotonServer.Rooms.Single(s => s.Name == "b").PlayerCount);
    }

    /// <summary>
    /// Room "a" fills before the local client gets in, so the client is left in no room. It joins
    /// "b" as soon as that room appears. The ?. turns a missed join into a failed comparison and
    /// not an exception.
    /// </summary>
    [Fact]
    public void J10_TorneioQueNaoEntrouNaSalaTentaAProxima()
    {
        Cena(1);
        new PhotonServer.RemoteClient("A").CreateRoom("a");
        var e = Obj<Escolha_Estadios>("Escolha_Estadios");
        e.Estadio_1();
        e.Buttom_Torneio();
        Host.Frame();
        new PhotonServer.RemoteClient("B").JoinRoom("a");
        Host.Frames(3);
        Assert.Null(PhotonNetwork.CurrentRoom);
        new PhotonServer.RemoteClient("C").CreateRoom("b");
        Host.Frames(2);
        Assert.Equal("b", PhotonNetwork.CurrentRoom?.Name);
    }

    /// <summary>
    /// Leaving the lobby disconnects, cancels the pending player-count check and switches panels.
    /// The two close buttons return to the lobby. buttonCloseClicked also clears the room list, and
    /// the tournament close clears ProcurarTorneio.
    /// </summary>
    [Fact]
    public void J11_SairDoLobbyDesconectaECancelaAEspera()
    {
        var c = Desafio();
        c.criarSala();
        Host.Frames(2);
        c.buttonVoltarParaMenuPrincipalDaAreaLoby();
        Host.Frame();
        Assert.False(PhotonNetwork.IsConnected);
        Assert.False(c.IsInvoking("verificarNumeroPlayers_OnJoinedRoom"));
        Assert.True(c.GameObjecEmCena[8].activeSelf && c.GameObjecEmCena[18].activeSelf);
        Assert.False(c.GameObjecEmCena[9].activeSelf);
        Assert.False(c.script_escolha_de_estadios.painel_de_Torneio.activeSelf);

        Object.Instantiate(c.GameObjecEmCena[14], c.GameObjecEmCena[13].transform);
        c.buttonCloseClicked();
        Host.Frames(4);
        Assert.True(PhotonNetwork.InLobby);
        Assert.Equal(0, c.GameObjecEmCena[13].transform.childCount);
        c.buttonCloseClickedTorneio();
        Assert.False(c.ProcurarTorneio);
        Assert.True(c.GameObjecEmCena[21].activeSelf);
        Host.Frames(4);
        Assert.True(PhotonNetwork.InLobby);
    }

    /// <summary>
    /// Single throws unless exactly one list item shows that room name.
    /// </summary>
    static Transform Item(script_conexaoPhoton c, string sala) => c.GameObjecEmCena[13].transform.Cast<Transform>()
        .Single(i => i.Find("Text (TMP) (3)").GetComponent<TextMeshProUGUI>().text == sala);

    /// <summary>
    /// The button's onClick is invoked directly, without any pointer input.
    /// </summary>
    static void Clicar(script_conexaoPhoton c, string sala) => Item(c, sala).Find("Button").GetComponent<Button>().onClick.Invoke();

    /// <summary>
    /// After leaving a room that was joined from the list, another item can still be clicked and
    /// joined.
    /// </summary>
    [Fact]
    public void J11_DepoisDeFecharUmaSalaDaListaPodeSerClicada()
    {
        var c = Desafio("livre", "outra");
        Clicar(c, "livre");
        Host.Frames(2);
        c.buttonCloseClicked();
        Host.Frames(4);
        Clicar(c, "outra");
        Host.Frames(2);
        Assert.Equal("outra", PhotonNetwork.CurrentRoom?.Name);
    }

    /// <summary>
    /// The fill first stays between 0 and 0.9 and the label shows it with "00%", so 0.45 reads
    /// "45%". When the fill reaches 1, Menu is still active and the label reads "90%". Game1
    /// becomes active two frames later.
    /// </summary>
    [Fact]
    public void J12_TelaDeCarregamentoEnchePrimeiroEDepoisTrocaDeCena()
    {
        Cena(1);
        var load = Obj<Load_Level>("Load_Level");
        var canvas = Go("Canvas").transform.Find("Loading_Canvas").gameObject;
        load.corroutine();
        Assert.True(canvas.activeSelf);
        var fill = canvas.transform.Find("Fill").GetComponent<Image>();
        var texto = canvas.transform.Find("Progresso").GetComponent<TextMeshProUGUI>();
        Host.Frames(2);
        Assert.True(fill.fillAmount > 0 && fill.fillAmount < 0.9f);
        Assert.Equal(fill.fillAmount.ToString("00%"), texto.text);
        while (fill.fillAmount < 1) Host.Frame();
        Assert.Equal("Menu", Ativa);
        Assert.Equal("90%", texto.text);
        Host.Frames(2);
        Assert.Equal("Game1", Ativa);
    }
}
