// Stand-in for the Unity engine's object model and frame loop (Object, GameObject, Component,
// Transform, MonoBehaviour, SceneManager). Unity can't be had here, so this host runs the game's
// scripts: Host.Frame() advances one frame; physics is not simulated (Host.Trigger and
// Host.Collide deliver the messages that the physics would).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destruido;
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, null) || a.destruido ? ReferenceEquals(b, null) || b.destruido : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Host.Copiar(original, parent);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copia = (T)Host.Copiar(original, null);
            var t = copia is GameObject g ? g.transform : ((Component)(Object)copia).transform;
            t.position = position;
            t.rotation = rotation;
            return copia;
        }
        public static void Destroy(Object obj) { if (!ReferenceEquals(obj, null)) Host.destruir.Add(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            var g = obj as GameObject ?? (obj as Component)?.gameObject;
            // A child object marks its root as kept here, unlike Unity, which keeps only root
            // objects and components on them and just warns for a child.
            if (g != null) g.transform.root.gameObject.preservado = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool ativo = true, preservado;
        internal readonly List<Component> componentes = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Ligar(transform);
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
            Host.objetos.Add(this);
        }

        internal GameObject(Transform t) { transform = t; Ligar(t); }

        internal void Ligar(Component c) { c.gameObject = this; componentes.Add(c); }

        public bool activeSelf => ativo;
        public bool activeInHierarchy => ativo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here: no OnEnable or OnDisable message is sent, as Unity would
        /// send to the object's behaviours.
        /// </summary>
        public void SetActive(bool value) => ativo = value;
        public bool CompareTag(string t) => tag == t;

        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            Ligar(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => componentes.Where(c => !c.destruido).OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => componentes.Where(c => !c.destruido).OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>()
        {
            var lista = new List<T>();
            if (!activeInHierarchy) return lista.ToArray();
            lista.AddRange(GetComponents<T>());
            foreach (Transform filho in transform) lista.AddRange(filho.gameObject.GetComponentsInChildren<T>());
            return lista.ToArray();
        }

        /// <summary>Calls the named method, private ones too, on every MonoBehaviour of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (destruido || !activeInHierarchy) return;
            foreach (var c in componentes.OfType<MonoBehaviour>().ToList())
            {
                var m = Host.Metodo(c.GetType(), methodName);
                // A component without the method is skipped in silence, and so is an object with
                // no receiver at all, where Unity's default option logs an error when nothing
                // receives the message.
                if (m == null) continue;
                Host.Executar(() => m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null));
            }
        }

        /// <summary>
        /// The name is matched whole, so a path with slashes finds nothing here, where Unity's Find
        /// walks such a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) =>
            Host.objetos.FirstOrDefault(g => !g.destruido && g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws for an undefined
        /// tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objetos.FirstOrDefault(g => !g.destruido && g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        internal virtual void Clonado() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: setting it sends no OnEnable or OnDisable, as Unity's property does.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator rotina;
        internal float retomar;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float segundos;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;
        internal List<(float quando, string metodo, float repetir)> chamadas = new List<(float, string, float)>();
        internal List<Coroutine> rotinas = new List<Coroutine>();

        internal override void Clonado()
        {
            iniciado = false;
            chamadas = new List<(float, string, float)>();
            rotinas = new List<Coroutine>();
        }

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => chamadas.Add((Time.time + time, methodName, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            chamadas.Add((Time.time + time, methodName, repeatRate));
        public void CancelInvoke(string methodName) => chamadas.RemoveAll(c => c.metodo == methodName);
        public bool IsInvoking(string methodName) => chamadas.Any(c => c.metodo == methodName);

        /// <summary>
        /// A name with no such method throws here, where Unity logs an error that the coroutine
        /// couldn't be started.
        /// </summary>
        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Host.Metodo(GetType(), methodName).Invoke(this, null));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The object's active state is not checked, where Unity refuses to start a coroutine
            // on an inactive object and logs an error.
            var c = new Coroutine { rotina = routine };
            rotinas.Add(c);
            Host.Avancar(this, c);
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform pai;
        internal readonly List<Transform> filhos = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => pai;
            set => SetParent(value);
        }

        public void SetParent(Transform novo, bool worldPositionStays = true)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            pai?.filhos.Remove(this);
            pai = novo;
            novo?.filhos.Add(this);
            if (worldPositionStays) { position = p; rotation = r; }
        }

        public Transform root => pai == null ? this : pai.root;
        public Vector3 lossyScale => pai == null ? localScale : Vector3.Scale(pai.lossyScale, localScale);

        public Vector3 position
        {
            get => pai == null ? localPosition : pai.rotation * Vector3.Scale(pai.lossyScale, localPosition) + pai.position;
            set
            {
                if (pai == null) { localPosition = value; return; }
                Vector3 l = Quaternion.Inverse(pai.rotation) * (value - pai.position), s = pai.lossyScale;
                localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => pai == null ? localRotation : pai.rotation * localRotation;
            set => localRotation = pai == null ? value : Quaternion.Inverse(pai.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public int childCount => filhos.Count;
        public Transform GetChild(int index) => filhos[index];
        public IEnumerator GetEnumerator() => filhos.ToList().GetEnumerator();

        public Transform Find(string n)
        {
            Transform atual = this;
            foreach (var parte in n.Split('/'))
            {
                atual = atual.filhos.FirstOrDefault(f => f.gameObject.name == parte);
                if (atual == null) return null;
            }
            return atual;
        }

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.magnitude > 1e-6f) rotation = Quaternion.LookRotation(d);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    /// <summary>Anchored at its parent's centre, so the anchored position is the local x and y.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>The example registers the build's scenes in order; loading one rebuilds it.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
        internal int cena;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<(string nome, Action construir)> cenas = new List<(string, Action)>();
        internal static Scene ativa;
        internal static int? pendente;
        internal static readonly List<AsyncOperation> carregando = new List<AsyncOperation>();

        /// <summary>Host side: adds a scene to the build, in order.</summary>
        public static void RegisterScene(string name, Action build) => cenas.Add((name, build));
        public static void ClearScenes() { cenas.Clear(); carregando.Clear(); pendente = null; }

        public static Scene GetActiveScene() => ativa;
        /// <summary>
        /// A scene name outside the build throws here, while Unity logs an error and goes on.
        /// </summary>
        static int Indice(string name) => cenas.FindIndex(c => c.nome == name) is int i && i >= 0
            ? i : throw new ArgumentException("Scene '" + name + "' is not in the build");
        public static void LoadScene(int sceneBuildIndex) => pendente = sceneBuildIndex;
        public static void LoadScene(string sceneName) => pendente = Indice(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { cena = Indice(sceneName) };
            carregando.Add(op);
            return op;
        }

        /// <summary>Destroys the loaded objects but those kept by DontDestroyOnLoad and builds the scene.</summary>
        internal static void Carregar(int indice)
        {
            foreach (var g in Host.objetos.ToList())
                if (!g.transform.root.gameObject.preservado) Host.Apagar(g);
            Host.objetos.RemoveAll(g => g.destruido);
            ativa = new Scene { name = cenas[indice].nome, buildIndex = indice };
            cenas[indice].construir();
        }
    }
}
