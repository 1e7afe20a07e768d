// The game's scenes, built in code as their scene files would hold them (Unity scenes are not
// written): the objects, components, names, tags and inspector values that the scripts look up.
// Missing art, sounds and prefabs are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Pun;
using Photon.Realtime;
using PlayFab;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds each scene's objects in code, and every scene method is registered under its name.
    /// The scripts find these objects by name, tag or list slot, so those names, tags and slots
    /// have to stay as they are made here.
    /// </summary>
    public static class Cenas
    {
        /// <summary>
        /// Registrar registers the scenes in this order. Termos and Menu each have their own
        /// builder, and the four names after them all share Game, so Game1 to Game4 get the same
        /// field. Load_Level picks one of them by name through cena_Game.
        /// </summary>
        public static readonly string[] Nomes = { "Termos", "Menu", "Game1", "Game2", "Game3", "Game4" };

        /// <summary>A new run: the engine, the stand-in servers and the build's scenes, in order.</summary>
        public static void Registrar()
        {
            Host.Reset();
            PhotonServer.Reset();
            PlayFabService.Reset();
            // Termos is registered first and Menu second. Skip(2) leaves the last four names, and
            // each of them is bound to the one Game builder.
            SceneManager.RegisterScene(Nomes[0], Termos);
            SceneManager.RegisterScene(Nomes[1], Menu);
            foreach (var nome in Nomes.Skip(2)) SceneManager.RegisterScene(nome, Game);
        }

        // ---------- helpers: what the inspector would hold ----------

        static GameObject Novo(string nome, GameObject pai = null, string tag = null, bool ativo = true)
        {
            // SetParent with worldPositionStays false keeps the new object's zero local position,
            // so the object starts at its parent's origin. Callers then set localPosition or
            // position themselves.
            var g = new GameObject(nome);
            if (pai != null) g.transform.SetParent(pai.transform, false);
            if (tag != null) g.tag = tag;
            // The active state is set last, so an object made with ativo false is already parented
            // and tagged. GameObject.Find skips inactive objects, so objects made inactive here,
            // such as PaiLegendaDeTempo, cannot be looked up by name.
            g.SetActive(ativo);
            return g;
        }

        /// <summary>
        /// This is the UI form of Novo. The object gets a RectTransform, and x and y become its
        /// anchoredPosition, so a panel such as Login at x 900 starts 900 units away from its
        /// anchor.
        /// </summary>
        static GameObject Ui(string nome, GameObject pai = null, float x = 0, float y = 0)
        {
            var g = new GameObject(nome, typeof(RectTransform));
            if (pai != null) g.transform.SetParent(pai.transform, false);
            ((RectTransform)g.transform).anchoredPosition = new Vector2(x, y);
            return g;
        }

        /// <summary>
        /// Returns the added component, not the GameObject. Callers reach the object through
        /// .gameObject, for example when they add colliders or wire children.
        /// </summary>
        static T Com<T>(string nome, GameObject pai = null, string tag = null) where T : Component =>
            Novo(nome, pai, tag).AddComponent<T>();

        /// <summary>
        /// Returns the text component of a new RectTransform child, so a caller that needs the
        /// object has to go through .gameObject.
        /// </summary>
        static TextMeshProUGUI TextoUi(string nome, GameObject pai) => Ui(nome, pai).AddComponent<TextMeshProUGUI>();

        /// <summary>A private [SerializeField], as the inspector sets it.</summary>
        static void Campo(object alvo, string nome, object valor) =>
            alvo.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(alvo, valor);

        /// <summary>
        /// Each object's name gets its index: Varios("AbaMenu", 5, canvas) makes "AbaMenu (0)" to
        /// "AbaMenu (4)". ToList makes the objects once. Without it, every enumeration would run
        /// Novo again and create new objects.
        /// </summary>
        static List<GameObject> Varios(string nome, int n, GameObject pai, bool ativo = true) =>
            Enumerable.Range(0, n).Select(i => Novo(nome + " (" + i + ")", pai, null, ativo)).ToList();

        /// <summary>
        /// Each AudioSource is on its own new child, and the list keeps the children's order:
        /// Audios("AudioChat", 2, chat) gives "AudioChat (0)" and "AudioChat (1)".
        /// </summary>
        static List<AudioSource> Audios(string nome, int n, GameObject pai) =>
            Varios(nome, n, pai).Select(g => g.AddComponent<AudioSource>()).ToList();

        /// <summary>A settings row: its toggles in one ToggleGroup.</summary>
        static List<Toggle> Toggles(GameObject pai, params string[] rotulos)
        {
            // The group object is named after the first label, so an empty rotulos throws at
            // rotulos[0]. All the toggles of one call share this ToggleGroup, so they act as one
            // choice.
            var grupo = Ui("ToggleGroup " + rotulos[0], pai).AddComponent<ToggleGroup>();
            return rotulos.Select(rotulo =>
            {
                var t = Ui("Toggle " + rotulo, grupo.gameObject).AddComponent<Toggle>();
                t.group = grupo;
                // Each toggle gets a child named "Label" that holds a legacy UI Text with its
                // label string.
                Ui("Label", t.gameObject).AddComponent<Text>().text = rotulo;
                return t;
            }).ToList();
        }

        // ---------- scene 0: terms and login ----------

        static void Termos()
        {
            // The four panels share one canvas. Only Termos sits at the origin; Login is at x 900,
            // Cadastro at -900 and Esqueceu_Senha at -1500, and Termo_de_Uso moves them from these
            // starting places.
            var canvas = Ui("Canvas");
            var termo = Com<Termo_de_Uso>("Termo_de_Uso", canvas);
            termo.termos = (RectTransform)Ui("Termos", canvas).transform;
            termo.login = (RectTransform)Ui("Login", canvas, 900).transform;
            termo.cadastro = (RectTransform)Ui("Cadastro", canvas, -900).transform;
            termo.esqueceu_Senha = (RectTransform)Ui("Esqueceu_Senha", canvas, -1500).transform;
        }

        // ---------- Menu ----------

        static void Menu()
        {
            var canvas = Ui("Canvas");
            // The "MainCamera" tag is what Camera.main looks for. The camera is a root object, not
            // a child of the canvas, and its depth is 2.
            var camera = Com<Camera>("Main_Camera", null, "MainCamera");
            camera.depth = 2;

            // The tag "PlayFabController" and the object name are the same. The two texts are
            // children of this object, and Program later reads their text after the Menu loads.
            var playFab = Com<PlayFabController>("PlayFabController", null, "PlayFabController");
            playFab.TextMoedas = TextoUi("TextMoedas", playFab.gameObject);
            playFab.TextUserName = TextoUi("TextUserName", playFab.gameObject);

            // Three scripts sit on children of the canvas and are cross-wired below. conexao holds
            // escolha, escolha holds conexao, telas holds conexao, and conexao keeps telas' object
            // in slot 16.
            var conexao = Com<script_conexaoPhoton>("script_conexaoPhoton", canvas);
            var escolha = Com<Escolha_Estadios>("Escolha_Estadios", canvas);
            var telas = Com<Passagens_Telas>("Passagens_Telas", canvas);

            // Thirty slots, GameObjecEmCena (0) to (29), are reached by index. Slots 2, 10, 11,
            // 24, 25 and 29 get text, slot 2 also gets an Animator, and slots 13, 14 and 16 are
            // renamed or replaced just below.
            conexao.GameObjecEmCena = Varios("GameObjecEmCena", 30, canvas);
            foreach (int i in new[] { 2, 10, 11, 24, 25, 29 }) conexao.GameObjecEmCena[i].AddComponent<TextMeshProUGUI>();
            conexao.GameObjecEmCena[2].AddComponent<Animator>();
            conexao.GameObjecEmCena[13].name = "Content_Salas";
            // The children are added to the object that Host.Prefab returns. That object then
            // takes slot 14, in place of the plain object Varios made there, which stays under the
            // canvas.
            var itemSala = Host.Prefab(Ui("ItemSala"));
            TextoUi("Text (TMP) (2)", itemSala);
            TextoUi("Text (TMP) (3)", itemSala);
            Ui("Button", itemSala).AddComponent<Button>();
            conexao.GameObjecEmCena[14] = itemSala;
            conexao.GameObjecEmCena[16] = telas.gameObject;
            // Slot 0 holds the room name field and slot 1 the user name field.
            conexao.InputFieldEmCena = new List<TMP_InputField> { Com<TMP_InputField>("InputNomeSala", canvas), Com<TMP_InputField>("InputNomeUsuario", canvas) };
            conexao.audioSourceEmCena = Audios("AudioUi", 1, canvas);
            var barra = Ui("BarraProgresso", canvas);
            conexao.imageProgressBar = barra.AddComponent<Image>();
            // The bar starts empty; the progress text is a child of the bar object.
            conexao.imageProgressBar.fillAmount = 0;
            conexao.textProgressBar = TextoUi("TextoProgresso", barra);
            conexao.textoInformacoesConexao = TextoUi("TextoInformacoesConexao", canvas);
            conexao.script_escolha_de_estadios = escolha;

            // Five tab objects, AbaMenu (0) to (4), are children of the canvas and are reached by
            // index.
            escolha.GameObjecEmCena = Varios("AbaMenu", 5, canvas);
            escolha.controleConexaoPhoton = conexao;
            escolha.Bot_TORNEIO = Ui("Bot_TORNEIO", canvas);
            escolha.Bot_DESAFIO = Ui("Bot_DESAFIO", canvas);
            escolha.painel_de_Torneio = Ui("Painel_de_Torneio", canvas);

            // Main_Menu sits at the origin, and each other screen starts offset from it. Buy is
            // 1200 up, Clan 1800 right, Amigos 2000 down and Configurations 1900 right.
            telas.main_Menu = (RectTransform)Ui("Main_Menu", canvas).transform;
            telas.buy = (RectTransform)Ui("Buy", canvas, 0, 1200).transform;
            telas.clan = (RectTransform)Ui("Clan", canvas, 1800).transform;
            telas.amigos = (RectTransform)Ui("Amigos", canvas, 0, -2000).transform;
            telas.configurations = (RectTransform)Ui("Configurations", canvas, 1900).transform;
            telas.Main_Camera = camera;
            telas.home = Ui("Home", canvas).AddComponent<Animator>();
            telas.conexaoPhoton = conexao;
            Ui("Objeto_Selecionado", telas.buy.gameObject);
            telas.Content_Selecao = Ui("Content_Selecao", telas.buy.gameObject, 0, 0);
            // The twelve items fill three columns and four rows, using column (n - 1) % 3 and row
            // (n - 1) / 3. Taco_5 lands at xs[1], ys[1], that is (0, 0), and Taco_12 lands at
            // (200, -500).
            float[] xs = { -200, 0, 200 }, ys = { 250, 0, -250, -500 };
            for (int n = 1; n <= 12; n++)
            {
                var item = Ui("Taco_" + n, telas.Content_Selecao, xs[(n - 1) % 3], ys[(n - 1) / 3]);
                // Campo sets the fields taco_n and taco_n_Selecionado by reflection, both from the
                // same item: the first gets its Transform, the second its GameObject. If a name is
                // not found, GetField gives null and SetValue throws.
                Campo(telas, "taco_" + n, item.transform);
                Campo(telas, "taco_" + n + "_Selecionado", item);
            }

            var estadios = Com<Suavidade_Estadios>("Estadios", canvas);
            // Four children, Estadio_1 to Estadio_4, sit under the Estadios object. The scrollbar
            // is a separate child of the canvas, handed over through scrol.
            for (int n = 1; n <= 4; n++) Ui("Estadio_" + n, estadios.gameObject);
            estadios.scrol = Ui("Scrollbar", canvas);
            estadios.scrol.AddComponent<Scrollbar>();

            Com<ParalaxPainel>("ParalaxPainel", canvas).nuvens = Ui("Nuvens", canvas).AddComponent<RawImage>();

            var load = Com<Load_Level>("Load_Level", canvas);
            // This name must match a registered scene; "Game1" is Nomes[2].
            load.cena_Game = "Game1";
            var canvasLoading = Ui("Loading_Canvas", canvas);
            // The loading canvas starts inactive, and its fill image and progress text are its
            // children, so they stay hidden with it. The three private fields are set through
            // Campo.
            canvasLoading.SetActive(false);
            Campo(load, "loading_Canvas", canvasLoading);
            Campo(load, "img_Fill", Ui("Fill", canvasLoading).AddComponent<Image>());
            Campo(load, "progress_Text", TextoUi("Progresso", canvasLoading));
        }

        // ---------- Game1 .. Game4 ----------

        /// <summary>Where a ball without points starts a turn (Gestor's start area), in GoJogadores' space.</summary>
        public static readonly Vector3 AreaInicial = new Vector3(55.47214f, 33.88605f, -50.59775f);

        /// <summary>Where the shot and lateral controls and the pause button show on the screen.</summary>
        public static readonly Vector3 TelaFrontal = new Vector3(960, 400, 0), TelaLateral = new Vector3(1200, 400, 0), TelaPausa = new Vector3(1820, 80, 0);

        /// <summary>Stands a control of the view on the ray through its screen point: at the ball's level, or at a distance.</summary>
        static void NaTela(GameObject controle, Camera camera, Vector3 ponto, float escala, float distancia = 0)
        {
            // The view stands at the origin while the scene is built, so the ray is in its space.
            var raio = camera.ScreenPointToRay(ponto);
            controle.transform.SetParent(camera.transform.parent, false);
            // With distancia 0, the length -origin.y / direction.y takes the ray to the plane y =
            // 0 of the camera's parent. A ray starting at height 0.5 and dropping 0.25 per unit
            // reaches that plane after 2 units. A positive distancia sets the length directly.
            controle.transform.localPosition = raio.origin + raio.direction * (distancia > 0 ? distancia : -raio.origin.y / raio.direction.y);
            // The y scale is fixed at 0.05, so each control is flat; escala sets only x and z.
            controle.transform.localScale = new Vector3(escala, 0.05f, escala);
        }

        /// <summary>
        /// One builder serves all four game scenes. Some list slots are filled and then replaced
        /// further down (gameObjectEmCena[0] and [1], menuJogo slot 5), so the later line is the
        /// one that counts.
        /// </summary>
        static void Game()
        {
            // The field: GoJogadores' space puts the start area at world (10.985, 0.2, -16.2), 1 unit a metre.
            var jogadores = Novo("GoJogadores");
            // The position is the world start point minus AreaInicial, so a child at local
            // AreaInicial lands at (10.985, 0.2, -16.2). The balls use AreaInicial's y of 33.88605
            // and therefore sit at world y 0.2.
            jogadores.transform.position = new Vector3(10.985f, 0.2f, -16.2f) - AreaInicial;

            // The match-wide scripts and a single PhotonView all sit on PosicionaCamera. Gestor
            // and the direction signs start disabled, and the cross references between the scripts
            // are all set before any frame runs.
            var gestorGo = Novo("PosicionaCamera", null, "PosicionaCamera");
            var gestor = gestorGo.AddComponent<Gestor>();
            gestor.enabled = false;
            var multiplayer = gestorGo.AddComponent<script_gestorDoMultiplayer>();
            gestorGo.AddComponent<script_tempo>();
            var direcao = gestorGo.AddComponent<script_sinalizacaoDirecaoGueto>();
            direcao.enabled = false;
            gestorGo.AddComponent<script_movimentoGiroCampo>().gestor = gestor;
            gestorGo.AddComponent<PhotonView>();
            direcao.gestor = gestor;
            multiplayer.gestor = gestor;
            gestor.gestorDoMultiplayer = multiplayer;

            // The camera is a child of PosicionaCamera, 0.5 above and 1.5 behind its origin,
            // pitched 18.4 degrees down. NaTela casts its rays from this camera, so changing its
            // pose moves the controls.
            var camera = Com<Camera>("Main Camera", gestorGo, "MainCamera");
            camera.transform.localPosition = new Vector3(0, 0.5f, -1.5f);
            camera.transform.localRotation = Quaternion.Euler(18.4f, 0, 0);
            gestor.posicionaCamera = gestorGo;
            gestor.mainCamera = camera.gameObject;
            gestor.GoJogadores = jogadores;
            gestor.tempoTotal = 1800;
            // Index 0 is "Branca" and index 1 is "Vermelha".
            gestor.materialEmCena = new List<Material> { new Material { name = "Branca" }, new Material { name = "Vermelha" } };

            // The ten balls, even numbers red (player 1's), odd white.
            for (int i = 0; i < 10; i++)
            {
                // Ball i is named Bola (i + 1), tagged "Bola" and made a child of GoJogadores, so
                // Bola (1) has numeroJogador 0.
                var b = Novo("Bola (" + (i + 1) + ")", jogadores, "Bola");
                // The balls line up along local x from 51 to 55.5 in steps of 0.5, at local z -52.
                b.transform.localPosition = new Vector3(51 + i * 0.5f, 33.88605f, -52f);
                b.transform.localScale = Vector3.one * 0.075f;
                b.AddComponent<SphereCollider>();
                b.AddComponent<Rigidbody>();
                b.AddComponent<TrailRenderer>();
                var bola = b.AddComponent<bola>();
                bola.numeroJogador = i;
                bola.corTime = i % 2 == 0 ? bola.corDoTime.vermelha : bola.corDoTime.branca;
                bola.GoSpaco = jogadores;
                // The value rises by 0.15 per ball, from 50 for ball 0 to 51.35 for ball 9.
                bola.reposicionamentoBola = 50 + 0.15f * i;
                // bolas and pontuacaoUsuario grow together, so pontuacaoUsuario[i] belongs to
                // bolas[i]. pontuacaoTime gets two entries after the loop.
                gestor.bolas.Add(b);
                gestor.pontuacaoUsuario.Add(0);
            }
            gestor.pontuacaoTime.AddRange(new[] { 0, 0 });

            // The mark and text children are added to the object that Host.Prefab returns, which
            // then takes slot 0 of gameObjectEmCena.
            var legenda = Host.Prefab(Novo("LegendaPlayer"));
            Com<MeshRenderer>("Marcacao-da-Bola", legenda);
            Com<TextMeshPro>("Text (TMP)", legenda);
            // There are eleven slots. Slot 1 is later replaced by AreaInternaCampo, slot 2 becomes
            // Rastro with particles, slot 3 becomes CameraChute and slot 7 becomes
            // PainelMultiplayer. Slots 3 and 4 start inactive.
            gestor.gameObjectEmCena = Varios("GameObjectEmCena", 11, null);
            gestor.gameObjectEmCena[0] = legenda;
            gestor.gameObjectEmCena[2].name = "Rastro";
            gestor.gameObjectEmCena[2].AddComponent<ParticleSystem>();
            var cameraChute = gestor.gameObjectEmCena[3];
            cameraChute.name = "CameraChute";
            cameraChute.AddComponent<Camera>();
            cameraChute.AddComponent<script_movimentacaoCamera>().gestor = gestor;
            cameraChute.SetActive(false);
            gestor.gameObjectEmCena[4].SetActive(false);
            var painelVez = gestor.gameObjectEmCena[7];
            painelVez.name = "PainelMultiplayer";
            gestor.animator_PainelMultiplayer = painelVez.AddComponent<Animator>();
            var painelMultiplayer = painelVez.AddComponent<script_PainelMultiplayer>();
            // Six items are made; only items 0 and 1 get text. The same panel script is then
            // handed to the multiplayer manager.
            painelMultiplayer.gameObjectEmCena = Varios("PainelMultiplayerItem", 6, painelVez);
            painelMultiplayer.gameObjectEmCena[0].AddComponent<TextMeshProUGUI>();
            painelMultiplayer.gameObjectEmCena[1].AddComponent<TextMeshProUGUI>();
            multiplayer.panielMultiplayer = painelMultiplayer;

            // Thirty audio sources sit under one parent named "Audios" and are reached by index.
            gestor.audioSourceEmCena = Audios("AudioSource", 30, Novo("Audios"));
            gestor.TempoMesh = Com<TextMeshPro>("TempoMesh");
            gestor.pontosA_Mesh = Com<TextMeshPro>("PontosA");
            gestor.pontosB_Mesh = Com<TextMeshPro>("PontosB");
            gestor.notif_Gueto = Com<TextMeshPro>("NotifGueto");
            gestor.pontos = Com<Animator>("AnimPontos");
            gestor.notifica_Gueto = Com<Animator>("AnimNotificaGueto");
            gestor.textStatusBall = Com<TextMeshPro>("TextStatusBall");
            gestor.textStatusSpaco = Com<TextMeshPro>("TextStatusSpaco");
            // The parent starts inactive, so legendaDeTempo stays hidden in the hierarchy, even
            // though it is active itself, until its parent is activated.
            gestor.paiDalegendaDeTempo = Novo("PaiLegendaDeTempo", null, null, false);
            gestor.legendaDeTempo = Novo("LegendaDeTempo", gestor.paiDalegendaDeTempo);
            gestor.legendaDeTempo.AddComponent<TextMeshPro>();
            gestor.CameraTrocaDeTurno = Novo("CameraTrocaDeTurno", null, null, false);
            gestor.CameraTrocaDeTurno.AddComponent<Animator>();
            gestor.cameraOutBall = Novo("CameraOutBall");
            // The out-ball view has a Camera component that starts disabled.
            gestor.cameraOutBall.AddComponent<Camera>().enabled = false;
            // Four line markers start inactive, and their animators follow them in the same order.
            // The border loop below moves marker n - 1 onto border n.
            gestor.gameObjectLinhaMarcatoriaOutBall = Varios("LinhaMarcatoriaOutBall", 4, null, false);
            gestor.animatorLinhaMarcatoriaOutBall = gestor.gameObjectLinhaMarcatoriaOutBall.Select(g => g.AddComponent<Animator>()).ToList();

            var painel = Com<Painel>("PainelPontuacao");
            // Score 1 to Score 10 are children of the panel, one for each of the ten balls.
            painel.Score = Enumerable.Range(1, 10).Select(i => Com<TextMeshPro>("Score " + i, painel.gameObject)).ToList();
            gestor.painelPontuacao = painel.gameObject;

            // The referee: walks to its place and makes the calls.
            var juiz = Novo("Juiz");
            var animJuiz = juiz.AddComponent<Animator>();
            var chamadas = juiz.AddComponent<Anim_Gestor>();
            chamadas.juiz = animJuiz;
            chamadas.Txt_Juiz = Com<TextMeshPro>("Txt_Juiz");
            gestor.configuretions = chamadas;
            var andar = juiz.AddComponent<MoverParaPosicao>();
            // The referee starts at (6, 0.2, -17) and walks to the targets in order. ultima_posi
            // is the last target, at (7, 0.2, -8).
            juiz.transform.position = new Vector3(6, 0.2f, -17);
            // Each target is the Transform of a new object, PosicaoJuiz 0 to 2, placed at its
            // point.
            andar.targets = new[] { new Vector3(6, 0.2f, -12), new Vector3(6, 0.2f, -8), new Vector3(7, 0.2f, -8) }
                .Select((p, i) => { var t = Novo("PosicaoJuiz " + i).transform; t.position = p; return t; }).ToArray();
            andar.ultima_posi = andar.targets.Last();
            andar.alvocentral = Novo("AlvoCentral");
            // The central target is at (11, 0.2, -10), the same point as the pin.
            andar.alvocentral.transform.position = new Vector3(11, 0.2f, -10);
            andar.speed = 2;

            // Three gates (entry and exit sensors) and the pin, in order along the field.
            Vector3[] guetos = { new Vector3(10.985f, 0.2f, -13), new Vector3(13, 0.2f, -10), new Vector3(9, 0.2f, -7) };
            // Gate n is placed at guetos[n - 1], so gate 1 at z -13 is the first gate the ball
            // meets after the start area at z -16.2.
            for (int n = 1; n <= 3; n++)
            {
                var gueto = Novo("Gueto" + n);
                gueto.transform.position = guetos[n - 1];
                gestor.guetosEmCena.Add(gueto);
                var entrada = Com<SensorEntrada>("SensorEntrada" + n, gueto);
                // The entry sensor sits 0.05 before the gate centre and the exit sensor 0.05 after
                // it, so a ball moving in +z crosses entrada first. saida holds its entrada.
                entrada.transform.localPosition = new Vector3(0, 0, -0.05f);
                // This private field of SensorEntrada is set through Campo to the referee's calls.
                Campo(entrada, "normalized_Anim_Juiz", chamadas);
                var saida = Com<SensorSaida>("SensorSaida" + n, gueto);
                saida.transform.localPosition = new Vector3(0, 0, 0.05f);
                saida.numeroDoGueto = n;
                saida.entrada = entrada;
                saida.gestor = gestor;
                saida.chamds = chamadas;
                saida.pt_Play = Com<ParticleSystem>("Particula", gueto);
                saida.pt_Play_Two = Com<ParticleSystem>("Particula2", gueto);
                // The entry sensor is added before the exit sensor at every gate, so
                // sensoresEmCena reads entry 1, exit 1, entry 2, exit 2, entry 3, exit 3, and all
                // six are triggers.
                foreach (var sensor in new Component[] { entrada, saida })
                {
                    var c = sensor.gameObject.AddComponent<BoxCollider>();
                    c.isTrigger = true;
                    gestor.sensoresEmCena.Add(c);
                }
            }
            // Index 1 of that order is SensorSaida1, the first gate's exit.
            gestor.sensorVerifica = gestor.sensoresEmCena[1].GetComponent<SensorSaida>();
            var pino = Novo("Pino");
            pino.transform.position = new Vector3(11, 0.2f, -10);
            pino.AddComponent<BoxCollider>();
            pino.AddComponent<PinoCentral>();
            var scriptPino = pino.AddComponent<script_pino>();
            // The pin takes number 4, after gates 1 to 3.
            scriptPino.numeroDoGueto = 4;
            scriptPino.gestor = gestor;

            // Markers over the gates and the pin, and the direction arrow toward the next gate.
            foreach (var g in gestor.guetosEmCena)
            {
                // Each gate gets a Golzinho marker tagged "golzinho". The marker's Animator joins
                // the direction list in gate order.
                var marca = Novo("Golzinho", g, "golzinho");
                marca.AddComponent<MeshRenderer>();
                marca.AddComponent<script_controleSinalizacaoGuetoEPino>();
                Com<MeshRenderer>("Numero", marca);
                direcao.animatorGolzinhosEmCena.Add(marca.AddComponent<Animator>());
            }
            var marcaPino = Com<script_controleSinalizacaoGuetoEPino>("SinalizacaoPino", pino);
            Com<MeshRenderer>("Seta", marcaPino.gameObject);
            // The list has five entries: the three gates, then the pin twice.
            direcao.marcadoresPosicoesGuetos = new List<GameObject>(gestor.guetosEmCena) { pino, pino };
            // There are nine slots. Slot 0 starts inactive, slots 2 and 5 hold text, and slots 6
            // and 7 sit at world x -1 and 1.
            direcao.gameObjectEmCena = Varios("SinalizacaoDirecao", 9, null);
            direcao.gameObjectEmCena[0].SetActive(false);
            direcao.gameObjectEmCena[2].AddComponent<TextMeshPro>();
            direcao.gameObjectEmCena[5].AddComponent<TextMeshPro>();
            direcao.gameObjectEmCena[6].transform.position = new Vector3(-1, 0, 0);
            direcao.gameObjectEmCena[7].transform.position = new Vector3(1, 0, 0);

            // The edges: out-ball sensors, with the markers that give an out ball's place back on the field.
            var marcadores = Varios("MarcadorOutBall", 4, null);
            // Each marker lies 0.5 inside its border, toward the centre (11, -10). Border 0 at z
            // -17 has its marker at z -16.5, and border 1 at x 16 has its marker at 15.5.
            marcadores[0].transform.position = new Vector3(11, 0.2f, -16.5f);
            marcadores[1].transform.position = new Vector3(15.5f, 0.2f, -10);
            marcadores[2].transform.position = new Vector3(11, 0.2f, -4.5f);
            marcadores[3].transform.position = new Vector3(6.5f, 0.2f, -10);
            var textoOut = Com<TextMeshPro>("TextoOutBall");
            var animOut = Com<Animator>("AnimOutBall");
            Vector3[] bordas = { new Vector3(11, 0.2f, -17), new Vector3(16, 0.2f, -10), new Vector3(11, 0.2f, -4), new Vector3(6, 0.2f, -10) };
            for (int n = 1; n <= 4; n++)
            {
                // Only Quad (1) is tagged "sensorExterno". All four quads share the same marker
                // list, text, animator and referee calls.
                var quad = Novo("Quad (" + n + ")", null, n == 1 ? "sensorExterno" : null);
                quad.transform.position = bordas[n - 1];
                gestor.sensoresEmCenaExternos.Add(quad.AddComponent<BoxCollider>());
                // Line marker n - 1 is moved onto the border of Quad (n).
                gestor.gameObjectLinhaMarcatoriaOutBall[n - 1].transform.position = bordas[n - 1];
                var outBall = quad.AddComponent<OutBall>();
                outBall.marcador = marcadores;
                outBall.txt = textoOut;
                outBall.OutBal = animOut;
                outBall.chamdas_Out = chamadas;
                outBall.gestor = gestor;
            }
            // sensorExterno1 is Quad (1), the border at z -17 behind the start area.
            gestor.sensorExterno1 = gestor.sensoresEmCenaExternos[0].gameObject;
            gestor.script_OutBallDoLocalOutball = gestor.sensorExterno1.GetComponent<OutBall>();

            var areaInterna = Com<script_sensorAreaInternaCampo>("AreaInternaCampo");
            areaInterna.gestor = gestor;
            areaInterna.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            // This replaces slot 1, the plain object that Varios made.
            gestor.gameObjectEmCena[1] = areaInterna.gameObject;
            Com<script_colisoresFinalAmbiente>("ColisoresFinalAmbiente").gameObject.AddComponent<BoxCollider>();

            var campo = Com<script_campo>("Campo");
            campo.gestor = gestor;
            // The field is a 12 by 16 box centred at (11, -10). It spans x 5 to 17 and z -18 to
            // -2, which takes in all four borders.
            campo.transform.position = new Vector3(11, 0.15f, -10);
            campo.transform.localScale = new Vector3(12, 0.1f, 16);
            campo.gameObject.AddComponent<BoxCollider>();

            // The controls.
            var frontal = Com<script_joystickFrontal>("JoystickFrontal", null, "frontal");
            // The BoxCollider is what lets Unity's OnMouseDown, OnMouseDrag and OnMouseUp reach
            // this script. NaTela places the control under the TelaFrontal screen point.
            frontal.gameObject.AddComponent<BoxCollider>();
            NaTela(frontal.gameObject, camera, TelaFrontal, 0.3f);
            frontal.gestor = gestor;
            // Slot 0 holds the frontal sprite and slot 1 the lateral sprite. The mira and taco
            // objects come from Host.Prefab.
            frontal.spriteRendererEmCena = new List<SpriteRenderer> { Com<SpriteRenderer>("SpriteFrontal", frontal.gameObject), Com<SpriteRenderer>("SpriteLateral", frontal.gameObject) };
            frontal.circuloMarcatorio = Novo("CirculoMarcatorio", null, null, false);
            var mira = Host.Prefab(Novo("Mira"));
            var estilo = mira.AddComponent<script_estiloLineRender>();
            estilo.lineRenderer = Com<LineRenderer>("Linha", mira);
            estilo.luz = Novo("Luz", mira);
            frontal.prefabMira = mira;
            frontal.prefabTaco = Host.Prefab(Novo("Taco"));
            var lateral = Com<script_joystickLateral>("JoystickLateral", null, "lateral");
            lateral.gameObject.AddComponent<BoxCollider>();
            NaTela(lateral.gameObject, camera, TelaLateral, 0.2f);
            lateral.gestor = gestor;
            lateral.grupoBotoes = Novo("GrupoBotoes");
            lateral.spriteRendererEmCena = new List<SpriteRenderer> { Com<SpriteRenderer>("SpriteSeta", lateral.gameObject) };
            // joystick2 holds the main camera's object, not a copy of it.
            var joystick2 = Com<script_joystick2>("Joystick2");
            joystick2.gestor = gestor;
            joystick2.cameraPrincipal = camera.gameObject;
            gestor.joystickFrontal = frontal;
            gestor.joystickLateral = lateral;

            // There are nine slots. Slots 3 and 4 hold UI text, slot 5 is PainelAviso and starts
            // inactive, slot 6 holds the TextMeshPro that Program reads as the notice, and slot 7
            // holds a sprite. spriteEmCena holds Vitoria, then ConexaoCaiu.
            multiplayer.gameObjectEmCena = Varios("GestorMultiplayerItem", 9, null);
            multiplayer.gameObjectEmCena[3].AddComponent<TextMeshProUGUI>();
            multiplayer.gameObjectEmCena[4].AddComponent<TextMeshProUGUI>();
            multiplayer.gameObjectEmCena[5].name = "PainelAviso";
            multiplayer.gameObjectEmCena[5].SetActive(false);
            multiplayer.gameObjectEmCena[6].AddComponent<TextMeshPro>();
            multiplayer.gameObjectEmCena[7].AddComponent<SpriteRenderer>();
            multiplayer.spriteEmCena = new List<Sprite> { new Sprite { name = "Vitoria" }, new Sprite { name = "ConexaoCaiu" } };

            // Chat, pause menu, settings, leaving, animation events, intro skip, screenshot, wheel sample.
            var chat = Com<script_chat>("Chat");
            // The chat has its own PhotonView. Its dropdown offers three fixed messages.
            chat.gameObject.AddComponent<PhotonView>();
            chat.dropdown = Com<TMP_Dropdown>("Dropdown", chat.gameObject);
            chat.dropdown.options = new[] { "Boa jogada!", "Sua vez!", "Obrigado!" }.Select(t => new TMP_Dropdown.OptionData(t)).ToList();
            // Slot 0 is the balloon, which starts inactive, and slot 1 is the message text.
            chat.gameObjectEmCena = new List<GameObject> { Ui("Balao", chat.gameObject) };
            chat.gameObjectEmCena[0].SetActive(false);
            chat.gameObjectEmCena.Add(TextoUi("Mensagem", chat.gameObject).gameObject);
            chat.audioSourceEmCena = Audios("AudioChat", 2, chat.gameObject);

            var pausa = Com<Provisorio>("Provisorio", null, "menuPause");
            pausa.gameObject.AddComponent<BoxCollider>();
            // A distancia of 0.3 puts the pause control 0.3 units along the ray, near the camera,
            // instead of on the field plane.
            NaTela(pausa.gameObject, camera, TelaPausa, 0.05f, 0.3f);
            // The private fields pauses and sprt_But are set through Campo.
            Campo(pausa, "pauses", pausa.gameObject.AddComponent<Animator>());
            Campo(pausa, "sprt_But", Novo("BotaoPausa"));

            var menuJogo = Com<script_menuJogo>("MenuJogo");
            // There are nine slots. Slot 5 is replaced by PosicionaCamera, and slots 6 and 8 get
            // sliders.
            menuJogo.gameObjectEmCena = Varios("MenuJogoItem", 9, menuJogo.gameObject);
            menuJogo.gameObjectEmCena[5] = gestorGo;
            menuJogo.gameObjectEmCena[6].AddComponent<Slider>();
            menuJogo.gameObjectEmCena[8].AddComponent<Slider>();
            // The three rows are separate ToggleGroups with three, two and two choices.
            menuJogo.toggleEmCena1 = Toggles(menuJogo.gameObject, "10", "20", "30");
            menuJogo.toggleEmCena2 = Toggles(menuJogo.gameObject, "invertido", "normal");
            menuJogo.toggleEmCena3 = Toggles(menuJogo.gameObject, "reto", "lateralizado");
            menuJogo.cameraHud = Com<Camera>("CameraHud");
            menuJogo.legendasistemaOperacional = TextoUi("SistemaOperacional", menuJogo.gameObject).gameObject;

            var desconectar = Com<script_desconectarPlayer>("DesconectarPlayer");
            desconectar.gestorDoMultiplayer = multiplayer;
            desconectar.audioSourceEmCena = Audios("AudioFim", 3, desconectar.gameObject);
            Com<script_animations>("Animacoes").gestor = gestor;
            // The object is found by its tag "goLegendaGeral".
            Com<Animator>("LegendaGeral", null, "goLegendaGeral");

            var skip = Com<Skip>("Skip");
            skip.gestor = gestor;
            var timeline = Novo("Timeline");
            timeline.AddComponent<PlayableDirector>();
            // The private field button gets the Timeline object, which carries the
            // PlayableDirector.
            Campo(skip, "button", timeline);

            Com<teste>("Teste");
            var roda = Com<ExampleWheelController>("Roda");
            roda.gameObject.AddComponent<Rigidbody>();
            // The wheel needs the Rigidbody added just above, and its motion vector renderer is a
            // child of the wheel.
            roda.acceleration = 1;
            roda.motionVectorRenderer = Com<MeshRenderer>("MotionVector", roda.gameObject);
        }
    }
}
