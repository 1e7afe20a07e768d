// Stand-in for the Unity engine's modules that the scripts call: time, input as the host sets it,
// logging, preferences, device facts, the ray test, cameras and the plain component keepers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 0.02f;
        /// <summary>
        /// Fixed at 0.02 and read-only here, where Unity lets scripts set fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
    }

    public enum KeyCode
    {
        A = 97, C = 99, L = 108, P = 112, Q = 113, S = 115, T = 116, Z = 122,
        Delete = 127, Alpha1 = 49, Alpha2 = 50, Alpha5 = 53, Alpha7 = 55,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>Input as the host sets it between frames.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> seguradas = new HashSet<KeyCode>(), descidas = new HashSet<KeyCode>();
        static readonly bool[] botoes = new bool[3], botoesDescidos = new bool[3];
        static Vector3 mouseAnterior;
        static Vector2 eixos;
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        public static void PressKey(KeyCode k) { seguradas.Add(k); descidas.Add(k); }
        public static void ReleaseKey(KeyCode k) => seguradas.Remove(k);
        public static void PressMouse(int button) { botoes[button] = true; botoesDescidos[button] = true; }
        public static void ReleaseMouse(int button) => botoes[button] = false;

        internal static void Reset()
        {
            seguradas.Clear(); descidas.Clear();
            Array.Clear(botoes, 0, 3); Array.Clear(botoesDescidos, 0, 3);
            mousePosition = mouseAnterior = Vector3.zero;
            touches = new Touch[0];
        }

        internal static void ComecoDoQuadro()
        {
            // Mouse X and Mouse Y are the pointer's move since the last frame, at Unity's 0.1 per pixel.
            eixos = (mousePosition - mouseAnterior) * 0.1f;
            mouseAnterior = mousePosition;
        }

        internal static void FimDoQuadro() { descidas.Clear(); Array.Clear(botoesDescidos, 0, 3); }

        /// <summary>
        /// A name longer than one character is read by its first letter here, so "up" or "space"
        /// gives the wrong key, unlike Unity, which knows such names and throws for unknown ones.
        /// </summary>
        static KeyCode Nome(string nome) => nome.Length == 1 && char.IsDigit(nome[0])
            ? KeyCode.Alpha1 + (nome[0] - '1') : (KeyCode)char.ToLowerInvariant(nome[0]);

        public static bool GetKeyDown(KeyCode k) => descidas.Contains(k);
        public static bool GetKeyDown(string name) => descidas.Contains(Nome(name));
        public static bool GetKey(KeyCode k) => seguradas.Contains(k);
        public static bool GetMouseButton(int button) => botoes[button];
        public static bool GetMouseButtonDown(int button) => botoesDescidos[button];
        /// <summary>
        /// Only the two mouse axes are known; "Horizontal", "Vertical" and any other axis give 0
        /// here, where Unity's default axes read keys and an axis that is not set up throws.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? eixos.x : axisName == "Mouse Y" ? eixos.y : 0;
    }

    public enum LogType { Error, Log, Exception }

    public static class Debug
    {
        static void Escrever(object m, LogType t)
        {
            Console.WriteLine(m);
            Application.Relatar(m?.ToString(), t);
        }
        public static void Log(object message) => Escrever(message, LogType.Log);
        public static void LogError(object message) => Escrever(message, LogType.Error);
        public static void LogException(Exception e) => Escrever(e, LogType.Exception);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        /// <summary>
        /// The stack trace is always empty here, where Unity passes the message's stack trace.
        /// </summary>
        internal static void Relatar(string m, LogType t) => logMessageReceived?.Invoke(m, "", t);

        /// <summary>Host side: set once the game asked to quit.</summary>
        public static bool quitRequested { get; internal set; }
        /// <summary>
        /// Only the flag is set: frames keep running, unlike Unity, where Quit ends the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> valores = new Dictionary<string, object>();
        public static bool HasKey(string key) => valores.ContainsKey(key);
        public static void DeleteAll() => valores.Clear();
        public static void SetString(string key, string value) => valores[key] = value;
        public static void SetFloat(string key, float value) => valores[key] = value;
        public static string GetString(string key) => valores.TryGetValue(key, out var v) && v is string s ? s : "";
        public static float GetFloat(string key) => valores.TryGetValue(key, out var v) && v is float f ? f : 0;
    }

    public static class SystemInfo
    {
        /// <summary>The host may set it to emulate a device, such as "Android OS 13".</summary>
        public static string operatingSystem { get; set; } = Environment.OSVersion.Platform == PlatformID.Win32NT ? "Windows" : "Linux";
        public static string deviceUniqueIdentifier { get; } =
            BitConverter.ToString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "").ToLowerInvariant();
    }

    public static class ScreenCapture
    {
        /// <summary>No renderer here: the capture is a blank 1x1 image.</summary>
        public static void CaptureScreenshot(string filename) => File.WriteAllBytes(filename, Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGNgYGBgAAAABQABpfZFQAAAAABJRU5ErkJggg=="));
    }

    public static class Resources
    {
        /// <summary>No assets here: the one asset the scripts load, an animator controller, is a blank placeholder.</summary>
        public static Object Load(string path) => new RuntimeAnimatorController { name = path };
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest active, enabled collider whose box (position and scale) the ray crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float melhor = float.MaxValue;
            foreach (var c in Host.objetos.Where(g => !g.destruido && g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()))
            {
                if (!c.enabled) continue;
                Vector3 centro = c.transform.position, meia = c.transform.lossyScale * 0.5f;
                float[] origem = { ray.origin.x, ray.origin.y, ray.origin.z }, direcao = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] meio = { centro.x, centro.y, centro.z }, raio = { Math.Abs(meia.x), Math.Abs(meia.y), Math.Abs(meia.z) };
                // entrada starts at 0, so a box holding the ray's origin is hit at distance 0,
                // where Unity does not report colliders the ray starts inside; a SphereCollider is
                // also tested as its box.
                float entrada = 0, saida = float.MaxValue;
                bool cruza = true;
                for (int i = 0; i < 3 && cruza; i++)
                {
                    float o = origem[i], d = direcao[i], mn = meio[i] - raio[i], mx = meio[i] + raio[i];
                    if (Math.Abs(d) < 1e-8f) { cruza = o >= mn && o <= mx; continue; }
                    float t1 = (mn - o) / d, t2 = (mx - o) / d;
                    entrada = Math.Max(entrada, Math.Min(t1, t2));
                    saida = Math.Min(saida, Math.Max(t1, t2));
                    cruza = entrada <= saida;
                }
                if (cruza && entrada < melhor)
                {
                    melhor = entrada;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float depth;
        public float fieldOfView = 60;

        public static Camera main => Host.objetos.Where(g => !g.destruido && g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), meiaAltura = Screen.height / 2f;
            var local = new Vector3((pos.x - Screen.width / 2f) / meiaAltura * tan, (pos.y - meiaAltura) / meiaAltura * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject => collider.gameObject;
    }

    public enum ForceMode { VelocityChange }

    /// <summary>Keeps the body's state; the host moves bodies (no simulation).</summary>
    public class Rigidbody : Component
    {
        Vector3 velocidade;
        bool cinematico;
        public Vector3 angularVelocity;

        /// <summary>A kinematic body keeps no velocity, and turning one kinematic stops it.</summary>
        public Vector3 velocity
        {
            get => velocidade;
            set => velocidade = cinematico ? Vector3.zero : value;
        }

        public bool isKinematic
        {
            set { cinematico = value; if (value) velocidade = Vector3.zero; }
        }
        public float maxAngularVelocity = 7;

        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            var w = angularVelocity + transform.rotation * torque;
            angularVelocity = w.magnitude > maxAngularVelocity ? w.normalized * maxAngularVelocity : w;
        }
    }

    public class RuntimeAnimatorController : Object { }

    /// <summary>Keeps the parameters.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, int> inteiros = new Dictionary<string, int>();
        public RuntimeAnimatorController runtimeAnimatorController;

        internal override void Clonado() { bools = new Dictionary<string, bool>(bools); inteiros = new Dictionary<string, int>(inteiros); }
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetInteger(string name, int value) => inteiros[name] = value;
        public int GetInteger(string name) => inteiros.TryGetValue(name, out var v) ? v : 0;
        /// <summary>
        /// Play does nothing and changes no state here, where Unity switches the animator to the
        /// named state.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) { }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, as no clip is played, where Unity's turns false when
        /// the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public float startSpeed, startSize;
        public void Play() { }
    }

    public class Shader
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        public static int PropertyToID(string name) => ids.TryGetValue(name, out var id) ? id : ids[name] = ids.Count + 1;
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> valores = new Dictionary<int, float>();
        public void SetFloat(int nameID, float value) => valores[nameID] = value;
        public float GetFloat(int nameID) => valores.TryGetValue(nameID, out var v) ? v : 0;
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }
    public class LineRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public double time;
    }
}

namespace UnityEngine.EventSystems { internal class Namespace { } }
