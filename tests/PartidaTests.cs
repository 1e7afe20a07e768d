/*
 * Tests the start of a Game1 match and the turn flow. It covers skipping the intro, the two-player
 * start, ping labels, a dropped connection, the turn clock and time-up, the limits of the lateral
 * drag, shot launching, and passing or keeping the turn. Most tests start with Partida(). J13 and
 * J14 pass false so they can inspect the match before the 6.5 s start step.
 */
using System.Linq;
using Example;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;
using static Jogo;

public class PartidaTests
{
    static void Perto(float esperado, float valor, float tol = 0.01f) => Assert.InRange(valor, esperado - tol, esperado + tol);

    /// <summary>
    /// Skipping jumps the intro timeline to 40.5 s and enables the Gestor, which was disabled until
    /// then.
    /// </summary>
    [Fact]
    public void J13_PularIntroducaoLigaOGestor()
    {
        Partida(false);
        var skip = Obj<Skip>("Skip");
        Assert.False(G.enabled);
        skip.skip_Btn();
        Assert.Equal(40.5, Go("Timeline").GetComponent<PlayableDirector>().time);
        Assert.True(G.enabled);
    }

    /// <summary>
    /// Before the start, the room holds a turn time of "30" and a match time of "0", and balls 1,
    /// 3, 5, 7 and 9 belong to the first player and the even ones to the second. After 5.5 s the
    /// match has started, the room is closed, and the labels show the local ping (40) and the other
    /// client's ping (60) with their bands.
    /// </summary>
    [Fact]
    public void J14_InicioDaPartidaComDoisJogadores()
    {
        Partida(false);
        Host.Frame();
        var m = Obj<script_gestorDoMultiplayer>("PosicionaCamera");
        Assert.Equal("30", PhotonNetwork.CurrentRoom.CustomProperties["TempoDaJogada"]);
        Assert.Equal("0", PhotonNetwork.CurrentRoom.CustomProperties["TempoDaPartida"]);
        Assert.Equal(new[] { 1, 3, 5, 7, 9 }, m.player1);
        Assert.Equal(new[] { 2, 4, 6, 8, 10 }, m.player2);
        Assert.Equal(true, PhotonNetwork.LocalPlayer.CustomProperties["cenaGameCarregada"]);
        Assert.False(G.partidaIniciada);
        Host.Seconds(5.5f);
        Assert.True(G.enabled && G.partidaIniciada && G.jogadaLiberada);
        Assert.False(PhotonNetwork.CurrentRoom.IsOpen);
        Assert.Equal(1, m.panielMultiplayer.etapaDoPainel);
        Assert.True(PhotonNetwork.IsMasterClient);
        Assert.Equal("conexao:Otima-40", m.gameObjectEmCena[3].GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("conexao:Boa-60", m.gameObjectEmCena[4].GetComponent<TextMeshProUGUI>().text);
        Assert.False(Erros);
    }

    /// <summary>
    /// Each pair of values checks both sides of a band edge: under 50 is Otima, 50–109 is Boa,
    /// 110–179 is Regular and 180 or more is Ruim.
    /// </summary>
    [Fact]
    public void J14_FaixasDePing()
    {
        Partida();
        var m = Obj<script_gestorDoMultiplayer>("PosicionaCamera");
        foreach (var (ping, faixa) in new[] { (49, "Otima"), (50, "Boa"), (109, "Boa"), (110, "Regular"), (179, "Regular"), (180, "Ruim") })
        {
            PhotonServer.Ping = ping;
            m.OnOwnershipRequest();
            Assert.Equal("conexao:" + faixa + "-" + ping, m.gameObjectEmCena[3].GetComponent<TextMeshProUGUI>().text);
        }
        // The ping is set back to 40, the value the start test expects in the local label.
        PhotonServer.Ping = 40;
    }

    /// <summary>
    /// Alone in the room, the player sees the dropped-connection text. The Game1 scene stays active
    /// through 7.5 s and switches to Termos after one more second.
    /// </summary>
    [Fact]
    public void J14_SemSegundoJogadorAConexaoCai()
    {
        Cena(1);
        PhotonNetwork.ConnectUsingSettings();
        PhotonNetwork.JoinOrCreateRoom("so", new RoomOptions { MaxPlayers = 2 }, TypedLobby.Default);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game1");
        Host.Frames(2);
        var m = Obj<script_gestorDoMultiplayer>("PosicionaCamera");
        Assert.Equal("A CONEXAO CAIU", m.gameObjectEmCena[6].GetComponent<TextMeshPro>().text);
        Assert.True(m.gameObjectEmCena[5].activeSelf);
        Host.Seconds(7.5f);
        Assert.Equal("Game1", Ativa);
        Host.Seconds(1);
        Assert.Equal("Termos", Ativa);
    }

    /// <summary>
    /// The ball starts at the initial area. The clock counts down from at most 40, is mirrored into
    /// the room's "TempoDaJogada" property and is shown in green.
    /// </summary>
    [Fact]
    public void J15_VezRelogioDaJogadaETempoEsgotado()
    {
        Partida();
        var g = G;
        Perto(Cenas.AreaInicial.x, Bola(0).transform.localPosition.x);
        Perto(Cenas.AreaInicial.z, Bola(0).transform.localPosition.z);
        var legenda = g.legendaDeTempo.GetComponent<TextMeshPro>();
        Host.Seconds(3);
        int s1 = int.Parse(legenda.text);
        Host.Seconds(2);
        int s2 = int.Parse(legenda.text);
        Assert.True(s2 < s1 && s1 <= 40);
        Assert.Equal(legenda.text, PhotonNetwork.CurrentRoom.CustomProperties["TempoDaJogada"]);
        Assert.Equal(Color.green, legenda.color);

        // With 60.5 s left, one second later leaves 59.5 s, which is shown as "59", still in green
        // and still on index 0.
        g.tempoTotalDaJogada = 90;
        g.tempoRestanteDaJogada = 60.5f;
        Host.Seconds(1);
        Assert.Equal("59", legenda.text);
        Assert.Equal(0, g.jogador);
        Assert.Equal(Color.green, legenda.color);

        // Ball 1 has 4 points, so when the time runs out, "TIME UP" is shown and the turn goes to
        // index 2. Index 1 is skipped.
        g.pontuacaoUsuario[1] = 4;
        g.tempoRestanteDaJogada = 0.5f;
        Host.Seconds(1);
        Assert.Equal("TIME UP", g.sensorExterno1.GetComponent<OutBall>().txt.text);
        Assert.Equal(2, g.jogador);
        Host.Seconds(3);
        Assert.True(g.joystickFrontal.enabled && g.jogadaLiberada);
    }

    /// <summary>
    /// A negative lateral drag moves the ball toward lower x, clamped between 9.587 and 11.61. Once
    /// the ball has a point, the drag no longer moves it, but a shot still launches it.
    /// </summary>
    [Fact]
    public void J16_ArrastoLateralComLimites()
    {
        Partida();
        var lateral = Go("JoystickLateral");
        float x0 = Bola(0).transform.position.x;
        Fisica.Arrastar(lateral, 0, -50);
        float x1 = Bola(0).transform.position.x;
        Assert.True(x1 < x0);
        Fisica.Arrastar(lateral, 0, -100000);
        Perto(9.587f, Bola(0).transform.position.x, 0.001f);
        Fisica.Arrastar(lateral, 0, 100000);
        Perto(11.61f, Bola(0).transform.position.x, 0.001f);
        Assert.Equal(0, G.tipoMovimento);

        G.pontuacaoUsuario[0] = 1;
        Fisica.Arrastar(lateral, 0, -100000);
        Perto(11.61f, Bola(0).transform.position.x, 0.001f);
        Tacada();
        Assert.True(Bola(0).GetComponent<Rigidbody>().velocity.z > 1);
    }

    /// <summary>
    /// Pressing the frontal joystick starts the drag, aim line and Mira object. A 100-pixel pull
    /// upward gives impulso 100, and the release launches the ball straight ahead. The release uses
    /// the last play (qtdjogada 0), locks play and enables every sensor. The Mira object is removed
    /// one frame later, and once the ball stops, the turn passes to index 1.
    /// </summary>
    [Fact]
    public void J17_TacadaLancaABolaEPassaAVezSemJogadas()
    {
        Partida();
        var g = G;
        var frontal = g.joystickFrontal;
        Input.mousePosition = new Vector3(960, 400, 0);
        Go("JoystickFrontal").SendMessage("OnMouseDown");
        Assert.True(frontal.clickEmDrag && g.existenciaLineRenderer);
        Assert.Equal(3, g.tipoMovimento);
        Assert.NotNull(g.posicionaCamera.transform.Find("Mira(Clone)"));
        Input.mousePosition = new Vector3(960, 500, 0);
        Host.Frame();
        Assert.Equal(100, g.impulso);
        Go("JoystickFrontal").SendMessage("OnMouseUp");
        var v = Bola(0).GetComponent<Rigidbody>().velocity;
        Assert.True(v.z > 4 && Mathf.Abs(v.x) < 0.01f);
        Assert.Equal(0, B(0).qtdjogada);
        Assert.False(g.jogadaLiberada || frontal.clickEmDrag || g.existenciaLineRenderer);
        Assert.True(g.verificacaoAposCadaJogada && g.sensoresEmCena.All(s => s.enabled));
        Assert.True(g.gameObjectEmCena[2].activeSelf && g.gameObjectEmCena[3].activeSelf);
        Host.Frame();
        Assert.Null(g.posicionaCamera.transform.Find("Mira(Clone)"));

        Fisica.Rolar(Bola(0), new Vector3(11, 0.2f, -14));
        Assert.Equal(1, g.jogador);
        Assert.False(Erros);
    }

    /// <summary>
    /// After T, a pull of (50, 100) turns the Mira by atan(50/100) = 26.57°, and the launch keeps
    /// that slope (x/z 0.5). Switching the toggle back makes a sideways drag launch straight, with
    /// x at 0.
    /// </summary>
    [Fact]
    public void J17_ControleLateralizadoViraATacadaERetoNao()
    {
        Partida();
        Tecla(KeyCode.T);
        var frontal = Go("JoystickFrontal");
        Input.mousePosition = Cenas.TelaFrontal;
        frontal.SendMessage("OnMouseDown");
        Input.mousePosition = Cenas.TelaFrontal + new Vector3(50, 100, 0);
        Host.Frame();
        Perto(26.57f, G.posicionaCamera.transform.Find("Mira(Clone)").localRotation.eulerAngles.y);
        frontal.SendMessage("OnMouseUp");
        var v = Bola(0).GetComponent<Rigidbody>().velocity;
        Perto(0.5f, v.x / v.z);

        Fisica.Rolar(Bola(0), new Vector3(11, 0.2f, -14));
        var m = Obj<script_menuJogo>("MenuJogo");
        m.toggleEmCena3[0].isOn = true;
        m.alterarValorDoToggleTipoJoystick();
        Fisica.Arrastar(frontal, 100, 50);
        v = Bola(0).GetComponent<Rigidbody>().velocity;
        Assert.True(v.z > 4);
        Perto(0, v.x);
    }

    /// <summary>
    /// Releasing without a pull launches nothing: the play stays released, the count stays at 1 and
    /// the aim line is gone.
    /// </summary>
    [Fact]
    public void J17_SoltarSemPuxarNaoLanca()
    {
        Partida();
        Tacada(0);
        Assert.True(G.jogadaLiberada);
        Assert.Equal(1, B(0).qtdjogada);
        Assert.False(G.existenciaLineRenderer);
        Assert.Equal(Vector3.zero, Bola(0).GetComponent<Rigidbody>().velocity);
    }

    /// <summary>
    /// After a T press, the turn stays on index 0 once the ball stops, and the frontal joystick is
    /// enabled again.
    /// </summary>
    [Fact]
    public void J17_JogadaComTacadasSobrandoContinua()
    {
        Partida();
        Tecla(KeyCode.T);
        Tacada();
        Fisica.Rolar(Bola(0), new Vector3(11, 0.2f, -14));
        Assert.Equal(0, G.jogador);
        Assert.True(G.jogadaLiberada && G.joystickFrontal.enabled);
    }
}
