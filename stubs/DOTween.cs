// Stand-in for DOTween: DOAnchorPos and DOScale tween over the frames with DOTween's default ease
// (OutQuad) and end exactly on the target; a "[DOTween]" object that survives scene loads runs them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal float atraso, duracao, decorrido;
        internal bool comecou;
        internal Component alvo;
        internal Func<Vector3> ler;
        internal Action<Vector3> escrever;
        internal Vector3 de, para;

        /// <summary>Advances the tween; true once it has ended.</summary>
        internal bool Avancar(float dt)
        {
            if (alvo == null) return true;
            if (atraso > 0) { atraso -= dt; return false; }
            if (!comecou) { comecou = true; de = ler(); }
            decorrido += dt;
            float t = Mathf.Clamp01(duracao <= 0 ? 1 : decorrido / duracao);
            float e = -t * (t - 2);
            escrever(t >= 1 ? para : de + (para - de) * e);
            return t >= 1;
        }
    }

    public class Tweener : Tween { }

    public class DOTweenComponent : MonoBehaviour
    {
        internal static DOTweenComponent instancia;
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update() => tweens.RemoveAll(t => t.Avancar(Time.deltaTime));

        internal static Tweener Novo(Component alvo, Func<Vector3> ler, Action<Vector3> escrever, Vector3 para, float duracao)
        {
            if (instancia == null)
            {
                var g = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(g);
                instancia = g.AddComponent<DOTweenComponent>();
            }
            var t = new Tweener { alvo = alvo, ler = ler, escrever = escrever, para = para, duracao = duracao };
            instancia.tweens.Add(t);
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored here, unlike DOTween, where true rounds every tweened
        /// value to whole numbers.
        /// </summary>
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            DOTweenComponent.Novo(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTweenComponent.Novo(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.atraso = delay;
            return t;
        }
    }
}

namespace DG.Tweening.Core.Easing { internal class Namespace { } }
