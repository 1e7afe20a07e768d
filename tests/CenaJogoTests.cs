/*
 * Scene tests for the match: each one starts a game with Partida, feeds mouse, touch and key input
 * by setting Input state, advances time with Host.Frame, Host.Frames or Host.Seconds, then checks
 * the camera, balls, UI texts, animator bools, PlayerPrefs or the active scene. Every test calls
 * Partida before it reads G, Go or Obj, and input is always set before the frame that is meant to
 * see it. The helpers Perto, Vista, ArrastarMouse and ArrastarToque hold the tolerance check, the
 * camera transform and the press, move and release sequences that several tests share.
 */
using System.IO;
using System.Linq;
using Example;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Jogo;

public class CenaJogoTests
{
    /// <summary>
    /// Passes when valor lies in esperado ± tol, bounds included; with the default tol, a target of
    /// 0 accepts -0.01 to 0.01. Angles are not wrapped, so 359.995 does not count as near 0.
    /// </summary>
    static void Perto(float esperado, float valor, float tol = 0.01f) => Assert.InRange(valor, esperado - tol, esperado + tol);
    /// <summary>
    /// Evaluated again on each access rather than stored, so each read goes through G at that
    /// moment.
    /// </summary>
    static Transform Vista => G.posicionaCamera.transform;

    /// <summary>
    /// Drags dx pixels to the right from de, one frame per stage: the position is set a frame
    /// before the press so the press is seen at de, the move gets its own frame, and the frame
    /// after the release lets release handling run before the caller asserts. With dx 0 it is a
    /// plain click.
    /// </summary>
    static void ArrastarMouse(Vector3 de, float dx)
    {
        Input.mousePosition = de;
        Host.Frame();
        Input.PressMouse(0);
        Host.Frame();
        Input.mousePosition = de + new Vector3(dx, 0, 0);
        Host.Frame();
        Input.ReleaseMouse(0);
        Host.Frame();
    }

    /// <summary>
    /// Two-frame touch drag: Began at de, then Moved with a deltaPosition equal to the offset. The
    /// list is emptied afterwards without running another frame, so no Ended phase is ever
    /// delivered.
    /// </summary>
    static void ArrastarToque(Vector3 de, float dx)
    {
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = de } };
        Host.Frame();
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = de + new Vector3(dx, 0, 0), deltaPosition = new Vector2(dx, 0) } };
        Host.Frame();
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// Screen points of the front, side and pause controls; drags that start on them must not turn
    /// the field.
    /// </summary>
    static readonly Vector3[] Controles = { Cenas.TelaFrontal, Cenas.TelaLateral, Cenas.TelaPausa };

    [Fact]
    public void J23_GiroDoCampoComMouseRecusadoNaBolaNosControlesEComJoystick()
    {
        Partida();
        // Drags of 100 px from each control and from the screen centre 960,540 must all leave the
        // yaw at 0.
        foreach (var ponto in Controles.Append(new Vector3(960, 540, 0)))
            ArrastarMouse(ponto, 100);
        Perto(0, Vista.eulerAngles.y);
        // With tipoMovimento 3, a drag on open field at 960,200 still gives no turn; back at 0,
        // the same drag turns the camera.
        G.tipoMovimento = 3;
        ArrastarMouse(new Vector3(960, 200, 0), 100);
        Perto(0, Vista.eulerAngles.y);
        G.tipoMovimento = 0;
        ArrastarMouse(new Vector3(960, 200, 0), 100);
        // A rightward drag lowers the yaw, and eulerAngles report it wrapped into 300..359 rather
        // than as a negative value.
        Assert.InRange(Vista.eulerAngles.y, 300, 359);

        // At 100 frames a second a physics step runs every other frame: a press on a frame
        // without one still decides the drag.
        float antes = Vista.eulerAngles.y;
        ArrastarMouse(Cenas.TelaFrontal, 0);
        Input.mousePosition = new Vector3(960, 200, 0);
        Input.PressMouse(0);
        // Each of these frames is 10 ms long, the frame rate the comment above describes.
        Host.Frame(0.01f);
        Input.mousePosition = new Vector3(1060, 200, 0);
        Host.Frame(0.01f);
        Input.ReleaseMouse(0);
        Host.Frame();
        // Needs more than one degree of turn in the same direction as before.
        Assert.True(Vista.eulerAngles.y < antes - 1);
    }

    [Fact]
    public void J23_GiroDoCampoComToque()
    {
        // Same checks as the mouse test, using 40 px touch drags under the Android OS string.
        Partida(true, "Android OS 13");
        foreach (var ponto in Controles) ArrastarToque(ponto, 40);
        Perto(0, Vista.eulerAngles.y);
        ArrastarToque(new Vector3(960, 200, 0), 40);
        Assert.InRange(Vista.eulerAngles.y, 300, 359);
    }

    [Fact]
    public void J23_CameraDeChuteCampoEJoystick2()
    {
        Partida();
        // Joystick2 sits exactly on ball 0, and the marker circle sits 0.02 below it, within
        // 0.001.
        Assert.Equal(Bola(0).transform.position, Go("Joystick2").transform.position);
        Perto(Bola(0).transform.position.y - 0.02f, G.joystickFrontal.circuloMarcatorio.transform.position.y, 0.001f);

        Tacada();
        // After a shot, the camera object at gameObjectEmCena[3] is active in modalidade 1 and is
        // off again 2.5 s later.
        var chute = G.gameObjectEmCena[3].GetComponent<script_movimentacaoCamera>();
        Assert.True(chute.gameObject.activeSelf && chute.ligarMovimentacaoCameraChute);
        Assert.Equal(1, chute.modalidade);
        Host.Seconds(2.5f);
        Assert.False(chute.gameObject.activeSelf || chute.ligarMovimentacaoCameraChute);
        // Ball 0 is rolled to a new spot through SensorEntrada1 and SensorSaida1; the next shot
        // must still use modalidade 1.
        Fisica.Rolar(Bola(0), new Vector3(10.985f, 0.2f, -12), Go("AreaInternaCampo"), Go("SensorEntrada1"), Go("SensorSaida1"));
        Tacada();
        Assert.Equal(1, chute.modalidade);
        Host.Seconds(2.5f);
        Assert.False(chute.gameObject.activeSelf || chute.ligarMovimentacaoCameraChute);

        // Camera yawed to 90 degrees; OnMouseDown, OnMouseDrag and OnMouseUp are sent directly,
        // each followed by a frame. A 20 px downward move must leave G.angulo at PI/2, which is
        // the 90 degrees of the view in radians.
        Vista.eulerAngles = new Vector3(0, 90, 0);
        var campo = Go("Campo");
        Input.mousePosition = new Vector3(960, 400, 0);
        campo.SendMessage("OnMouseDown");
        Host.Frame();
        Input.mousePosition = new Vector3(960, 380, 0);
        campo.SendMessage("OnMouseDrag");
        Host.Frame();
        campo.SendMessage("OnMouseUp");
        Perto(Mathf.PI / 2, G.angulo);
    }

    [Fact]
    public void J23_CameraDeChuteSegueABolaTocadaNoSpark()
    {
        Partida();
        Tacada();
        // A contact between ball 0 and ball 3 before the second shot switches the chase camera to
        // modalidade 2; after 1 s it sits at ball 3's x.
        Host.Collide(Bola(0), Bola(3), Bola(3).transform.position);
        Fisica.Rolar(Bola(0), new Vector3(10.985f, 0.2f, -12));
        Tacada();
        var chute = G.gameObjectEmCena[3].GetComponent<script_movimentacaoCamera>();
        Assert.Equal(2, chute.modalidade);
        Host.Seconds(1);
        Assert.False(chute.gameObject.activeSelf);
        Perto(Bola(3).transform.position.x, chute.transform.position.x);
    }

    [Fact]
    public void J24_MarcadoresDirecaoELegendas()
    {
        Partida();
        // The Golzinho renderer of each gueto: the first is hidden and the third shown at start,
        // and no SinalizacaoPino renderer is on.
        var marcas = G.guetosEmCena.Select(g => g.transform.Find("Golzinho").GetComponent<MeshRenderer>()).ToList();
        Assert.False(marcas[0].enabled);
        Assert.True(marcas[2].enabled);
        Assert.DoesNotContain(Go("SinalizacaoPino").GetComponentsInChildren<MeshRenderer>(), m => m.enabled);

        // Each camera change is followed by a frame before the text is read: yaw 0 gives Direção
        // Correta, 90 gives Esquerda and 270 gives Direita.
        var texto = G.GetComponent<script_sinalizacaoDirecaoGueto>().gameObjectEmCena[2].GetComponent<TextMeshPro>();
        Host.Frame();
        Assert.Equal("Direção Correta", texto.text);
        Vista.eulerAngles = new Vector3(0, 90, 0);
        Host.Frame();
        Assert.Equal("Esquerda", texto.text);
        Vista.eulerAngles = new Vector3(0, 270, 0);
        Host.Frame();
        Assert.Equal("Direita", texto.text);
        Host.Seconds(5);
        Assert.False(G.posicionarLegendasDosPlayers);

        // posicionarLegendasDosPlayers is off five seconds in; key T, a shot and a roll turn it on
        // again.
        Tecla(KeyCode.T);
        Tacada();
        Fisica.Rolar(Bola(0), new Vector3(10.985f, 0.2f, -12));
        Assert.True(G.posicionarLegendasDosPlayers);
        // Single requires exactly one legend whose TMP child reads 4; it must be active and sit
        // 0.1 above ball 3 in local space.
        var legenda = G.legendaPlayer.Single(l => l.transform.Find("Text (TMP)").GetComponent<TextMeshPro>().text == "4");
        Assert.True(legenda.activeSelf);
        Perto(Bola(3).transform.localPosition.x, legenda.transform.localPosition.x);
        Perto(Bola(3).transform.localPosition.y + 0.1f, legenda.transform.localPosition.y);
    }

    [Fact]
    public void J25_ChatMostraAFraseECincoSegundosDepoisLimpa()
    {
        Partida(false);
        Host.Frame();
        var chat = Obj<script_chat>("Chat");
        // Dropdown value 1 sends Sua vez!, which shows the bubble and starts both audio sources.
        chat.dropdown.value = 1;
        chat.enviandoMessagem();
        Assert.True(chat.gameObjectEmCena[0].activeSelf);
        Assert.Equal("Sua vez!", chat.gameObjectEmCena[1].GetComponent<TextMeshProUGUI>().text);
        Assert.True(chat.audioSourceEmCena[0].isPlaying && chat.audioSourceEmCena[1].isPlaying);
        Host.Seconds(2);
        chat.dropdown.value = 2;
        chat.enviandoMessagem();
        // The second message goes out at 2 s. At 6.5 s, which is 4.5 s after it, Obrigado! is
        // still shown; at 7.1 s, 5.1 s after it, the chat is cleared. So each message restarts the
        // five-second timer that the first one started.
        Host.Seconds(4.5f);
        Assert.Equal("Obrigado!", chat.gameObjectEmCena[1].GetComponent<TextMeshProUGUI>().text);
        Host.Seconds(0.6f);
        Assert.False(chat.gameObjectEmCena[0].activeSelf);
        Assert.Equal("", chat.gameObjectEmCena[1].GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void J26_PainelDaVez()
    {
        // Partida returns the other participant; making it master client changes the panel text
        // after one frame.
        var outro = Partida();
        var painel = Obj<script_gestorDoMultiplayer>("PosicionaCamera").panielMultiplayer;
        Assert.Equal("Liberado para jogar!", painel.gameObjectEmCena[0].GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("Jogador:1", painel.gameObjectEmCena[1].GetComponent<TextMeshProUGUI>().text);
        PhotonNetwork.SetMasterClient(outro.Player);
        Host.Frame();
        Assert.Equal("Esperando sua vez...", painel.gameObjectEmCena[0].GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void J27_MenuDePausa()
    {
        Partida(false);
        Host.Frame();
        var p = Obj<Provisorio>("Provisorio");
        var a = Go("Provisorio").GetComponent<Animator>();
        // Each button sets the bool of the state it opens and clears the one it leaves; Main_Menu
        // loads Menu on the next frame.
        p.btn_Pause(); Assert.True(a.GetBool("pausado"));
        p.btn_Estatisticas(); Assert.True(a.GetBool("Esta_Gerais")); Assert.False(a.GetBool("pausado"));
        p.btn_Estat_Individuais(); Assert.True(a.GetBool("Esta_Individuais")); Assert.False(a.GetBool("Esta_Gerais"));
        p.btn_saindo_Individuais(); Assert.True(a.GetBool("Esta_Gerais")); Assert.False(a.GetBool("Esta_Individuais"));
        p.btn_Estat_Voltar(); Assert.True(a.GetBool("pausado")); Assert.False(a.GetBool("Esta_Gerais"));
        p.btn_Configuracoes(); Assert.True(a.GetBool("Opciones")); Assert.False(a.GetBool("pausado"));
        p.btn_Sain_Configuracoes(); Assert.True(a.GetBool("pausado")); Assert.False(a.GetBool("Opciones"));
        p.btn_Despause(); Assert.False(a.GetBool("pausado"));
        p.Fechar_Tudo(); Assert.True(a.GetBool("Fechar_Esta"));
        p.Main_Menu();
        Host.Frame();
        Assert.Equal("Menu", Ativa);
    }

    [Fact]
    public void J28_ConfiguracoesPadraoEAlteradas()
    {
        Partida(false);
        Host.Frame();
        var m = Obj<script_menuJogo>("MenuJogo");
        var g = G;
        // Defaults: 40 s turns, toggles at indices 2, 0 and 1, lateralizado also saved to
        // PlayerPrefs, inverted mouse, world speed 2700 and Y limit 155.
        Assert.Equal(40, g.tempoTotalDaJogada);
        Assert.True(m.toggleEmCena1[2].isOn && m.toggleEmCena2[0].isOn && m.toggleEmCena3[1].isOn);
        Assert.Equal("lateralizado", script_joystickFrontal.tipoJoystick);
        Assert.Equal("lateralizado", PlayerPrefs.GetString("tipoJoystick"));
        Assert.True(script_joystick.tipoInversaoMouse);
        Assert.Equal(2700, script_movimentoGiroCampo.velocidadeDeRotacaoDoMundo);
        Assert.Equal(155, script_menuJogo.posicaoMaximaRelacaoMouseBolaEixoY);

        // Each setting is changed by setting the widget first and then calling its handler by
        // hand, because setting isOn raises no event here.
        m.toggleEmCena1[1].isOn = true;
        m.alterarValorDoToggleTempoDaJogada();
        Assert.Equal(20, g.tempoTotalDaJogada);
        Assert.Equal(20, PlayerPrefs.GetFloat("tempoTotalDaJogada"));
        m.toggleEmCena2[0].isOn = true;
        m.alterarValorDoToggleTipoInversaoMouse();
        Assert.Equal("invertido", PlayerPrefs.GetString("TipoInversaoMouse"));
        m.toggleEmCena3[0].isOn = true;
        m.alterarValorDoToggleTipoJoystick();
        Assert.Equal("reto", script_joystickFrontal.tipoJoystick);
        // Slider value 0.5 gives a line render speed of 5. The world-speed slider takes 100
        // unclamped, and that value is saved as is.
        m.gameObjectEmCena[6].GetComponent<Slider>().value = 0.5f;
        m.alterarValorDoSlideBarvelocidadeDoLineRender();
        Assert.Equal(5, script_joystick.velocidadeDoLineRender);
        m.gameObjectEmCena[8].GetComponent<Slider>().value = 100;
        m.alterarValorDoSlideBarvelocidadeDoMundo();
        Assert.Equal(100, PlayerPrefs.GetFloat("velocidadeDeRotacaoDoMundo"));

        // The defaults come back in memory, except that tipoInversaoMouse ends up false where
        // startup had true; the Delete key then removes the tipoJoystick pref.
        m.retornarConfiguracaoPadrao();
        Assert.Equal(40, g.tempoTotalDaJogada);
        Assert.False(script_joystick.tipoInversaoMouse);
        Assert.Equal("lateralizado", script_joystickFrontal.tipoJoystick);
        Assert.Equal(2700, script_movimentoGiroCampo.velocidadeDeRotacaoDoMundo);
        Tecla(KeyCode.Delete);
        Assert.False(PlayerPrefs.HasKey("tipoJoystick"));
        m.voltarParaMenuInicial();
        Host.Frame();
        Assert.Equal("Termos", Ativa);
    }

    [Fact]
    public void J28_TempoSalvoEMouseNoCelular()
    {
        // Each saved time is paired with the toggle index it must select: 10→0, 20→1, 30→2. The
        // prefs are written after Partida and are picked up by the first frame.
        foreach (var (tempo, toggle) in new[] { (10, 0), (20, 1), (30, 2) })
        {
            Partida(false, "Android OS 13");
            PlayerPrefs.SetFloat("tempoTotalDaJogada", tempo);
            PlayerPrefs.SetString("TipoInversaoMouse", "normal");
            PlayerPrefs.SetString("tipoJoystick", "reto");
            Host.Frame();
            var m = Obj<script_menuJogo>("MenuJogo");
            Assert.Equal(tempo, G.tempoTotalDaJogada);
            Assert.Equal(tempo, G.tempoRestanteDaJogada);
            Assert.True(m.toggleEmCena1[toggle].isOn);
            Assert.False(script_joystick.tipoInversaoMouse);
            Assert.True(m.toggleEmCena3[0].isOn);
            // Under the Android OS string the world speed is 270 and the Y limit 380, instead of
            // 2700 and 155.
            Assert.Equal(270, script_movimentoGiroCampo.velocidadeDeRotacaoDoMundo);
            Assert.Equal(380, script_menuJogo.posicaoMaximaRelacaoMouseBolaEixoY);
        }
    }

    [Fact]
    public void J29_OponenteSaiEOJogadorVence()
    {
        var outro = Partida();
        var m = Obj<script_gestorDoMultiplayer>("PosicionaCamera");
        var d = Obj<script_desconectarPlayer>("DesconectarPlayer");
        // When the other participant leaves, VOCE VENCEU, the win sprite and both sounds appear;
        // 8.1 s later the scene is Termos and the client is offline.
        outro.Leave();
        Host.Frame();
        Assert.Equal("VOCE VENCEU", m.gameObjectEmCena[6].GetComponent<TextMeshPro>().text);
        Assert.Same(m.spriteEmCena[0], m.gameObjectEmCena[7].GetComponent<SpriteRenderer>().sprite);
        Assert.True(m.gameObjectEmCena[5].activeSelf);
        Assert.True(d.audioSourceEmCena[1].isPlaying && d.audioSourceEmCena[2].isPlaying);
        Host.Seconds(8.1f);
        Assert.Equal("Termos", Ativa);
        Assert.False(PhotonNetwork.IsConnected);
    }

    [Fact]
    public void J29_SairDaSalaVoltaParaACenaZero()
    {
        Partida();
        PhotonNetwork.Disconnect();
        Host.Frames(2);
        Assert.Equal("Termos", Ativa);
    }

    /// <summary>
    /// The result text of the multiplayer manager, looked up again on each read.
    /// </summary>
    static string Aviso => Obj<script_gestorDoMultiplayer>("PosicionaCamera").gameObjectEmCena[6].GetComponent<TextMeshPro>().text;
    /// <summary>
    /// True when the result sprite is spriteEmCena[0], the sprite shown for a win.
    /// </summary>
    static bool FiguraDeVitoria
    {
        get
        {
            var m = Obj<script_gestorDoMultiplayer>("PosicionaCamera");
            return m.gameObjectEmCena[7].GetComponent<SpriteRenderer>().sprite == m.spriteEmCena[0];
        }
    }

    [Fact]
    public void J30_RelogioDaPartidaEVitoriaComCincoAgaris()
    {
        Partida();
        // The clock starts just under 1800 s (30 min), so right after Partida it reads 29:5x; a
        // win check with no points leaves Aviso empty.
        Assert.InRange(G.tempoTotal, 1790, 1799.9f);
        Assert.StartsWith("29:5", G.TempoMesh.text);
        G.script_Detempo.verificandoCondicaoDeVitoria();
        Assert.Equal("", Aviso);
        // Index 0 starts at 3 while 2, 4, 6 and 8 are at 4; a shot followed by contact with Pino
        // must give the win.
        foreach (int i in new[] { 2, 4, 6, 8 }) G.pontuacaoUsuario[i] = 4;
        G.pontuacaoUsuario[0] = 3;
        Tacada();
        Host.Collide(Bola(0), Go("Pino"), Bola(0).transform.position);
        Assert.Equal("VOCE VENCEU", Aviso);
        Assert.True(FiguraDeVitoria);
        Host.Seconds(8.1f);
        Assert.Equal("Termos", Ativa);
    }

    [Fact]
    public void J30_FimDoTempoMaisPontosVenceEIgualEmpata()
    {
        // Team scores 1 vs 3 lose, 2 vs 2 tie and 4 vs 1 win; 0.05 s left must run out within five
        // frames, with the clock showing 00:00.
        foreach (var (a, b, esperado) in new[] { (1, 3, "VOCE PERDEU"), (2, 2, "EMPATE"), (4, 1, "VOCE VENCEU") })
        {
            Partida();
            G.pontuacaoTime[0] = a;
            G.pontuacaoTime[1] = b;
            G.tempoTotal = 0.05f;
            Host.Frames(5);
            Assert.Equal("00:00", G.TempoMesh.text);
            Assert.Equal(esperado, Aviso);
            Assert.Equal(esperado == "VOCE VENCEU", FiguraDeVitoria);
        }
    }

    [Fact]
    public void J31_EventosDeAnimacaoLimpamAsFlags()
    {
        Partida(false);
        Host.Frame();
        var a = Obj<script_animations>("Animacoes");
        G.pontos.SetBool("Mostra_Pontos", true);
        G.notifica_Gueto.SetBool("Evento", true);
        // Each desliga method clears the bools set just before it: Mostra_Pontos and Evento, then
        // OutBal's Evento, then LegendaGeral's Evento.
        a.desligaAnimacaoDaPontuacao();
        Assert.False(G.pontos.GetBool("Mostra_Pontos") || G.notifica_Gueto.GetBool("Evento"));
        var outBal = Obj<OutBall>("Quad (1)").OutBal;
        outBal.SetBool("Evento", true);
        a.desligaAnimacaoOutBallESpark();
        Assert.False(outBal.GetBool("Evento"));
        var legenda = Obj<Animator>("LegendaGeral");
        legenda.SetBool("Evento", true);
        a.desligaAnimacaoLegendaGeral();
        Assert.False(legenda.GetBool("Evento"));
    }

    [Fact]
    public void J32_JuizAndaAteOLugarEOlhaOCentro()
    {
        Partida(false);
        // After 10 s the referee is on ultima_posi within 1 mm, no longer walking, with a Parado
        // index in 0..4 and facing alvocentral; a dot product above 0.99 means within about 8
        // degrees.
        Host.Seconds(10);
        var juiz = Obj<MoverParaPosicao>("Juiz");
        var anim = juiz.GetComponent<Animator>();
        Assert.True(Vector3.Distance(juiz.ultima_posi.position, juiz.transform.position) < 0.001f);
        Assert.False(anim.GetBool("Andando"));
        Assert.InRange(anim.GetInteger("Parado"), 0, 4);
        var paraOCentro = (juiz.alvocentral.transform.position - juiz.transform.position).normalized;
        Assert.True(Vector3.Dot(juiz.transform.forward, paraOCentro) > 0.99f);
    }

    [Fact]
    public void J33_TeclasDaPartida()
    {
        Partida();
        var g = G;
        // Debug keys: Z sets the turn time to 1000, T gives a second play and P one point; the
        // arrow keys move ball 0 by one unit on z and x and back; 5 and 7 start audio sources 28
        // and 26.
        Tecla(KeyCode.Z); Assert.Equal(1000, g.tempoTotalDaJogada);
        Tecla(KeyCode.T); Assert.Equal(2, B(0).qtdjogada);
        Tecla(KeyCode.P); Assert.Equal(1, g.pontuacaoUsuario[0]);
        var p = Bola(0).transform.position;
        Tecla(KeyCode.UpArrow); Tecla(KeyCode.RightArrow);
        Perto(p.z + 1, Bola(0).transform.position.z); Perto(p.x + 1, Bola(0).transform.position.x);
        Tecla(KeyCode.DownArrow); Tecla(KeyCode.LeftArrow);
        Perto(p.z, Bola(0).transform.position.z); Perto(p.x, Bola(0).transform.position.x);
        Tecla(KeyCode.Alpha5); Assert.True(g.audioSourceEmCena[28].isPlaying);
        Tecla(KeyCode.Alpha7); Assert.True(g.audioSourceEmCena[26].isPlaying);
        // S sparks ball 1: it becomes ball 0's GoSpaco and is parented to the camera.
        Tecla(KeyCode.S);
        Assert.Same(Bola(1), B(0).GoSpaco);
        Assert.Equal("Sparking!", B(0).texto);
        Assert.Same(Vista, Bola(1).transform.parent);
        Tecla(KeyCode.C);
        Assert.True(g.joystickFrontal.circuloMarcatorio.activeSelf);
        // Keys 1 and 2 move ball 0 to x 15.5 and 6.5; A sets jogador to 1, play stays released,
        // and Erros must be false at the end.
        Tecla(KeyCode.Alpha1); Perto(15.5f, Bola(0).transform.position.x);
        Tecla(KeyCode.Alpha2); Perto(6.5f, Bola(0).transform.position.x);
        Tecla(KeyCode.A); Assert.Equal(1, g.jogador);
        Assert.True(g.jogadaLiberada);
        Assert.False(Erros);
    }

    [Fact]
    public void J34_CapturaDeTelaComL()
    {
        Partida(false);
        Host.Frame();
        // pressiona_Button writes SomeLevel only while L is held. The file is deleted before and
        // after the test so a leftover file can neither pass the test nor carry over to other
        // runs.
        File.Delete("SomeLevel");
        var t = Obj<teste>("Teste");
        t.pressiona_Button();
        Assert.False(File.Exists("SomeLevel"));
        Input.PressKey(KeyCode.L);
        t.pressiona_Button();
        Input.ReleaseKey(KeyCode.L);
        Assert.True(File.Exists("SomeLevel"));
        File.Delete("SomeLevel");
    }

    [Fact]
    public void J35_RodaDeExemplo()
    {
        Partida(false);
        Host.Frame();
        var roda = Obj<ExampleWheelController>("Roda");
        int id = Shader.PropertyToID("_MotionAmount");
        Input.PressKey(KeyCode.UpArrow);
        Host.Frames(10);
        // Holding UpArrow for 10 frames gives _MotionAmount near 0.1 (±0.011); after 50 frames it
        // is 0.25, and the wheel spins at -50 on x to three decimal places.
        Perto(0.1f, roda.motionVectorRenderer.material.GetFloat(id), 0.011f);
        Host.Frames(40);
        Input.ReleaseKey(KeyCode.UpArrow);
        Assert.Equal(0.25f, roda.motionVectorRenderer.material.GetFloat(id));
        Assert.Equal(-50, roda.GetComponent<Rigidbody>().angularVelocity.x, 3);
    }
}
