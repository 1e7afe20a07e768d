/*
 * Tests the match rules for scoring and ball state: gates passed in order, the pin, touching
 * another ball ("Sparking"), balls leaving across the four border quads, and the end colliders.
 * Each test starts a match with Partida, fires shots with Tacada, and moves balls with
 * Fisica.Rolar, Host.Trigger and Host.Collide. It then reads the results back from the Gestor
 * component (G) and the ball components (B). PeloGueto, TocarEParar and Sair bundle the recurring
 * moves: a gate crossing, a touch followed by a stop, and a border exit. The tests share one scene
 * and log through the static helpers in Jogo.
 */
using System.Linq;
using Example;
using TMPro;
using UnityEngine;
using Xunit;
using static Jogo;

public class JogadaTests
{
    /// <summary>
    /// Passes when valor lies within esperado ± tol. For example, esperado 50.15 with the default
    /// 0.01 accepts anything from 50.14 to 50.16.
    /// </summary>
    static void Perto(float esperado, float valor, float tol = 0.01f) => Assert.InRange(valor, esperado - tol, esperado + tol);
    /// <summary>
    /// The world point where balls are stopped after rolling. The Sparking test also uses its z
    /// (-12) as a reference for where the touched ball is placed.
    /// </summary>
    static readonly Vector3 Parada = new Vector3(10.985f, 0.2f, -12);

    /// <summary>
    /// Sends a ball through gate n by listing that gate's entry sensor and then its exit sensor. By
    /// default it first adds AreaInternaCampo, so the ball counts as inside the field. Passing
    /// false leaves that out, which the ordering test uses for a ball already marked out.
    /// </summary>
    static void PeloGueto(int n, GameObject bola, bool entrarNoCampo = true)
    {
        var sensores = new[] { Go("SensorEntrada" + n), Go("SensorSaida" + n) };
        Fisica.Rolar(bola, Parada, entrarNoCampo ? sensores.Prepend(Go("AreaInternaCampo")).ToArray() : sensores);
    }

    /// <summary>
    /// After the first shot, passing gate 1 gives 1 point each to ball 0 and its team and updates
    /// both score displays. It adds 70 coins both locally and in the PlayFab "moedas" statistic,
    /// and grants an extra play (qtdjogada 1 with play released). It also sets the gate notice and
    /// plays audio sources 12 and 1.
    /// </summary>
    [Fact]
    public void J18_PassarNoGuetoPontuaDaMoedasEJogadaExtra()
    {
        Partida();
        var pf = PlayFabController.PFC;
        // The balance is read before the shot, so the later checks compare against a delta and not
        // a fixed total.
        int moedas = pf.moedas;
        Tacada();
        PeloGueto(1, Bola(0));
        Assert.Equal(1, G.pontuacaoUsuario[0]);
        Assert.Equal(1, G.pontuacaoTime[0]);
        Assert.Equal("1", G.pontosA_Mesh.text);
        Assert.Equal("1", G.painelPontuacao.GetComponent<Painel>().Score[0].text);
        Assert.Equal(moedas + 70, pf.moedas);
        Assert.Equal(moedas + 70, PlayFab.PlayFabService.Statistic(SystemInfo.deviceUniqueIdentifier, "moedas"));
        Assert.Equal(1, B(0).qtdjogada);
        Assert.True(G.jogadaLiberada);
        Assert.Equal("PARABENS PASSOU NO GUETO 1", G.notif_Gueto.text);
        Assert.True(G.audioSourceEmCena[12].isPlaying);
        Assert.True(G.audioSourceEmCena[1].isPlaying);
        var juiz = G.configuretions;
        // The referee's "PasGueto" flag is on at 0.35 s. It is cleared by the 1.65 s mark, which
        // is also when the caption appears.
        Host.Seconds(0.35f);
        Assert.True(juiz.juiz.GetBool("PasGueto"));
        Host.Seconds(1.3f);
        Assert.Equal("ICHI BAN ICHI GATE TSUKA", juiz.Txt_Juiz.text);
        Assert.False(juiz.juiz.GetBool("PasGueto"));
        Assert.True(G.pontos.GetBool("Mostra_Pontos"));

        // On the second shot, a Pino object crossing the exit sensor must raise no exception
        // (Erros scans Log). Ball 3 then passes gate 1 and raises the total to moedas + 220, which
        // is 150 more than after the first gate.
        Tacada();
        Host.Trigger(Go("SensorSaida1"), Go("Pino"));
        Assert.False(Erros);
        Host.Trigger(Go("SensorEntrada1"), Bola(3));
        Host.Trigger(Go("SensorSaida1"), Bola(3));
        Assert.Equal(moedas + 220, pf.moedas);
    }

    /// <summary>Ball 2's time runs out (actor 2 does not play it), and ball 3's turn begins.</summary>
    static void AteAVezDaBola3()
    {
        // The first step lets the current turn run. Forcing the remaining time down to 0.1 s makes
        // it expire inside the second step. Index 2 is the same index the callers use for Bola(2)
        // and pontuacaoUsuario[2].
        Host.Seconds(7);
        G.tempoRestanteDaJogada = 0.1f;
        Host.Seconds(7);
        Assert.Equal(2, G.jogador);
    }

    /// <summary>
    /// A ball playing on a later turn (index 2) enters the field and passes gate 1. The point and
    /// the extra play go to its own index.
    /// </summary>
    [Fact]
    public void J18_BolaDeOutraVezEntraNoCampoEPontua()
    {
        Partida();
        var areaInterna = Go("AreaInternaCampo");
        Tacada();
        Fisica.Rolar(Bola(0), Parada, areaInterna);
        AteAVezDaBola3();
        Tacada();
        Fisica.Rolar(Bola(2), Parada, areaInterna, Go("SensorEntrada1"), Go("SensorSaida1"));
        Assert.Equal(1, G.pontuacaoUsuario[2]);
        Assert.Equal(1, B(2).qtdjogada);
    }

    /// <summary>
    /// Ball 3 is cleared of its out state and then touched by ball 0. When it passes gate 1 on the
    /// next shot, it scores for index 3, and 2 s later the referee caption differs from the one
    /// given for ball 0.
    /// </summary>
    [Fact]
    public void J18_JuizNomeiaABolaTocadaQuePassaNoGueto()
    {
        Partida();
        B(3).statusOutBall = false;
        TocarEParar();
        Tacada();
        Fisica.Rolar(Bola(3), Parada, Go("SensorEntrada1"), Go("SensorSaida1"));
        Assert.Equal(1, G.pontuacaoUsuario[3]);
        Host.Seconds(2);
        Assert.Equal("YON BAN ICHI GATE TSUKA", G.configuretions.Txt_Juiz.text);
    }

    /// <summary>
    /// After two T presses, passing gate 2 first scores nothing, and neither does hitting the pin
    /// with 0 points. A ball flagged out that crosses gate 1 without entering the field scores
    /// nothing for either the player or the team.
    /// </summary>
    [Fact]
    public void J18_GuetosEPinoSoNaOrdemEBolaForaNaoPontua()
    {
        Partida();
        Tecla(KeyCode.T);
        Tecla(KeyCode.T);
        Tacada();
        PeloGueto(2, Bola(0));
        Assert.Equal(0, G.pontuacaoUsuario[0]);
        Host.Collide(Bola(0), Go("Pino"), Bola(0).transform.position);
        Assert.Equal(0, G.pontuacaoUsuario[0]);

        Tacada();
        B(0).statusOutBall = true;
        PeloGueto(1, Bola(0), false);
        Assert.Equal(0, G.pontuacaoUsuario[0]);
        Assert.Equal(0, G.pontuacaoTime[0]);
    }

    /// <summary>
    /// The pin lifts a 3-point ball to 4 and adds a team point. It marks the ball out and parks it
    /// at local (50.15, -28.68) without an extra play, and the referee caption follows 1 s later.
    /// </summary>
    [Fact]
    public void J19_PinoDaOAgariEEstacionaABola()
    {
        Partida();
        // The score is preset to 3 because the ordering test shows that the pin scores nothing at
        // 0.
        G.pontuacaoUsuario[0] = 3;
        Tacada();
        Host.Collide(Bola(0), Go("Pino"), Bola(0).transform.position);
        Assert.Equal(4, G.pontuacaoUsuario[0]);
        Assert.Equal(1, G.pontuacaoTime[0]);
        Assert.True(B(0).statusOutBall);
        Perto(50.15f, Bola(0).transform.localPosition.x);
        Perto(-28.68f, Bola(0).transform.localPosition.z);
        Assert.Equal(0, B(0).qtdjogada);
        Host.Seconds(1);
        Assert.Equal("ICHI BAN AGARI", G.configuretions.Txt_Juiz.text);

        // A second ball that reaches the pin is parked 0.3 further along x (50.45), while ball 0
        // keeps its spot at 50.15.
        AteAVezDaBola3();
        G.pontuacaoUsuario[2] = 3;
        Tacada();
        Host.Collide(Bola(2), Go("Pino"), Bola(2).transform.position);
        Perto(50.45f, Bola(2).transform.localPosition.x);
        Perto(50.15f, Bola(0).transform.localPosition.x);
    }

    /// <summary>
    /// Takes a shot, records ball 3's local position before contact, collides ball 0 into ball 3 at
    /// ball 3's position, and then stops ball 0 at Parada. The returned position lets callers check
    /// that ball 3 is restored.
    /// </summary>
    static Vector3 TocarEParar()
    {
        Tacada();
        var antes = Bola(3).transform.localPosition;
        Host.Collide(Bola(0), Bola(3), Bola(3).transform.position);
        Fisica.Rolar(Bola(0), Parada);
        return antes;
    }

    /// <summary>
    /// The first contact shows "Sparking!", sets statusSpaco, grants one extra play and records
    /// ball 3 in GoSpaco. The repeated contact does not raise qtdjogada above 1.
    /// </summary>
    [Fact]
    public void J20_ToqueDaSparkingEATacadaSeguinteMandaABolaTocada()
    {
        Partida();
        Tacada();
        Host.Collide(Bola(0), Bola(3), Bola(3).transform.position);
        Assert.Equal("Sparking!", G.textStatusBall.text);
        Assert.True(B(0).statusSpaco);
        Assert.Equal(1, B(0).qtdjogada);
        Assert.Same(Bola(3), B(0).GoSpaco);
        Host.Collide(Bola(0), Bola(3), Bola(3).transform.position);
        Assert.Equal(1, B(0).qtdjogada);

        // Once ball 0 stops, the spark cycle starts. Ball 3 is parented under the camera at z =
        // -12 + 0.08 = -11.92, and the marker circle is shown.
        Fisica.Rolar(Bola(0), Parada);
        Assert.True(G.cicloSpaco);
        Assert.Same(G.posicionaCamera.transform, Bola(3).transform.parent);
        Perto(Parada.z + 0.08f, Bola(3).transform.position.z);
        Assert.True(G.joystickFrontal.circuloMarcatorio.activeSelf);

        // The following shot launches ball 3 and leaves ball 0 still. Ball 3 goes back under
        // GoJogadores and statusSpaco is cleared, while the extra play from the touch stays at 1.
        Tacada();
        Assert.True(Bola(3).GetComponent<Rigidbody>().velocity.z > 1);
        Assert.Equal(Vector3.zero, Bola(0).GetComponent<Rigidbody>().velocity);
        Assert.Same(G.GoJogadores.transform, Bola(3).transform.parent);
        Assert.True(G.chutouEmEspaco);
        Assert.False(B(0).statusSpaco);
        Assert.Equal(1, B(0).qtdjogada);
        Fisica.Rolar(Bola(3), new Vector3(11, 0.2f, -9));
        // When ball 3 stops, both spark flags are cleared and the turn remains on index 0.
        Assert.False(G.cicloSpaco || G.chutouEmEspaco);
        Assert.Equal(0, G.jogador);
    }

    /// <summary>
    /// If the time runs out during the spark cycle, ball 3 goes back under GoJogadores at its
    /// pre-touch z, both spark flags are cleared and the turn passes to index 1.
    /// </summary>
    [Fact]
    public void J20_TempoEsgotadoComSparkDevolveABolaTocada()
    {
        Partida();
        var antes = TocarEParar();
        G.tempoRestanteDaJogada = 0.1f;
        Host.Seconds(0.5f);
        Assert.Same(G.GoJogadores.transform, Bola(3).transform.parent);
        Perto(antes.z, Bola(3).transform.localPosition.z);
        Assert.False(B(0).statusSpaco || G.cicloSpaco);
        Assert.Equal(1, G.jogador);
    }

    /// <summary>
    /// Collides ball index bola with the border object "Quad (quad)" at contact point ponto. The
    /// quads are numbered 1 to 4.
    /// </summary>
    static void Sair(int bola, int quad, Vector3 ponto) => Host.Collide(Bola(bola), Go("Quad (" + quad + ")"), ponto);

    /// <summary>
    /// Ball 3, sent by the spark, leaves across Quad 3: it is flagged out with the "Bola espacada"
    /// message. After it stops, the turn stays on index 0 with play released.
    /// </summary>
    [Fact]
    public void J21_BolaMandadaPeloSparkSaiEAVezContinua()
    {
        Partida();
        B(3).statusOutBall = false;
        TocarEParar();
        Tacada();
        Sair(3, 3, new Vector3(12, 0.2f, -4));
        Assert.Equal("OUTBALL - Bola espacada", G.script_OutBallDoLocalOutball.txt.text);
        Assert.True(B(3).statusOutBall);
        Fisica.Rolar(Bola(3), new Vector3(12, 0.2f, -3));
        Assert.Equal(0, G.jogador);
        Assert.True(G.jogadaLiberada);
    }

    /// <summary>
    /// Ball 0 is inside the field with 1 point and leaves across each quad in turn. Every exit
    /// flags it out, stores the quad name and an outball position, removes the extra play, shows
    /// that quad's marker line and points the outball camera at the quad.
    /// </summary>
    [Fact]
    public void J21_BolaDoJogadorComPontosSaiPelasQuatroBordas()
    {
        Partida();
        Host.Trigger(Go("AreaInternaCampo"), Bola(0));
        G.pontuacaoUsuario[0] = 1;
        Tacada();
        // Each stored position has y 33.8865, and x/z are moved 0.5 inward from the contact point.
        // For example, (10, -17) on Quad 1 becomes (10, -16.5), and (16, -11) on Quad 2 becomes
        // (15.5, -11).
        var esperado = new[] { new Vector3(10, 33.8865f, -16.5f), new Vector3(15.5f, 33.8865f, -11), new Vector3(12, 33.8865f, -4.5f), new Vector3(6.5f, 33.8865f, -9) };
        var pontos = new[] { new Vector3(10, 0.2f, -17), new Vector3(16, 0.2f, -11), new Vector3(12, 0.2f, -4), new Vector3(6, 0.2f, -9) };
        for (int q = 1; q <= 4; q++)
        {
            // The out flag is reset so that every quad is tested from an in-play ball.
            B(0).statusOutBall = false;
            Sair(0, q, pontos[q - 1]);
            Assert.True(B(0).statusOutBall);
            Assert.Equal("Quad (" + q + ")", B(0).GoOutBall);
            Assert.Equal(esperado[q - 1], B(0).posicaoOutBall);
            Assert.Equal(0, B(0).qtdjogada);
            Assert.True(G.gameObjectLinhaMarcatoriaOutBall[q - 1].activeSelf);
            var camera = G.cameraOutBall.transform;
            // A dot product above 0.99 means the camera's forward axis is within about 8.1° of the
            // direction to the quad.
            Assert.True(Vector3.Dot(camera.forward, (Go("Quad (" + q + ")").transform.position - camera.position).normalized) > 0.99f);
        }
        // After the loop, Quad 4 was the last exit, so it holds the message and the referee
        // caption.
        var outBall = Obj<OutBall>("Quad (4)");
        Assert.Equal("OUTBALL - Bola do jogador", outBall.txt.text);
        Assert.Equal("ICHI BAN OUTBALL", outBall.chamdas_Out.legenda_Animations);
        Assert.True(G.cameraOutBall.GetComponent<Camera>().enabled);
        Host.Seconds(3.2f);
        Assert.False(G.cameraOutBall.GetComponent<Camera>().enabled);

        // When the ball stops, the turn passes to index 1, and ball 0 is placed at Quad 4's stored
        // x/z (6.5, -9).
        Fisica.Rolar(Bola(0), Parada);
        Assert.Equal(1, G.jogador);
        Perto(6.5f, Bola(0).transform.position.x);
        Perto(-9, Bola(0).transform.position.z);
    }

    /// <summary>
    /// While ball 0 has a spark active, ball 3 leaving flags both balls out and removes ball 0's
    /// extra play. Without a spark, only ball 3 is flagged.
    /// </summary>
    [Fact]
    public void J21_BolaDeOutroSaiComESemSparkEBolaComQuatroPontosEIgnorada()
    {
        Partida();
        Host.Trigger(Go("AreaInternaCampo"), Bola(0));
        Tacada();
        B(3).statusOutBall = false;
        B(0).statusSpaco = true;
        Sair(3, 1, new Vector3(10, 0.2f, -17));
        Assert.Equal("OUTBALL - Bola espacada saiu", G.script_OutBallDoLocalOutball.txt.text);
        Assert.True(B(3).statusOutBall && B(0).statusOutBall);
        Assert.Equal(0, B(0).qtdjogada);

        // All flags are reset so that the second exit starts with no spark and no ball out.
        B(3).statusOutBall = B(0).statusOutBall = B(0).statusSpaco = false;
        Sair(3, 3, new Vector3(12, 0.2f, -4));
        Assert.Equal("OUTBALL - Bola espacada", G.script_OutBallDoLocalOutball.txt.text);
        Assert.True(B(3).statusOutBall);
        Assert.False(B(0).statusOutBall);

        // A ball with 4 points that hits a border is left unflagged.
        B(5).statusOutBall = false;
        G.pontuacaoUsuario[5] = 4;
        Sair(5, 2, new Vector3(16, 0.2f, -11));
        Assert.False(B(5).statusOutBall);

        // Ball 3 is expected back at its starting position once ball 0 stops and the turn passes.
        var inicio = B(3).posicaoInicial;
        Fisica.Rolar(Bola(0), Parada);
        Assert.Equal(1, G.jogador);
        Assert.Equal(inicio, Bola(3).transform.localPosition);
    }

    /// <summary>
    /// Entering the inner area re-enables every external border sensor and clears the ball's out
    /// flag. Afterwards GameObject.Find no longer returns the area, because Find only returns
    /// active objects.
    /// </summary>
    [Fact]
    public void J21_AreaInternaRearmaAsBordas()
    {
        Partida();
        B(0).statusOutBall = true;
        Assert.False(G.sensoresEmCenaExternos[0].enabled);
        Host.Trigger(Go("AreaInternaCampo"), Bola(0));
        Assert.True(G.sensoresEmCenaExternos.All(s => s.enabled));
        Assert.False(B(0).statusOutBall);
        Assert.Null(Go("AreaInternaCampo"));
    }

    /// <summary>
    /// Hitting the end colliders stops a ball that was moving at 5 along z.
    /// </summary>
    [Fact]
    public void J22_ColisoresDoFimParamABola()
    {
        Partida();
        Bola(0).GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Host.Collide(Bola(0), Go("ColisoresFinalAmbiente"), Bola(0).transform.position);
        Assert.Equal(Vector3.zero, Bola(0).GetComponent<Rigidbody>().velocity);
    }
}
