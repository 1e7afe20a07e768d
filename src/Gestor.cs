/*
 * Runs the turn cycle of a ten-ball table game shared over Photon. It tracks which ball is in play
 * and watches that ball until it slows down. It then either lets the same ball shoot again or
 * hands the turn to the next ball that has not finished. State lives in lists indexed by ball
 * number (bolas, pontuacaoUsuario) and in the current index jogador, and changes other clients
 * must see are sent as RPCs, mostly buffered ones that later joiners replay. The master client
 * counts down the per-play timer and publishes it as the room property TempoDaJogada, which the
 * other clients display. A turn change is a timed chain: passandoAVezParaProximoJogador, then
 * verificandoDeQuemEAVez, the panel animation and finally atualizandoJogada, which restarts the
 * timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Many list fields are reached by fixed index (gameObjectEmCena, audioSourceEmCena,
/// sensoresEmCenaExternos, materialEmCena), so reordering their entries in the inspector changes
/// which object each step touches.
/// </summary>
public class Gestor : MonoBehaviour
{
    public SensorSaida sensorVerifica;
    public List<GameObject> bolas = new List<GameObject>();//Array que concentra as bolas na cena para melhor gerenciar
    /// <summary>
    /// Points per ball, indexed by ball number. At 0 the ball must first be moved to the initial
    /// area. A ball with 4 or more is skipped when the next turn is chosen.
    /// </summary>
    public List<int> pontuacaoUsuario = new List<int>();
    /// <summary>
    /// Team totals: entry 0 collects the points of even-numbered balls and entry 1 those of
    /// odd-numbered ones, see pontuacaoGeral.
    /// </summary>
    public List<int> pontuacaoTime = new List<int>();
    public Image imagemForce, temp_Image;// Imagem central que mostra a tela
    /// <summary>
    /// impulso and angulo are zeroed at the start of each play. angulo is also preset when an
    /// out-ball ball restarts from one of the four sides.
    /// </summary>
    public float impulso, angulo, posicionar;
    private float reposicionamentoBola = 45;
    private float reposicionamentoBolaHack = 55.47f;
    /// <summary>
    /// Inner sensors are switched off while a play is allowed (jogadaLiberada) and on otherwise.
    /// Entry 1 also carries the SensorSaida whose animations run when a ball scores.
    /// </summary>
    public List<BoxCollider> sensoresEmCena = new List<BoxCollider>();
    /// <summary>
    /// Outer sensors, one per side, in the order Quad (1) to Quad (4). animacaoOutBall picks its
    /// OutBall by this order, and the restart code disables the entry of the side a ball restarts
    /// from.
    /// </summary>
    public List<BoxCollider> sensoresEmCenaExternos = new List<BoxCollider>();
    public List<GameObject> guetosEmCena = new List<GameObject>();
    public List<GameObject> gameObjectEmCena = new List<GameObject>();
    /// <summary>
    /// Entry 1 colours the markers of red-team balls and entry 0 those of the other team.
    /// </summary>
    public List<Material> materialEmCena = new List<Material>();
    /// <summary>
    /// One marker per ball, created in Start in the same order as bolas. Each marker is matched
    /// back to its ball through the 1-based number in its text.
    /// </summary>
    public List<GameObject> legendaPlayer = new List<GameObject>();
    /// <summary>
    /// Sounds are picked by fixed index. Every Play call checks isPlaying first, so a sound that is
    /// still playing is not restarted.
    /// </summary>
    public List<AudioSource> audioSourceEmCena = new List<AudioSource>();

    [Range(0, 1800)]
    public float tempoTotal;
    public TextMeshPro TempoMesh, pontosA_Mesh, pontosB_Mesh, notif_Gueto;
    public Animator pontos, notifica_Gueto;//Anumaçoes lateral
    /// <summary>
    /// Index of the ball whose turn it is, from 0 to 9. When advanced it wraps from 10 back to 0.
    /// </summary>
    public int jogador;
    public GameObject posicionaCamera, mainCamera, grupoTopView, CameraTrocaDeTurno;// posiciona a camera de prespectiva em cima do target que vai ser centro do campo
    /// <summary>
    /// verificacaoAposCadaJogada makes FixedUpdate watch the moving ball, and chutouEmEspaco
    /// switches that watch to the spaced ball. ligarPerdeuAVez is set while the timeout path runs
    /// and is cleared at the end of verificacaoTerminoJogada.
    /// </summary>
    public bool jogadaLiberada, verificacaoAposCadaJogada, chutouEmEspaco, ligarCronometroDaJogada, ligarPerdeuAVez;

    //Photon
    public GameObject painelPontuacao, GoJogadores, legendaDeTempo, paiDalegendaDeTempo, sensorExterno1,cameraOutBall;
    /// <summary>
    /// Speed of the watched ball in km/h (magnitude in units per second times 3.6). Below 1.5 the
    /// play counts as finished.
    /// </summary>
    public float velocidadeDaBola;

    /// <summary>
    /// tempoRestanteDaJogada is counted down only by the master client. Each new or continued play
    /// copies tempoTotalDaJogada into it.
    /// </summary>
    [Range(0, 1800)]
    public float tempoRestanteDaJogada, tempoTotalDaJogada;

    /// <summary>
    /// Target index for the forced spacing on the s key; it walks through the other balls in order.
    /// </summary>
    public int numeroContagem1;
    public script_joystickFrontal joystickFrontal;
    public script_joystickLateral joystickLateral;
    /// <summary>
    /// cicloSpaco alternates across play ends, so ligarSparking runs once per spacing. cicloOutBall
    /// and cicloOutBallFalta decide whether an out-ball is recorded when the turn passes.
    /// </summary>
    public bool cicloSpaco,
        cicloOutBall,
        cicloOutBallFalta;
    public script_gestorDoMultiplayer gestorDoMultiplayer;
    public bool jogoFoiIniciado, verificarDeQuemEAVezNoMultiplayer, pararTempoNoMultiplayer;
    /// <summary>
    /// Reused for every room property update sent by CronometroDaJogada.
    /// </summary>
    private ExitGames.Client.Photon.Hashtable roomHastable = new ExitGames.Client.Photon.Hashtable();
    public bool posicionarLegendasDosPlayers;
    public bool moverBolaParaAreaInicial;
    public bool visualizarAreaInicial;
    public bool existenciaLineRenderer;
    public bool partidaIniciada = false;
    public script_tempo script_Detempo;

    public TextMeshPro textStatusBall, textStatusSpaco;

    public int tipoMovimento;
    /// <summary>
    /// Actor number (1 or 2) of the side whose turn it is. verificacaoTerminoJogada compares it
    /// with the local actor to decide which client gets the joystick.
    /// </summary>
    public int timeDaVez;
    public Animator animator_PainelMultiplayer;

    //Configurações de outball
    public OutBall script_OutBallDoLocalOutball;
    public List<GameObject> gameObjectTopView = new List<GameObject>();
    public List<GameObject> gameObjectLinhaMarcatoriaOutBall = new List<GameObject>();
    public List<Animator> animatorLinhaMarcatoriaOutBall = new List<Animator>();
    public Anim_Gestor configuretions;

    void Start()
    {
        script_Detempo = GetComponent<script_tempo>(); // capturando script de controle de tempo

        if (!audioSourceEmCena[0].GetComponent<AudioSource>().isPlaying)
        {
            audioSourceEmCena[0].GetComponent<AudioSource>().Play();
        }

        // The markers must exist before iniciarJogada or controleLegendasDosPlayers runs, since
        // both walk legendaPlayer.
        instanciarLegendasDosPlayers();
    }

    private void instanciarLegendasDosPlayers()
    {
        // Creates one marker per ball under GoJogadores, parked at local y -100 until
        // controleLegendasDosPlayers moves it. It then turns on the time label and the direction
        // signalling with its first object.
        GameObject goPlayer;
        foreach (var item in bolas)
        {
            goPlayer = Instantiate(gameObjectEmCena[0], new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            goPlayer.transform.parent = GoJogadores.transform;
            goPlayer.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            goPlayer.transform.localPosition = new Vector3(0, -100, 0);
            // The label shows numeroJogador + 1, so ball 0 shows 1. controleLegendasDosPlayers
            // relies on that offset when it parses the text back.
            if (item.GetComponent<bola>().corTime == bola.corDoTime.vermelha)
            {
                goPlayer.transform.Find("Marcacao-da-Bola").GetComponent<MeshRenderer>().material = materialEmCena[1];
                goPlayer.transform.Find("Text (TMP)").GetComponent<TextMeshPro>().text = ((item.GetComponent<bola>().numeroJogador) + 1).ToString();
            }
            else
            {
                goPlayer.transform.Find("Marcacao-da-Bola").GetComponent<MeshRenderer>().material = materialEmCena[0];
                goPlayer.transform.Find("Text (TMP)").GetComponent<TextMeshPro>().text = ((item.GetComponent<bola>().numeroJogador) + 1).ToString();
            }
            legendaPlayer.Add(goPlayer);
        }
        paiDalegendaDeTempo.SetActive(true);
        GetComponent<script_sinalizacaoDirecaoGueto>().enabled = true;
        GetComponent<script_sinalizacaoDirecaoGueto>().gameObjectEmCena[0].SetActive(true);
    }

    public void controleLegendasDosPlayers(bool value)
    {
        // With true, places every marker just above its ball, except for the current player's
        // ball, and turns it toward the camera. With false, hides every marker.
        if (value)
        {
            foreach (var item in legendaPlayer)
            {
                foreach (var item2 in bolas)
                {
                    // The marker of the current ball is not touched here, so it keeps its last
                    // position and active state.
                    if (item2.GetComponent<bola>().numeroJogador != jogador)
                    {
                        // Matches marker to ball by number: a marker reading 4 belongs to the ball
                        // with numeroJogador 3. int.Parse throws if the text is not a plain
                        // integer.
                        if (item2.GetComponent<bola>().numeroJogador + 1 ==
                            int.Parse(item.transform.Find("Text (TMP)").GetComponent<TextMeshPro>().text))
                        {
                            item2.GetComponent<Rigidbody>().isKinematic = true;
                            // Copies the ball's local position, 0.1 higher, into the marker's
                            // local position. The marker only lands above the ball when both share
                            // the same parent space.
                            item.transform.localPosition = new Vector3(item2.transform.localPosition.x,
                                item2.transform.localPosition.y + 0.1f, item2.transform.localPosition.z);

                            // Looking at a point one camera-forward step ahead makes the marker
                            // face the same way as the camera.
                            item.transform.LookAt(item.transform.position + mainCamera.transform.forward);
                            item.SetActive(true);
                            item2.GetComponent<Rigidbody>().isKinematic = false;
                        }
                    }
                }
            }
        }
        else
        {
            foreach (var item in legendaPlayer)
            {
                item.SetActive(false);
            }
        }
    }

    private void FixedUpdate()
    {
        // Each physics step runs the timer, the watch over a moving ball, the camera follow, the
        // automatic move into the initial area and the keyboard shortcuts.
        if (PhotonNetwork.InRoom)
        {
            // The master counts down only while ligarCronometroDaJogada is on. Every other client,
            // and the master while the timer is off, shows the value last published in the room
            // property.
            if (PhotonNetwork.IsMasterClient && ligarCronometroDaJogada)
            {
                CronometroDaJogada(tempoRestanteDaJogada);
            }
            else
            {
                legendaDeTempo.GetComponent<TextMeshPro>().text =
                    PhotonNetwork.CurrentRoom.CustomProperties["TempoDaJogada"].ToString();
            }
        }

        // Watch the struck ball until its speed drops under 1.5 km/h, about 0.42 units per second.
        // Then stop it, settle the play and hide the particle effect.
        if (verificacaoAposCadaJogada && !chutouEmEspaco)
        {
            velocidadeDaBola = bolas[jogador].GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
            if (velocidadeDaBola < 1.5f)
            {
                bolas[jogador].GetComponent<Rigidbody>().velocity = Vector3.zero;
                verificacaoTerminoJogada();
                verificacaoAposCadaJogada = false;
                gameObjectEmCena[2].SetActive(false);
            }

            // Particle speed and size follow the ball's speed. At 10 km/h the start speed is 0.1
            // and the size is 3.5.
            gameObjectEmCena[2].GetComponent<ParticleSystem>().startSpeed =
                bolas[jogador].GetComponent<Rigidbody>().velocity.magnitude * 3.6f * 0.01f;
            gameObjectEmCena[2].GetComponent<ParticleSystem>().startSize =
                bolas[jogador].GetComponent<Rigidbody>().velocity.magnitude * 3.6f * 0.35f;
        }


        // Unity's implicit null check on the component: this block runs only when the spaced ball
        // GoSpaco has a Rigidbody.
        if (bolas[jogador].GetComponent<bola>().GoSpaco.GetComponent<Rigidbody>())
        {
            // When the shot went into a spaced ball, that ball's speed decides the end of the play
            // instead of the striker's speed.
            if (verificacaoAposCadaJogada && chutouEmEspaco)
            {
                velocidadeDaBola = bolas[jogador].GetComponent<bola>().GoSpaco.GetComponent<Rigidbody>().velocity
                    .magnitude * 3.6f;
                if (velocidadeDaBola < 1.5f)
                {
                    verificacaoAposCadaJogada = false;
                    bolas[jogador].GetComponent<bola>().GoSpaco.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    verificacaoTerminoJogada();
                    chutouEmEspaco = false;
                    gameObjectEmCena[2].SetActive(false);
                }

                // Here the size uses the striker's speed times 50. The block below may overwrite
                // it in the same step.
                gameObjectEmCena[2].GetComponent<ParticleSystem>().startSize = bolas[jogador]
                    .GetComponent<Rigidbody>()
                    .velocity.magnitude * 3.6f * 50;
            }

            // This runs on every step, outside the watch condition. Whenever GoSpaco is named
            // differently from GoJogadores, its speed scaled by 0.01 and 0.15 overrides the
            // particle values set above.
            if (bolas[jogador].GetComponent<bola>().GoSpaco.name != GoJogadores.name)
            {
                gameObjectEmCena[2].GetComponent<ParticleSystem>().startSpeed =
                    bolas[jogador].GetComponent<bola>().GoSpaco.gameObject.GetComponent<Rigidbody>().velocity.magnitude *
                    3.6f * 0.01f;
                gameObjectEmCena[2].GetComponent<ParticleSystem>().startSize =
                    bolas[jogador].GetComponent<bola>().GoSpaco.gameObject.GetComponent<Rigidbody>().velocity.magnitude *
                    3.6f * 0.15f;
            }
        }


        // While the match runs, the camera pivot is placed on every step, see VisualizarBola.
        if (partidaIniciada)
        {
            VisualizarBola();
        }

        if (moverBolaParaAreaInicial)
        {
            print("moverBolaParaAreaInicial1");
            // Moves the current ball at most 3 units per physics step toward the fixed point. The
            // move finishes once the ball is within 0.3 units of it.
            bolas[jogador].transform.localPosition = Vector3.MoveTowards(bolas[jogador].transform.localPosition,
                new Vector3(55.47214f, 33.88605f, -50.59775f), 3f); //hackDaPosicao

            if (Vector3.Distance(bolas[jogador].transform.localPosition, new Vector3(55.47214f, 33.88605f, -50.59775f)) <
                0.3f)
            {
                print("moverBolaParaAreaInicial2");
                // On arrival the trail comes back and the pivot's yaw resets. All clients then
                // leave the initial-area view and reset the other 0-point balls. Clearing the flag
                // last stops the move from repeating.
                bolas[jogador].GetComponent<TrailRenderer>().enabled = true;
                posicionaCamera.transform.eulerAngles = new Vector3(0, 0, 0);
                GetComponent<PhotonView>().RPC("cameraVisualizandoAreaInicial", RpcTarget.AllBufferedViaServer, false);
                GetComponent<PhotonView>().RPC("reposicionaAsBolasEmOutBallSemPontosNaAreaInicial",
                    RpcTarget.AllBufferedViaServer);
                moverBolaParaAreaInicial = false;
            }
        }


        // The keyboard shortcuts below change only local state, except for the RPC that
        // iniciarJogada may send on the a key.
        if (Input.GetKeyDown("5"))
        {
            if(!audioSourceEmCena[28].GetComponent<AudioSource>().isPlaying)
            audioSourceEmCena[28].GetComponent<AudioSource>().Play();
        }

        if (Input.GetKeyDown("6"))
        {
            // Random.Range with int bounds excludes the upper bound, so 0 or 1 comes out and the
            // sound plays about half the time.
            int _numeroSorteado = UnityEngine.Random.Range(0,2);
            print("numeroSorteado"+_numeroSorteado);
            if (_numeroSorteado == 1)
            {
                if (!audioSourceEmCena[27].GetComponent<AudioSource>().isPlaying)
                    audioSourceEmCena[27].GetComponent<AudioSource>().Play();
            }
        }

        if (Input.GetKeyDown("7"))
        {
            if (!audioSourceEmCena[26].GetComponent<AudioSource>().isPlaying)
                audioSourceEmCena[26].GetComponent<AudioSource>().Play();
        }

        if (Input.GetKeyDown("a"))
        {
            // Steps to the next ball index, wrapping 9 to 0 without skipping finished balls, and
            // restarts the play.
            jogador++;
            if (jogador == 10)
            {
                jogador = 0;
            }

            reposicionamentoBolaHack += 0.15f;
            iniciarJogada();
        }

        if (Input.GetKeyDown("z"))
        {
            // Sets both the remaining and the total time to 1000 seconds. The colour thresholds in
            // CronometroDaJogada scale with the total as well.
            tempoRestanteDaJogada = 1000;
            tempoTotalDaJogada = 1000;
            print("tempoTotalDaJogada infinito 1000");
        }

        if (Input.GetKeyDown("e"))
        {
        }

        if (Input.GetKeyDown("c"))
        {
            print("spaco position");
            ligarSparking();
        }

        if (Input.GetKeyDown("t"))
        {
            bolas[jogador].GetComponent<bola>().qtdjogada += 1;
        }

        if (Input.GetKeyDown("p"))
        {
            pontuacaoUsuario[jogador] = pontuacaoUsuario[jogador] + 1;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // The arrow keys shift the current ball by one unit along world X or Z.
            bolas[jogador].GetComponent<bola>().transform.position = new Vector3(
                bolas[jogador].GetComponent<bola>().transform.position.x,
                bolas[jogador].GetComponent<bola>().transform.position.y,
                bolas[jogador].GetComponent<bola>().transform.position.z + 1);
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            bolas[jogador].GetComponent<bola>().transform.position = new Vector3(
                bolas[jogador].GetComponent<bola>().transform.position.x,
                bolas[jogador].GetComponent<bola>().transform.position.y,
                bolas[jogador].GetComponent<bola>().transform.position.z - 1);
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            bolas[jogador].GetComponent<bola>().transform.position = new Vector3(
                bolas[jogador].GetComponent<bola>().transform.position.x - 1,
                bolas[jogador].GetComponent<bola>().transform.position.y,
                bolas[jogador].GetComponent<bola>().transform.position.z);
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            bolas[jogador].GetComponent<bola>().transform.position = new Vector3(
                bolas[jogador].GetComponent<bola>().transform.position.x + 1,
                bolas[jogador].GetComponent<bola>().transform.position.y,
                bolas[jogador].GetComponent<bola>().transform.position.z);
        }

        if (Input.GetKeyDown("m"))
        {
        }

        if (Input.GetKeyDown("n"))
        {
        }

        if (Input.GetKeyDown("s"))
        {
            // Forces a spacing with the next other ball: numeroContagem1 steps forward, jumps over
            // the current ball and wraps past 9. With jogador 9 and numeroContagem1 8, it becomes
            // 9, then 10 because 9 is the current ball, then 0.
            numeroContagem1 += 1;

            if (numeroContagem1 == jogador)
            {
                numeroContagem1 = jogador + 1;
            }

            if (numeroContagem1 > 9)
            {
                numeroContagem1 = 0;
            }

            // Records the spacing on the striker: one extra shot, the target ball, and the spot
            // that ball held, so a timeout can put it back. The ball's name also goes into the
            // list that is cleared when the turn passes.
            bolas[jogador].GetComponent<bola>().texto = "Sparking!";
            bolas[jogador].GetComponent<bola>().statusSpaco = true;
            bolas[jogador].GetComponent<bola>().qtdjogada += 1;
            bolas[jogador].GetComponent<bola>().GoSpaco =
                bolas[numeroContagem1]; // Reposicionar bola para spaco ao chutar na direcao de spaco
            bolas[jogador].GetComponent<bola>().posicaoAntesDoGoSpaco =
                bolas[numeroContagem1].GetComponent<bola>().transform.localPosition;
            bolas[jogador].GetComponent<bola>().listaDeBolasEspacadas.Add(bolas[numeroContagem1].gameObject.name);
            ligarSparking();
        }
    }

    [PunRPC]
    public void reposicionaAsBolasEmOutBallSemPontosNaAreaInicial()
    {
        // Buffered RPC that sends every 0-point ball except the current one back to its start spot
        // and marks it as out-ball. It is called once the current ball reaches the initial area.
        print("reposicionaAsBolasEmOutBallSemPontosNaAreaInicial");
        foreach (var item in bolas)
        {
            if (item.GetComponent<bola>().numeroJogador != jogador)
            {
                if (pontuacaoUsuario[item.GetComponent<bola>().numeroJogador] == 0)
                {
                    // The ball is made kinematic while it is moved and released afterwards, with
                    // its velocity zeroed, so it restarts at rest.
                    item.GetComponent<Rigidbody>().isKinematic = true;
                    item.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    item.transform.localPosition = item.GetComponent<bola>().posicaoInicial;
                    item.GetComponent<Rigidbody>().isKinematic = false;
                    item.GetComponent<bola>().statusOutBall = true;
                }
            }
        }
    }

    [PunRPC]
    public void atualizandoJogada()
    {
        // Sent to all clients, but only the master resets and restarts the countdown, because only
        // the master runs CronometroDaJogada.
        if (PhotonNetwork.IsMasterClient)
        {
            tempoRestanteDaJogada = tempoTotalDaJogada;
            ligarCronometroDaJogada = true;
        }
    }

    public void desligarPainelMultiplayer()
    {
        gameObjectEmCena[7].SetActive(false);
    }

    public void ativandoAnimacao_painelMultiplayer()
    {
        // Shows the turn panel and restarts its animation from the start. After 3 seconds it calls
        // ativandoCronometroNaTrocaDeTurno.
        gameObjectEmCena[7].SetActive(true);
        animator_PainelMultiplayer.Play("animacao_painelMultiplayer", -1, 0);
        Invoke("ativandoCronometroNaTrocaDeTurno", 3);
    }

    public void ativandoCronometroNaTrocaDeTurno()
    {
        // Shows three scene objects and asks every client to restart the play timer through
        // atualizandoJogada. The RPC is not buffered, so only clients in the room at that moment
        // receive it.
        gameObjectEmCena[9].SetActive(true);
        gameObjectEmCena[10].SetActive(true);
        gameObjectEmCena[8].SetActive(true);
        GetComponent<PhotonView>().RPC("atualizandoJogada", RpcTarget.All);
    }

    public void DesativandoCameraTrocaDeTurno()
    {
        CameraTrocaDeTurno.SetActive(false);
    }

    public void ativandoCameraTrocaDeTurno()
    {
        CameraTrocaDeTurno.SetActive(true);
        CameraTrocaDeTurno.GetComponent<Animator>().Play("animacaoTrocaTurno", -1, 0);
    }

    public void verificandoDeQuemEAVez()
    {
        // Runs on each client after a turn change and gives the controls to the client whose list
        // holds the current ball. The lists use 1-based numbers, so ball 0 is looked up as 1.
        // Actor 1 checks player1 and actor 2 checks player2; any other actor number gets no
        // control change here.
        gameObjectEmCena[3].SetActive(false);

        if (PhotonNetwork.LocalPlayer.ActorNumber == 1)
        {
            if (gestorDoMultiplayer.player1.Contains(jogador + 1))
            {
                timeDaVez = 1;

                // A ball without points gets both joysticks and all their sprites. A ball with
                // points gets only the front joystick and its first sprite.
                if (pontuacaoUsuario[jogador] == 0)
                {
                    foreach (var item in joystickFrontal.spriteRendererEmCena)
                    {
                        item.enabled = true;
                    }

                    joystickFrontal.enabled = true;
                    joystickLateral.enabled = true;
                }
                else
                {
                    joystickFrontal.enabled = true;
                    joystickLateral.enabled = false;
                    joystickFrontal.spriteRendererEmCena[0].enabled = true;
                    joystickFrontal.spriteRendererEmCena[1].enabled = false;
                }

                // The client whose turn it is requests ownership, enables its sensors and input,
                // and starts the play.
                gestorDoMultiplayer.OnOwnershipRequest();
                gerenciarJogabilidadeDoUsuarioMultiplayer(true);
                iniciarJogada();
            }
            else
            {
                // It is the other side's turn: this client records that side in timeDaVez and
                // locks all of its own controls.
                timeDaVez = 2;

                gerenciarJogabilidadeDoUsuarioMultiplayer(false);
                foreach (var item in joystickFrontal.spriteRendererEmCena)
                {
                    item.enabled = false;
                }

                joystickFrontal.enabled = false;
                joystickLateral.enabled = false;
            }
        }

        if (PhotonNetwork.LocalPlayer.ActorNumber == 2)
        {
            if (gestorDoMultiplayer.player2.Contains(jogador + 1))
            {
                timeDaVez = 2;

                if (pontuacaoUsuario[jogador] == 0)
                {
                    foreach (var item in joystickFrontal.spriteRendererEmCena)
                    {
                        item.enabled = true;
                    }

                    joystickFrontal.enabled = true;
                    joystickLateral.enabled = true;
                }
                else
                {
                    joystickFrontal.enabled = true;
                    joystickLateral.enabled = false;
                    joystickFrontal.spriteRendererEmCena[0].enabled = true;
                    joystickFrontal.spriteRendererEmCena[1].enabled = false;
                }

                gestorDoMultiplayer.OnOwnershipRequest();
                gerenciarJogabilidadeDoUsuarioMultiplayer(true);
                iniciarJogada();
            }
            else
            {
                timeDaVez = 1;

                gerenciarJogabilidadeDoUsuarioMultiplayer(false);
                foreach (var item in joystickFrontal.spriteRendererEmCena)
                {
                    item.enabled = false;
                }

                joystickFrontal.enabled = false;
                joystickLateral.enabled = false;
            }
        }
    }

    private void gerenciarJogabilidadeDoUsuarioMultiplayer(bool jogabilidade)
    {
        // true enables only the outer sensors, the field rotation and the direction signalling;
        // the inner sensors are left to verificacaoSensoresInternos. false disables the inner and
        // outer sensors and both components.
        if (jogabilidade)
        {
            foreach (var item in sensoresEmCenaExternos)
            {
                item.GetComponent<BoxCollider>().enabled = true;
            }

            gameObject.GetComponent<script_movimentoGiroCampo>().enabled = true;
            gameObject.GetComponent<script_sinalizacaoDirecaoGueto>().enabled = true;
        }
        else
        {
            foreach (var item in sensoresEmCena)
            {
                item.GetComponent<BoxCollider>().enabled = false;
            }

            foreach (var item in sensoresEmCenaExternos)
            {
                item.GetComponent<BoxCollider>().enabled = false;
            }

            gameObject.GetComponent<script_movimentoGiroCampo>().enabled = false;
            gameObject.GetComponent<script_sinalizacaoDirecaoGueto>().enabled = false;
        }
    }

    private void Update()
    {
    }

    //============Metodo===Chamado==Para==Iniciar==Jogada==C== = =======
    public void iniciarJogada()
    {
        // Starts a play for jogador: one shot allowed (qtdjogada 1), a full timer, zeroed aim,
        // inner sensors off, any pending out-ball restart applied and markers placed.
        jogadaLiberada = true;
        tempoRestanteDaJogada = tempoTotalDaJogada;
        ligarCronometroDaJogada = true;
        bolas[jogador].GetComponent<bola>().qtdjogada = 1;
        posicionaCamera.transform.Rotate(0, 0, 0);
        angulo = 0;
        impulso = 0;

        // Order matters: jogadaLiberada is already true at this point, so this call turns the
        // inner sensors off.
        verificacaoSensoresInternos();
        verificacaoOcorrenciaOutBallDaBolaDoJogadorAtual();

        posicionarLegendasDosPlayers = true;
        controleLegendasDosPlayers(true);
        gameObjectEmCena[1].SetActive(true);

        // A ball with 0 points is first carried to the initial area by FixedUpdate. All clients
        // switch to the initial-area view, and the first outer sensor is turned off while the ball
        // moves there.
        if (pontuacaoUsuario[jogador] == 0)
        {
            print("posicionou a bola da vez na area inical- bola com 0 de pontos");
            visualizarAreaInicial = true;
            GetComponent<PhotonView>().RPC("cameraVisualizandoAreaInicial", RpcTarget.AllBufferedViaServer, true);
            bolas[jogador].GetComponent<TrailRenderer>().enabled = false;
            sensoresEmCenaExternos[0].enabled = false;
            posicionaCamera.transform.eulerAngles = new Vector3(0, 0, 0);
            moverBolaParaAreaInicial = true;
        }
    }

    public void verificacaoSensoresInternos()
    {
        // The inner sensors are the inverse of jogadaLiberada: off while a play is allowed and on
        // otherwise.
        if (jogadaLiberada)
        {
            foreach (var item in sensoresEmCena)
            {
                item.enabled = false;
            }
        }
        else
        {
            foreach (var item in sensoresEmCena)
            {
                item.enabled = true;
            }
        }
    }

    public void verificacaoSensoresExternos(bool ligar)
    {
        if (ligar)
        {
            foreach (var item in sensoresEmCenaExternos)
            {
                item.GetComponent<BoxCollider>().enabled = true;
            }
        }
        else
        {
            foreach (var item in sensoresEmCenaExternos)
            {
                item.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    public void normalizandoDadosDaUltimaBolaChutada(int player)
    {
        // Clears the spacing record of the ball that just played, so its next turn starts with no
        // spaced balls.
        bolas[player].GetComponent<bola>().listaDeBolasEspacadas.Clear();
        bolas[player].GetComponent<bola>().statusSpaco = false;
    }

    public void reposicionaAsBolasEmOutBallSemPontos()
    {
        // Sends every ball with 0 points, the current one included, back to its start spot at rest
        // and marks it as out-ball.
        print("reposicionaAsBolasEmOutBallSemPontos");
        foreach (var item in bolas)
        {
            if (pontuacaoUsuario[item.GetComponent<bola>().numeroJogador] == 0)
            {
                item.GetComponent<Rigidbody>().isKinematic = true;
                item.GetComponent<Rigidbody>().velocity = Vector3.zero;
                item.transform.localPosition = item.GetComponent<bola>().posicaoInicial;
                item.GetComponent<Rigidbody>().isKinematic = false;
                item.GetComponent<bola>().statusOutBall = true;
            }
        }
    }

    public void verificarSeABolaNaoConquistouQueto1()
    {
        // Shows a reminder only when the play ended by the ball stopping rather than by timeout
        // and the current ball still has 0 points. In every other case the method returns at once.
        if (!(!ligarPerdeuAVez && pontuacaoUsuario[jogador] == 0)) return;
        if (!audioSourceEmCena[13].GetComponent<AudioSource>().isPlaying) 
        {
            audioSourceEmCena[13].GetComponent<AudioSource>().Play();
        }
        print("Voce precisa conquistar o gueto1");
        bolas[jogador].GetComponent<bola>().texto = "Voce precisa conquistar o gueto1 ";
        bolas[jogador].GetComponent<bola>().mostrarLegendaInformativa();
    }

    public void reposicionaDasBolasEmOutBallComPontos()
    {
        // Places each out-ball ball with at least one point on its recorded restart spot, keeping
        // its current height. A GoOutBall value other than Quad (1) to Quad (4) leaves the ball
        // where it is.
        print("reposicionaDasBolasEmOutBallComPontos");
        foreach (GameObject item in bolas)
        {
            if (item.GetComponent<bola>().statusOutBall)
            {
                if (pontuacaoUsuario[item.GetComponent<bola>().numeroJogador] >= 1)
                {
                    print("reposicionaDasBolasEmOutBall com pontos maiores que 1");
                    if (item.GetComponent<bola>().GoOutBall == "Quad (1)")
                    {
                        item.transform.position = new Vector3(item.GetComponent<bola>().posicaoOutBall.x,
                            item.GetComponent<bola>().transform.position.y,
                            item.GetComponent<bola>().posicaoOutBall.z);
                    }
                    else if (item.GetComponent<bola>().GoOutBall == "Quad (2)")
                    {
                        item.transform.position = new Vector3(item.GetComponent<bola>().posicaoOutBall.x,
                            item.GetComponent<bola>().transform.position.y,
                            item.GetComponent<bola>().posicaoOutBall.z);
                    }
                    else if (item.GetComponent<bola>().GoOutBall == "Quad (3)")
                    {
                        item.transform.position = new Vector3(item.GetComponent<bola>().posicaoOutBall.x,
                            item.GetComponent<bola>().transform.position.y,
                            item.GetComponent<bola>().posicaoOutBall.z);
                    }
                    else if (item.GetComponent<bola>().GoOutBall == "Quad (4)")
                    {
                        item.transform.position = new Vector3(item.GetComponent<bola>().posicaoOutBall.x,
                            item.GetComponent<bola>().transform.position.y,
                            item.GetComponent<bola>().posicaoOutBall.z);
                    }
                }
            }
        }
    }

    public void verificacaoTerminoJogada()
    {
        // Settles a play once the ball has stopped or the time has run out. If the ball still has
        // a shot (qtdjogada at least 1), the same ball continues with a full timer. Otherwise any
        // out-ball is recorded and the turn moves to the next unfinished ball through a buffered
        // RPC.
        bolas[jogador].GetComponent<Rigidbody>().isKinematic = true;
        bolas[jogador].GetComponent<Rigidbody>().isKinematic = false;
        // All balls are halted, so the next play starts from rest.
        pararTodasAsBolas();

        if (bolas[jogador].GetComponent<bola>().qtdjogada >= 1)
        {
            print("continuando jogando");
            jogadaLiberada = true;
            verificacaoSensoresInternos();

            // The spacing toggles across play ends. The first end after a spacing calls
            // ligarSparking and sets cicloSpaco, and the next end only clears cicloSpaco.
            if (bolas[jogador].GetComponent<bola>().statusSpaco && !cicloSpaco)
            {
                print("possicionando as duas bolas para spaking");
                ligarSparking();
                cicloSpaco = true;
            }
            else if (cicloSpaco)
            {
                cicloSpaco = false;
            }

            tempoRestanteDaJogada = tempoTotalDaJogada;
            ligarCronometroDaJogada = true;
            cicloOutBall = false;

            // The outer sensors are switched on again before out-ball balls with points are moved
            // back to their spots.
            verificacaoSensoresExternos(true);
            reposicionaDasBolasEmOutBallComPontos();

            posicionarLegendasDosPlayers = true;
            controleLegendasDosPlayers(true);
            gameObjectEmCena[1].SetActive(true);

            //nessa hora que foi imposto o não movimento do joystick, segundo solicitado

            if (PhotonNetwork.LocalPlayer.ActorNumber == timeDaVez)
            {
                // Only the client whose actor number equals timeDaVez gets the front joystick. The
                // lateral joystick stays off while a ball continues.
                joystickFrontal.spriteRendererEmCena[0].enabled = true;
                joystickFrontal.spriteRendererEmCena[1].enabled = false;
                joystickFrontal.enabled = true;
                joystickLateral.enabled = false;
            }
            else
            {
                foreach (var item in joystickFrontal.spriteRendererEmCena)
                {
                    item.enabled = false;
                }

                joystickFrontal.enabled = false;
                joystickLateral.enabled = false;
            }
        }
        else
        {
            print("passou a vez 1");
            if (cicloOutBall)
            {
                print("passou a vez 2");
                // An out-ball is recorded when the out-ball marker object is showing or
                // cicloOutBallFalta is set. Type 2 updates only this ball's status on every
                // client.
                if (gameObjectEmCena[4].activeSelf == true || cicloOutBallFalta)
                {
                    bolas[jogador].GetComponent<bola>().statusOutBall = true;
                    gameObjectEmCena[4].SetActive(false);
                    GetComponent<PhotonView>().RPC("atualizarOutBall", RpcTarget.AllBufferedViaServer, 2, jogador, true,
                        Vector3.zero, "x", 0, false, Vector3.zero, "x");
                    print("passou a vez 3");
                }

                cicloOutBall = false;
                // The out-ball sound plays only for a ball that already has points.
                if (pontuacaoUsuario[bolas[jogador].GetComponent<bola>().numeroJogador] != 0)
                {
                    if (!audioSourceEmCena[19].GetComponent<AudioSource>().isPlaying) 
                    {
                        audioSourceEmCena[19].GetComponent<AudioSource>().Play();
                    }
                }
            }

            verificarSeABolaNaoConquistouQueto1();

            // The finished ball is remembered before jogador is advanced, so the receivers can
            // clear its spacing record.
            int jogadaEncerrada = jogador;

            print("analisando proximo");
            // Advances with wrap-around, skipping balls with 4 or more points. Example: from
            // jogador 8, with ball 9 at 4 points, it goes to 9, skips it, then lands on 0.
            do
            {
                jogador++;

                if (jogador == 10)
                {
                    jogador = 0;
                }
            } while (pontuacaoUsuario[jogador] >= 4);
            // Buffered, so clients that join later replay the turn change.
            GetComponent<PhotonView>().RPC("passandoAVezParaProximoJogador", RpcTarget.AllBufferedViaServer, jogador,
                jogadaEncerrada);
        }

        // Refills the remaining time on both paths and clears the timeout flag used by
        // verificarSeABolaNaoConquistouQueto1.
        tempoRestanteDaJogada = tempoTotalDaJogada;
        ligarPerdeuAVez = false;
    }

    private static bool indiceValido<T>(List<T> lista, int indice)
    {
        // Range check that the RPC handlers use before they index lists with values received over
        // the network.
        return indice >= 0 && indice < lista.Count;
    }

    [PunRPC]
    public void passandoAVezParaProximoJogador(int proximoJogador, int ultimaBolaChutada)
    {
        // Buffered RPC on every client. It drops invalid indices, removes the aim objects from the
        // camera pivot, clears the finished ball's spacing, resets the out-ball balls and sets
        // jogador. It then schedules the handover: camera at 0.1 s, controls at 2.5 s, panel at
        // 2.7 s (timer 3 s after that) and camera off at 6 s.
        if (!indiceValido(bolas, proximoJogador) || !indiceValido(bolas, ultimaBolaChutada) ||
            !indiceValido(pontuacaoUsuario, proximoJogador))
        {
            return;
        }
        // Only children with these three clone names are destroyed. Destroy takes effect at the
        // end of the frame, so removing them while iterating the children is allowed.
        foreach (Transform item in posicionaCamera.transform)
        {
            if (item.name == "Mira(Clone)" || item.name == "Mira(Clone) (1)" || item.name == "Mira(Clone) (2)")
            {
                Destroy(item.gameObject);
            }
        }

        print("passandoAVezParaProximoJogador");
        normalizandoDadosDaUltimaBolaChutada(ultimaBolaChutada);
        // Balls with points are placed before the 0-point balls are reset, and both happen before
        // jogador changes.
        reposicionaDasBolasEmOutBallComPontos();
        reposicionaAsBolasEmOutBallSemPontos();

        jogador = proximoJogador;

        Invoke("ativandoCameraTrocaDeTurno", 0.1f);
        Invoke("verificandoDeQuemEAVez", 2.5f);
        Invoke("ativandoAnimacao_painelMultiplayer", 2.7f);
        Invoke("DesativandoCameraTrocaDeTurno", 6f);
    }


    public void analisarDadosFinalDeJogada()
    {
        bolas[jogador].GetComponent<bola>().statusSpaco = false;
    }

    public void ligarSparking()
    {
        // Puts the spaced ball GoSpaco just in front of the striker. Both balls are stopped and
        // made kinematic, and GoSpaco goes 0.08 units along the pivot's forward in X and Z at
        // height 33.895, then is parented to the pivot. Example: a striker at local (10, y, 5)
        // with forward (0, 0, 1) puts GoSpaco at (10, 33.895, 5.08).
        print("======> ligar spaking");

        bolas[jogador].GetComponent<Rigidbody>().velocity = Vector3.zero;
        bolas[jogador].GetComponent<bola>().GoSpaco.GetComponent<Rigidbody>().velocity = Vector3.zero;
        bolas[jogador].GetComponent<bola>().GoSpaco.GetComponent<Rigidbody>().isKinematic = true;
        bolas[jogador].GetComponent<Rigidbody>().isKinematic = true;
        bolas[jogador].GetComponent<bola>().GoSpaco.transform.localPosition = new Vector3(
            bolas[jogador].transform.localPosition.x + (posicionaCamera.transform.forward.x * 0.08f), 33.895f,
            bolas[jogador].transform.localPosition.z + (posicionaCamera.transform.forward.z * 0.08f));
        bolas[jogador].GetComponent<bola>().GoSpaco.transform.parent = posicionaCamera.transform;
        bolas[jogador].GetComponent<bola>().GoSpaco.GetComponent<Rigidbody>().isKinematic = false;
        bolas[jogador].GetComponent<Rigidbody>().isKinematic = false;

        // CronometroDaJogada turns this circle off again on timeout, when it undoes the spacing.
        joystickFrontal.circuloMarcatorio.SetActive(true);
    }

    public void verificacaoOcorrenciaOutBallDaBolaDoJogadorAtual()
    {
        // For a current ball flagged as out-ball that already has points, shows the out-ball
        // marker and restarts the ball from its recorded spot. The pivot yaw and angulo are preset
        // for the side the ball left by: Quad (1) yaw 0, Quad (2) 268.7, Quad (3) 180.2, Quad (4)
        // 88.8. Each side also disables its own outer sensor. A 0-point ball is handled by
        // iniciarJogada's initial-area move.
        if (bolas[jogador].GetComponent<bola>().statusOutBall)
        {
            if (pontuacaoUsuario[jogador] > 0)
            {
                gameObjectEmCena[4].SetActive(true);

                if (bolas[jogador].GetComponent<bola>().GoOutBall == "Quad (1)")
                {
                    print("verificacaoOcorrenciaOutBallDaBolaDoJogadorAtual - caso maior ou igual que 1");
                    sensoresEmCenaExternos[0].enabled = false;
                    posicionaCamera.transform.eulerAngles = new Vector3(0, 0, 0);
                    angulo = 0.001229419f;
                    bolas[jogador].transform.position = new Vector3(
                        bolas[jogador].GetComponent<bola>().posicaoOutBall.x,
                        bolas[jogador].transform.position.y,
                        bolas[jogador].GetComponent<bola>().posicaoOutBall.z);
                }

                if (bolas[jogador].GetComponent<bola>().GoOutBall == "Quad (2)")
                {
                    print("verificacaoOcorrenciaOutBallDaBolaDoJogadorAtual - caso maior ou igual que 1");
                    sensoresEmCenaExternos[1].enabled = false;
                    posicionaCamera.transform.eulerAngles = new Vector3(0, 268.7f, 0);
                    angulo = 4.688827f;
                    bolas[jogador].transform.position = new Vector3(
                        bolas[jogador].GetComponent<bola>().posicaoOutBall.x,
                        bolas[jogador].transform.position.y,
                        bolas[jogador].GetComponent<bola>().posicaoOutBall.z);
                }

                if (bolas[jogador].GetComponent<bola>().GoOutBall == "Quad (3)")
                {
                    print("verificacaoOcorrenciaOutBallDaBolaDoJogadorAtual - caso maior ou igual que 1");
                    sensoresEmCenaExternos[2].enabled = false;
                    posicionaCamera.transform.eulerAngles = new Vector3(0, 180.2f, 0);
                    angulo = 3.145083f;
                    bolas[jogador].transform.position = new Vector3(
                        bolas[jogador].GetComponent<bola>().posicaoOutBall.x,
                        bolas[jogador].transform.position.y,
                        bolas[jogador].GetComponent<bola>().posicaoOutBall.z);
                }

                if (bolas[jogador].GetComponent<bola>().GoOutBall == "Quad (4)")
                {
                    print("verificacaoOcorrenciaOutBallDaBolaDoJogadorAtual - caso maior ou igual que 1");
                    sensoresEmCenaExternos[3].enabled = false;
                    posicionaCamera.transform.eulerAngles = new Vector3(0, 88.8f, 0);
                    angulo = 1.550724f;
                    bolas[jogador].transform.position = new Vector3(
                        bolas[jogador].GetComponent<bola>().posicaoOutBall.x,
                        bolas[jogador].transform.position.y,
                        bolas[jogador].GetComponent<bola>().posicaoOutBall.z);
                }
            }
        }
    }

    public void pararTodasAsBolas()
    {
        // Zeroes only linear velocity; angular velocity is kept.
        foreach (var item in bolas)
        {
            item.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }

    [PunRPC]
    public void cameraVisualizandoAreaInicial(bool value)
    {
        // Buffered RPC, so every client, later joiners included, switches VisualizarBola between
        // the fixed initial-area view and following the ball.
        visualizarAreaInicial = value;
    }

    public void desativarLinhaMarcatoriaOutBall()
    {
        // Scheduled 3 seconds after an out-ball animation. It hides all four side lines, turns off
        // the out-ball camera and clears the text of the last OutBall used.
        gameObjectLinhaMarcatoriaOutBall[0].SetActive(false);
        gameObjectLinhaMarcatoriaOutBall[1].SetActive(false);
        gameObjectLinhaMarcatoriaOutBall[2].SetActive(false);
        gameObjectLinhaMarcatoriaOutBall[3].SetActive(false);
        cameraOutBall.GetComponent<Camera>().enabled = false;
        script_OutBallDoLocalOutball.txt.text = "";
    }

    //:::::::::::::::::::::Veerificando o SetBool Evento - dentro do Animator da pasta Out::::::
    [PunRPC]
    public void animacaoOutBall(int value, string localOutball, int jogadorReferencia)
    {
        // Places the out-ball camera at height 1 over the reference ball, aimed at the line of the
        // side named by localOutball, plays that line's animation and picks that side's OutBall.
        // An unknown side name keeps the previous OutBall. The referee caption is then chosen by
        // ball index, and value picks the message text.
        if (!indiceValido(bolas, jogadorReferencia))
        {
            return;
        }
        cameraOutBall.GetComponent<Camera>().enabled = true;
        cameraOutBall.transform.position = new Vector3(bolas[jogadorReferencia].transform.position.x, 1,
            bolas[jogadorReferencia].transform.position.z);

        if (localOutball == "Quad (1)")
        {
            gameObjectLinhaMarcatoriaOutBall[0].SetActive(true);
            animatorLinhaMarcatoriaOutBall[0].Play("animacao_linhaMarcatoriaOutBall", -1, 0);
            Invoke("desativarLinhaMarcatoriaOutBall", 3);

            script_OutBallDoLocalOutball = sensoresEmCenaExternos[0].gameObject.GetComponent<OutBall>();
            cameraOutBall.transform.LookAt(gameObjectLinhaMarcatoriaOutBall[0].transform);
        }
        else if (localOutball == "Quad (2)")
        {
            gameObjectLinhaMarcatoriaOutBall[1].SetActive(true);
            animatorLinhaMarcatoriaOutBall[1].Play("animacao_linhaMarcatoriaOutBall", -1, 0);
            Invoke("desativarLinhaMarcatoriaOutBall", 3);

            script_OutBallDoLocalOutball = sensoresEmCenaExternos[1].gameObject.GetComponent<OutBall>();
            cameraOutBall.transform.LookAt(gameObjectLinhaMarcatoriaOutBall[1].transform);
        }
        else if (localOutball == "Quad (3)")
        {
            gameObjectLinhaMarcatoriaOutBall[2].SetActive(true);
            animatorLinhaMarcatoriaOutBall[2].Play("animacao_linhaMarcatoriaOutBall", -1, 0);
            Invoke("desativarLinhaMarcatoriaOutBall", 3);

            script_OutBallDoLocalOutball = sensoresEmCenaExternos[2].gameObject.GetComponent<OutBall>();
            cameraOutBall.transform.LookAt(gameObjectLinhaMarcatoriaOutBall[2].transform);
        }
        else if (localOutball == "Quad (4)")
        {
            gameObjectLinhaMarcatoriaOutBall[3].SetActive(true);
            animatorLinhaMarcatoriaOutBall[3].Play("animacao_linhaMarcatoriaOutBall", -1, 0);
            Invoke("desativarLinhaMarcatoriaOutBall", 3);

            script_OutBallDoLocalOutball = sensoresEmCenaExternos[3].gameObject.GetComponent<OutBall>();
            cameraOutBall.transform.LookAt(gameObjectLinhaMarcatoriaOutBall[3].transform);
        }


        // Indices outside 0 to 9 keep the caption already stored.
        if (jogadorReferencia == 0)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "ICHI BAN OUTBALL";
        }
        else if (jogadorReferencia == 1)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "NI BAN OUTBALL";
        }
        else if (jogadorReferencia == 2)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "SAN BAN OUTBALL";
        }
        else if (jogadorReferencia == 3)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "YON BAN OUTBALL";
        }
        else if (jogadorReferencia == 4)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "GO BAN OUTBALL";
        }
        else if (jogadorReferencia == 5)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "ROKU BAN OUTBALL";
        }
        else if (jogadorReferencia == 6)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "NANA BAN OUTBALL";
        }
        else if (jogadorReferencia == 7)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "HACHI BAN OUTBALL";
        }
        else if (jogadorReferencia == 8)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "KIUU BAN OUTBALL";
        }
        else if (jogadorReferencia == 9)
        {
            script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations = "JUU BAN OUTBALL";
        }


        // All three values run the same calls, relative to now: Verifica_Anims at 0.1 s,
        // Saiu_Outbal at 0.4 s, Normalized_Anims at 0.5 s and Fim_Outbal at 0.6 s. Any other value
        // sets no text and starts no animation.
        if (value == 0)
        {
            script_OutBallDoLocalOutball.txt.text = "OUTBALL - Bola do jogador";
            script_OutBallDoLocalOutball.OutBal.SetBool("Evento", true);
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Verifica_Anims", 0.1f);
            script_OutBallDoLocalOutball.chamdas_Out.Txt_Juiz.text =
                script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations;
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Saiu_Outbal", 0.4f);
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Fim_Outbal", 0.6f);
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Normalized_Anims", 0.5f);
        }
        else if (value == 1)
        {
            script_OutBallDoLocalOutball.txt.text = "OUTBALL - Bola espacada saiu";
            script_OutBallDoLocalOutball.OutBal.SetBool("Evento", true);
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Verifica_Anims", 0.1f);
            script_OutBallDoLocalOutball.chamdas_Out.Txt_Juiz.text =
                script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations;
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Saiu_Outbal", 0.4f);
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Fim_Outbal", 0.6f);
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Normalized_Anims", 0.5f);
        }
        else if (value == 2)
        {
            script_OutBallDoLocalOutball.txt.text = "OUTBALL - Bola espacada";
            script_OutBallDoLocalOutball.OutBal.SetBool("Evento", true);
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Verifica_Anims", 0.1f);
            script_OutBallDoLocalOutball.chamdas_Out.Txt_Juiz.text =
                script_OutBallDoLocalOutball.chamdas_Out.legenda_Animations;
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Saiu_Outbal", 0.4f);
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Fim_Outbal", 0.6f);
            script_OutBallDoLocalOutball.chamdas_Out.Invoke("Normalized_Anims", 0.5f);
        }
    }


    public void VisualizarBola()
    {
        // Uses a fixed camera pose for the initial area. Otherwise the pivot sits on the current
        // ball's world position, and its rotation is left as it is.
        if (visualizarAreaInicial)
        {
            posicionaCamera.transform.position = new Vector3(10.985f, 0.238f, -16.395f);
            posicionaCamera.transform.eulerAngles = new Vector3(-5.59f, -363.477f, -1.128f);
        }
        else
        {
            posicionaCamera.transform.position =
                new Vector3(bolas[jogador].transform.position.x, bolas[jogador].transform.position.y,
                    bolas[jogador].transform.position.z);
        }
    }

    public void ChamaAnimPontos()
    {
        pontos.SetBool("Mostra_Pontos", true);
    }

    public void AnimPassagem_Gueto()
    {
        notifica_Gueto.SetBool("Evento", true);
    }

    public void pontuacaoGeral()
    {
        // Adds a point to the team of the current ball, team 0 for even numeroJogador and team 1
        // for odd. The new total is sent as an absolute value, so replays of the buffered RPC set
        // it rather than add to it. Example: ball 3 scores, team 1 goes from 5 to 6, and every
        // client sets 6.
        if (bolas[jogador].GetComponent<bola>().numeroJogador % 2 == 0)
        {
            pontuacaoTime[0] += 1;
            AnimPassagem_Gueto();
            GetComponent<PhotonView>().RPC("atualizarPontoGeral", RpcTarget.AllBufferedViaServer, 0, pontuacaoTime[0]);
        }
        else
        {
            pontuacaoTime[1] += 1;
            AnimPassagem_Gueto();
            GetComponent<PhotonView>().RPC("atualizarPontoGeral", RpcTarget.AllBufferedViaServer, 1, pontuacaoTime[1]);
        }
    }

    [PunRPC]
    public void atualizarOutBall(int tipoAtualizacao, int playerA, bool statusA, Vector3 posicaoA, string nomeColliderA,
        int playerB, bool statusB, Vector3 posicaoB, string nomeColliderB)
    {
        // Buffered RPC that stores out-ball data on balls. Type 0 sets status, restart spot and
        // side on ball A and zeroes its shots, so the turn passes when it settles. Type 1 does the
        // same for A and B, but only if B is valid too. Type 2 changes only A's status, and any
        // other type does nothing.
        print("========>RPC-atualizarOutBall" + " - " + "tipo:" + tipoAtualizacao + "    " + "player:" + playerA + " " +
              "status:" + statusA);
        if (!indiceValido(bolas, playerA))
        {
            return;
        }
        if (tipoAtualizacao == 0)
        {
            if (!audioSourceEmCena[13].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[13].GetComponent<AudioSource>().Play();
            }

            bolas[playerA].GetComponent<bola>().statusOutBall = statusA;
            bolas[playerA].GetComponent<bola>().posicaoOutBall = posicaoA;
            bolas[playerA].GetComponent<bola>().GoOutBall = nomeColliderA;
            bolas[playerA].GetComponent<bola>().qtdjogada = 0;
            return;
        }

        if (tipoAtualizacao == 1)
        {
            if (!indiceValido(bolas, playerB))
            {
                return;
            }

            bolas[playerA].GetComponent<bola>().statusOutBall = statusA;
            bolas[playerA].GetComponent<bola>().posicaoOutBall = posicaoA;
            bolas[playerA].GetComponent<bola>().GoOutBall = nomeColliderA;
            bolas[playerA].GetComponent<bola>().qtdjogada = 0;
            bolas[playerB].GetComponent<bola>().statusOutBall = statusB;
            bolas[playerB].GetComponent<bola>().posicaoOutBall = posicaoB;
            bolas[playerB].GetComponent<bola>().GoOutBall = nomeColliderB;
            bolas[playerB].GetComponent<bola>().qtdjogada = 0;
            return;
        }


        if (tipoAtualizacao == 2)
        {
            bolas[playerA].GetComponent<bola>().statusOutBall = statusA;
        }
    }

    [PunRPC]
    public void atualizarPontoGeral(int time, int ponto)
    {
        // Sets the received team total and shows it on side A for team 0 and side B for any other
        // valid team. An index outside pontuacaoTime is ignored.
        if (!indiceValido(pontuacaoTime, time))
        {
            return;
        }
        pontuacaoTime[time] = ponto;
        if (time == 0)
        {
            pontosA_Mesh.text = pontuacaoTime[time].ToString();
        }
        else
        {
            pontosB_Mesh.text = pontuacaoTime[time].ToString();
        }

        print("========>RPC-atualizarPontoGeral" + "     " + "time:" + time + " " + "ponto:" + ponto);
    }

    [PunRPC]
    public void atualizarPontoIndividual(int player, int ponto)
    {
        // Buffered RPC that sets a ball's points, updates its score panel cell, schedules the
        // points and gate animations, checks for victory and plays the score sound. The new total
        // then picks the caption and the extra sounds: 1 to 3 announce gueto 1 to 3, and 4
        // announces the finish, which also makes verificacaoTerminoJogada skip the ball. Totals
        // above 4 get no caption.
        if (!indiceValido(pontuacaoUsuario, player))
        {
            return;
        }
        pontuacaoUsuario[player] = ponto;
        painelPontuacao.GetComponent<Painel>().Score[player].text = pontuacaoUsuario[player].ToString();
        // Animation timings: the points panel at 1.5 s; on the gate sensor, Verifica_Anims at 0.1
        // s, Chama_PasGueto at 0.3 s, Normalized_Anims at 0.5 s and Fim_PasGueto at 0.6 s.
        Invoke("ChamaAnimPontos", 1.5f);
        sensoresEmCena[1].gameObject.GetComponent<SensorSaida>().chamds.Invoke("Verifica_Anims", 0.1f);
        sensoresEmCena[1].gameObject.GetComponent<SensorSaida>().chamds.Invoke("Chama_PasGueto", 0.3f);
        sensoresEmCena[1].gameObject.GetComponent<SensorSaida>().chamds.Invoke("Fim_PasGueto", 0.6f);
        sensoresEmCena[1].gameObject.GetComponent<SensorSaida>().chamds.Invoke("Normalized_Anims", 0.5f);
        // Victory is checked after the score is stored, so the check sees the new total.
        script_Detempo.verificandoCondicaoDeVitoria();
        if (!audioSourceEmCena[12].GetComponent<AudioSource>().isPlaying) {
            audioSourceEmCena[12].GetComponent<AudioSource>().Play();
        }

        #region Responsavel pelas mecagens de robozin

        if (pontuacaoUsuario[player] == 1)
        {
            if (!audioSourceEmCena[1].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[1].GetComponent<AudioSource>().Play();
            }
            // Range(0, 4) yields 0 to 3, so the extra sound plays about one time in four.
            int _numeroSorteado = UnityEngine.Random.Range(0, 4);
            if (_numeroSorteado == 1)
            {
                if (!audioSourceEmCena[29].GetComponent<AudioSource>().isPlaying)
                    audioSourceEmCena[29].GetComponent<AudioSource>().Play();
            }

            notif_Gueto.text = "PARABENS PASSOU NO GUETO 1";
            // The caption is chosen by ball index 0 to 9. Any other index keeps the previous
            // caption, which is still copied to the referee text below.
            if (player == 0)
            {
                configuretions.legenda_Animations = "ICHI BAN ICHI GATE TSUKA";
            }
            else if (player == 1)
            {
                configuretions.legenda_Animations = "NI BAN ICHI GATE TSUKA";
            }
            else if (player == 2)
            {
                configuretions.legenda_Animations = "SAN BAN ICHI GATE TSUKA";
            }
            else if (player == 3)
            {
                configuretions.legenda_Animations = "YON BAN ICHI GATE TSUKA";
            }
            else if (player == 4)
            {
                configuretions.legenda_Animations = "GO BAN ICHI GATE TSUKA";
            }
            else if (player == 5)
            {
                configuretions.legenda_Animations = "ROKU BAN ICHI GATE TSUKA";
            }
            else if (player == 6)
            {
                configuretions.legenda_Animations = "NANA BAN ICHI GATE TSUKA";
            }
            else if (player == 7)
            {
                configuretions.legenda_Animations = "HACHI BAN ICHI GATE TSUKA";
            }
            else if (player == 8)
            {
                configuretions.legenda_Animations = "KYUU BAN ICHI GATE TSUKA";
            }
            else if (player == 9)
            {
                configuretions.legenda_Animations = "JUU BAN ICHI GATE TSUKA";
            }

            configuretions.Txt_Juiz.text = configuretions.legenda_Animations;
        }
        else if (pontuacaoUsuario[player] == 2)
        {
            if (!audioSourceEmCena[15].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[15].GetComponent<AudioSource>().Play();
            }
            if (!audioSourceEmCena[2].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[2].GetComponent<AudioSource>().Play();
            }
            notif_Gueto.text = "PARABENS PASSOU NO GUETO 2";
            if (player == 0)
            {
                configuretions.legenda_Animations = "ICHI BAN NI GATE TSUKA";
            }
            else if (player == 1)
            {
                configuretions.legenda_Animations = "NI BAN NI GATE TSUKA";
            }
            else if (player == 2)
            {
                configuretions.legenda_Animations = "SAN BAN NI GATE TSUKA";
            }
            else if (player == 3)
            {
                configuretions.legenda_Animations = "YON BAN NI GATE TSUKA";
            }
            else if (player == 4)
            {
                configuretions.legenda_Animations = "GO BAN NI GATE TSUKA";
            }
            else if (player == 5)
            {
                configuretions.legenda_Animations = "ROKU BAN NI GATE TSUKA";
            }
            else if (player == 6)
            {
                configuretions.legenda_Animations = "NANA BAN NI GATE TSUKA";
            }
            else if (player == 7)
            {
                configuretions.legenda_Animations = "HACHI BAN NI GATE TSUKA";
            }
            else if (player == 8)
            {
                configuretions.legenda_Animations = "KYUU BAN NI GATE TSUKA";
            }
            else if (player == 9)
            {
                configuretions.legenda_Animations = "JUU BAN NI GATE TSUKA";
            }

            configuretions.Txt_Juiz.text = configuretions.legenda_Animations;
        }
        else if (pontuacaoUsuario[player] == 3)
        {
            if (!audioSourceEmCena[16].GetComponent<AudioSource>().isPlaying)
            {
                audioSourceEmCena[16].GetComponent<AudioSource>().Play();
            }
            if (!audioSourceEmCena[17].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[17].GetComponent<AudioSource>().Play();
            }

            if (!audioSourceEmCena[4].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[4].GetComponent<AudioSource>().Play();
            }
            notif_Gueto.text = "PARABENS PASSOU NO GUETO 3";
            if (player == 0)
            {
                configuretions.legenda_Animations = "ICHI BAN SAN GATE TSUKA";
            }
            else if (player == 1)
            {
                configuretions.legenda_Animations = "NI BAN SAN GATE TSUKA";
            }
            else if (player == 2)
            {
                configuretions.legenda_Animations = "SAN BAN SAN GATE TSUKA";
            }
            else if (player == 3)
            {
                configuretions.legenda_Animations = "YON BAN SAN GATE TSUKA";
            }
            else if (player == 4)
            {
                configuretions.legenda_Animations = "GO BAN SAN GATE TSUKA";
            }
            else if (player == 5)
            {
                configuretions.legenda_Animations = "ROKU BAN SAN GATE TSUKA";
            }
            else if (player == 6)
            {
                configuretions.legenda_Animations = "NANA BAN SAN GATE TSUKA";
            }
            else if (player == 7)
            {
                configuretions.legenda_Animations = "HACHI BAN SAN GATE TSUKA";
            }
            else if (player == 8)
            {
                configuretions.legenda_Animations = "KYUU BAN SAN GATE TSUKA";
            }
            else if (player == 9)
            {
                configuretions.legenda_Animations = "JUU BAN SAN GATE TSUKA";
            }

            configuretions.Txt_Juiz.text = configuretions.legenda_Animations;
        }
        else if (pontuacaoUsuario[player] == 4)
        {
            // Range(0, 3) yields 0 to 2, so the extra sound plays about one time in three.
            int _numeroSorteado = UnityEngine.Random.Range(0, 3);
            
            if (_numeroSorteado == 1)
            {
                if (!audioSourceEmCena[27].GetComponent<AudioSource>().isPlaying)
                    audioSourceEmCena[27].GetComponent<AudioSource>().Play();
            }
            if (!audioSourceEmCena[22].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[22].GetComponent<AudioSource>().Play();
            }

            if (!audioSourceEmCena[20].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[20].GetComponent<AudioSource>().Play();
            }

            if (!audioSourceEmCena[4].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[4].GetComponent<AudioSource>().Play();
            }
            notif_Gueto.text = "PARABENS VOCE CONCLUIU O AGARI";
            if (player == 0)
            {
                configuretions.legenda_Animations = "ICHI BAN AGARI";
            }
            else if (player == 1)
            {
                configuretions.legenda_Animations = "NI BAN AGARI";
            }
            else if (player == 2)
            {
                configuretions.legenda_Animations = "SAN BAN AGARI";
            }
            else if (player == 3)
            {
                configuretions.legenda_Animations = "YON BAN AGARI";
            }
            else if (player == 4)
            {
                configuretions.legenda_Animations = "GO BAN AGARI";
            }
            else if (player == 5)
            {
                configuretions.legenda_Animations = "ROKU BAN AGARI";
            }
            else if (player == 6)
            {
                configuretions.legenda_Animations = "NANA BAN AGARI";
            }
            else if (player == 7)
            {
                configuretions.legenda_Animations = "HACHI BAN AGARI";
            }
            else if (player == 8)
            {
                configuretions.legenda_Animations = "KYUU BAN AGARI";
            }
            else if (player == 9)
            {
                configuretions.legenda_Animations = "JUU BAN AGARI";
            }
            configuretions.Txt_Juiz.text = configuretions.legenda_Animations;
        }

        #endregion
    }

    public void pontuacaoIndividual(int index)
    {
        // Adds a point locally, then sends the resulting total to all clients as a buffered RPC.
        // atualizarPontoIndividual assigns that value, so the local increment and the RPC agree.
        // Example: 2 points become 3, and every client sets 3, including clients that join later
        // and replay the RPC.
        pontuacaoUsuario[index] += 1;
        GetComponent<PhotonView>().RPC("atualizarPontoIndividual", RpcTarget.AllBufferedViaServer, index,
            pontuacaoUsuario[index]);
    }

//============Cronometro===========
    public void CronometroDaJogada(float tempo_Segundos)
    {
       
        // Countdown run only on the master, called in each FixedUpdate with the remaining time as
        // it was before this step's decrement. Time.deltaTime read inside FixedUpdate returns the
        // fixed step, so the count follows physics time.
        tempoRestanteDaJogada = tempoRestanteDaJogada - Time.deltaTime;
        if (tempo_Segundos < 0)
        {
            tempo_Segundos = 0;
        }

        // Truncation toward zero: 7.9 s shows 07, and 0.4 s shows 00, which already counts as time
        // up below.
        int _segundos = (int)tempo_Segundos;
        string _stringSegundo = _segundos.ToString("00");

        legendaDeTempo.GetComponent<TextMeshPro>().text = _stringSegundo;

        // The entry is added, sent and then cleared. Without the Clear, the next step's Add of the
        // same key would throw on the duplicate key.
        roomHastable.Add("TempoDaJogada", _stringSegundo);
        PhotonNetwork.CurrentRoom.SetCustomProperties(roomHastable);
        roomHastable.Clear();

        // With a total of 30 s, above 12 s shows green, 7 to 12 shows yellow and below 6 shows
        // red. Exactly 6 matches no branch and keeps the previous colour.
        if (_segundos > ((tempoTotalDaJogada * 40) / 100))
        {
            legendaDeTempo.GetComponent<TextMeshPro>().color = Color.green;
        }
        else if (_segundos<((tempoTotalDaJogada * 60) / 100) && _segundos> ((tempoTotalDaJogada * 20) / 100))
        {
            legendaDeTempo.GetComponent<TextMeshPro>().color = Color.yellow;
        }
        else if (_segundos < (tempoTotalDaJogada * 20) / 100)
        {
            legendaDeTempo.GetComponent<TextMeshPro>().color = Color.red;
        }

        // The timeout shows TIME UP on the first outer sensor's OutBall and stops the speed watch.
        // It undoes a pending spacing and removes the aim objects, then zeroes the shots so that
        // verificacaoTerminoJogada passes the turn.
        if (_segundos <= 0 && !ligarPerdeuAVez)
        {
            if (!audioSourceEmCena[21].GetComponent<AudioSource>().isPlaying) 
            {
                audioSourceEmCena[21].GetComponent<AudioSource>().Play();
            }
            sensorExterno1.GetComponent<OutBall>().txt.text = "TIME UP";
            sensorExterno1.GetComponent<OutBall>().OutBal.SetBool("Evento", true);
            ligarPerdeuAVez = true;
            verificacaoAposCadaJogada = false;
            print("x0000");
            if (bolas[jogador].GetComponent<bola>().statusSpaco)
            {
                print("x1111");

                joystickFrontal.circuloMarcatorio.SetActive(false);
                // The spaced ball goes back under GoJogadores, to the local spot it held before
                // the spacing.
                bolas[jogador].GetComponent<bola>().GoSpaco.gameObject.transform.parent = GoJogadores.gameObject.transform;
                bolas[jogador].GetComponent<bola>().GoSpaco.gameObject.transform.localPosition =
                    bolas[jogador].GetComponent<bola>().posicaoAntesDoGoSpaco;
                chutouEmEspaco = false;
                bolas[jogador].GetComponent<bola>().statusSpaco = false;
                cicloSpaco = false;
            }

            print("x22222");
            // existenciaLineRenderer marks that aim objects exist. Once they are destroyed, the
            // flag is cleared together with clickEmDrag, and tipoMovimento is set to 0.
            if (existenciaLineRenderer)
            {
                if (joystickFrontal.lineRenderer != null)
                {
                    Destroy(joystickFrontal.lineRenderer.gameObject);
                }

                if (joystickFrontal.mira.gameObject != null)
                {
                    Destroy(joystickFrontal.mira.gameObject);
                }

                if (joystickFrontal.tacoIntanciado.gameObject != null)
                {
                    Destroy(joystickFrontal.tacoIntanciado.gameObject);
                }

                existenciaLineRenderer = false;

                joystickFrontal.clickEmDrag = false;
                tipoMovimento = 0;
            }
            
            ligarPerdeuAVez = true;
            bolas[jogador].GetComponent<bola>().qtdjogada = 0;
            verificacaoTerminoJogada();
        }
    }

    [PunRPC]
    public void controladorAudio(int indice)
    {
        
    }
}
