// Stand-in for the Unity engine's host part: the frame loop that runs the scripts, Instantiate's
// copy, Invoke and coroutines, and the host's stand-in for the physics engine's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<Object> destruir = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        static float tempoFisico;

        /// <summary>Forgets every object and scene: a new run of the program.</summary>
        public static void Reset()
        {
            foreach (var g in objetos.ToList()) Apagar(g);
            objetos.Clear();
            destruir.Clear();
            SceneManager.ClearScenes();
            Time.time = tempoFisico = 0;
            // Each run draws the same random numbers, so a run can be repeated.
            Random.gerador = new System.Random(0);
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Application.quitRequested = false;
        }

        /// <summary>Loads the first scene of the build, as the player starts.</summary>
        public static void Start(int scene = 0)
        {
            SceneManager.Carregar(scene);
        }

        /// <summary>Runs one frame: Start, FixedUpdate once for each physics step (Time.fixedDeltaTime) the frame
        /// completes, Update, LateUpdate, Invoke, coroutines, Destroy.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.ComecoDoQuadro();
            foreach (var op in SceneManager.carregando.ToList())
            {
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
                else if (op.allowSceneActivation)
                {
                    SceneManager.carregando.Remove(op);
                    SceneManager.pendente = op.cena;
                    op.progress = 1;
                    op.isDone = true;
                }
            }
            // Only Start and the frame's later steps are called; Awake, OnEnable, OnDisable and
            // OnDestroy never run here, unlike Unity, which sends them on creation, activation and
            // destruction.
            foreach (var m in Vivos().Where(m => !m.iniciado).ToList())
            {
                m.iniciado = true;
                Chamar(m, "Start");
            }
            for (tempoFisico += deltaTime; tempoFisico > Time.fixedDeltaTime - 1e-5f; tempoFisico -= Time.fixedDeltaTime)
                foreach (var m in Vivos().Where(m => m.iniciado).ToList())
                    if (Ativo(m)) Chamar(m, "FixedUpdate");
            foreach (var passo in new[] { "Update", "LateUpdate" })
                foreach (var m in Vivos().Where(m => m.iniciado).ToList())
                    if (Ativo(m)) Chamar(m, passo);
            foreach (var m in Todos().ToList())
            {
                var devidas = m.chamadas.Where(c => c.quando <= Time.time + 1e-4f).ToList();
                foreach (var c in devidas)
                {
                    if (m.destruido) break;
                    if (!m.chamadas.Remove(c)) continue;
                    if (c.repetir >= 0) m.chamadas.Add((c.quando + c.repetir, c.metodo, c.repetir));
                    Chamar(m, c.metodo);
                }
            }
            foreach (var m in Todos().ToList())
                foreach (var c in m.rotinas.ToList())
                {
                    if (!m.gameObject.activeInHierarchy) { m.rotinas.Remove(c); continue; }
                    if (c.retomar <= Time.time + 1e-4f) Avancar(m, c);
                }
            foreach (var o in destruir.ToList()) Apagar(o);
            destruir.Clear();
            objetos.RemoveAll(g => g.destruido);
            Input.FimDoQuadro();
            if (SceneManager.pendente is int cena)
            {
                SceneManager.pendente = null;
                SceneManager.Carregar(cena);
            }
        }

        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
        public static void Seconds(float seconds) { for (float t = 0; t < seconds - 1e-4f; t += 0.02f) Frame(); }

        /// <summary>Takes an object out of the scene, as a prefab or asset the scripts instantiate.</summary>
        public static GameObject Prefab(GameObject g)
        {
            objetos.Remove(g);
            foreach (Transform f in g.transform) Prefab(f.gameObject);
            return g;
        }

        /// <summary>The physics engine's trigger message: each side hears of the other.</summary>
        public static void Trigger(GameObject a, GameObject b)
        {
            var ca = a.GetComponent<Collider>();
            var cb = b.GetComponent<Collider>();
            // isTrigger is not checked, so any two enabled colliders get OnTriggerEnter, where
            // Unity sends trigger messages only if one of the colliders is a trigger.
            if (ca == null || cb == null || !ca.enabled || !cb.enabled) return;
            a.SendMessage("OnTriggerEnter", cb);
            b.SendMessage("OnTriggerEnter", ca);
        }

        /// <summary>The physics engine's collision message, with the contact point.</summary>
        public static void Collide(GameObject a, GameObject b, Vector3 point)
        {
            var ca = a.GetComponent<Collider>();
            var cb = b.GetComponent<Collider>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled) return;
            var contatos = new[] { new ContactPoint { point = point } };
            a.SendMessage("OnCollisionEnter", new Collision { collider = cb, contacts = contatos });
            b.SendMessage("OnCollisionEnter", new Collision { collider = ca, contacts = contatos });
        }

        static IEnumerable<MonoBehaviour> Todos() =>
            objetos.Where(g => !g.destruido).SelectMany(g => g.componentes.OfType<MonoBehaviour>()).Where(m => !m.destruido);

        static IEnumerable<MonoBehaviour> Vivos() => Todos().Where(Ativo);

        static bool Ativo(MonoBehaviour m) => !m.destruido && m.enabled && m.gameObject.activeInHierarchy && !m.gameObject.destruido;

        internal static MethodInfo Metodo(Type t, string nome)
        {
            if (metodos.TryGetValue((t, nome), out var m)) return m;
            for (var tipo = t; tipo != null && m == null; tipo = tipo.BaseType)
                m = tipo.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == nome);
            return metodos[(t, nome)] = m;
        }

        static void Chamar(MonoBehaviour m, string nome)
        {
            var metodo = Metodo(m.GetType(), nome);
            if (metodo != null && metodo.GetParameters().Length == 0) Executar(() => metodo.Invoke(m, null));
        }

        /// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
        internal static void Executar(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
        }

        internal static void Avancar(MonoBehaviour m, Coroutine c)
        {
            bool segue = false;
            Executar(() => segue = c.rotina.MoveNext());
            if (!segue) { m.rotinas.Remove(c); return; }
            // Any yielded value other than WaitForSeconds, an AsyncOperation or a nested coroutine
            // included, resumes on the next frame, whereas Unity waits for the operation or
            // coroutine to finish.
            c.retomar = c.rotina.Current is WaitForSeconds w ? Time.time + w.segundos : Time.time + 1e-3f;
        }

        internal static void Apagar(Object o)
        {
            if (o.destruido) return;
            o.destruido = true;
            if (o is GameObject g)
            {
                foreach (Transform f in g.transform) Apagar(f.gameObject);
                foreach (var c in g.componentes) c.destruido = true;
                g.transform.parent?.filhos.Remove(g.transform);
            }
            else if (o is Component c) c.gameObject.componentes.Remove(c);
        }

        /// <summary>Instantiate: copies the object with its children and components, named "(Clone)".</summary>
        internal static Object Copiar(Object original, Transform pai)
        {
            var raiz = original as GameObject ?? ((Component)original).gameObject;
            var mapa = new Dictionary<Object, Object>();
            var copia = CopiarObjeto(raiz, mapa);
            copia.name = raiz.name + "(Clone)";
            foreach (var c in mapa.Values.OfType<Component>().Where(c => !(c is Transform)).ToList())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remapear(f.GetValue(c), mapa));
            if (pai != null) copia.transform.SetParent(pai, false);
            return original is GameObject ? copia : mapa[original];
        }

        static GameObject CopiarObjeto(GameObject g, Dictionary<Object, Object> mapa)
        {
            var t = (Transform)Activator.CreateInstance(g.transform.GetType());
            t.localPosition = g.transform.localPosition;
            t.localRotation = g.transform.localRotation;
            t.localScale = g.transform.localScale;
            if (g.transform is RectTransform r) ((RectTransform)t).anchoredPosition = r.anchoredPosition;
            var novo = new GameObject(t) { name = g.name, tag = g.tag, ativo = g.ativo };
            objetos.Add(novo);
            mapa[g] = novo;
            mapa[g.transform] = t;
            foreach (var c in g.componentes.Where(c => !(c is Transform)))
            {
                // Every field is copied, private and non-serialized ones too, where Unity's
                // Instantiate copies serialized fields only and leaves the others at their initial
                // values.
                var copia = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                copia.Clonado();
                novo.Ligar(copia);
                mapa[c] = copia;
            }
            foreach (Transform f in g.transform) CopiarObjeto(f.gameObject, mapa).transform.SetParent(t, false);
            return novo;
        }

        static object Remapear(object valor, Dictionary<Object, Object> mapa)
        {
            if (valor is Object o) return mapa.TryGetValue(o, out var n) ? n : o;
            if (valor is ICloneable copiavel && !(valor is string)) return copiavel.Clone();
            if (valor is IList lista && valor.GetType().IsGenericType)
            {
                var nova = (IList)Activator.CreateInstance(valor.GetType());
                foreach (var item in lista) nova.Add(Remapear(item, mapa));
                return nova;
            }
            return valor;
        }
    }
}
