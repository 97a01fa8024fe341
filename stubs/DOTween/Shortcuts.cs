// Stand-in for DOTween's shortcut extensions (DOMove, DOScale, DOColor, DOFade, DOAnchorPos, DOKill ...): each makes a tween
// whose target is the extended object, so DOKill/DOTween.Kill(target) find it.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener T(Tweener t, object target) { t.target = target; return t; }
        static float F(float v, bool snap) => snap ? Mathf.Round(v) : v;
        static Vector3 V(Vector3 v, bool snap) => snap ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        static Vector2 V2(Vector2 v, bool snap) => snap ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v;

        // ---- Transform ----
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.position, x => t.position = V(x, snapping), endValue, duration), t);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.localPosition, x => t.localPosition = V(x, snapping), endValue, duration), t);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.localPosition.x, x => { var p = t.localPosition; p.x = F(x, snapping); t.localPosition = p; }, endValue, duration), t);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.localPosition.y, x => { var p = t.localPosition; p.y = F(x, snapping); t.localPosition = p; }, endValue, duration), t);
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) => T(DOTween.To(() => t.localScale, x => t.localScale = x, endValue, duration), t);
        public static Tweener DOScale(this Transform t, float endValue, float duration) => t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        /// <summary>
        /// WorldAxisAdd and LocalAxisAdd are both handled the same way in this stub: endValue is
        /// added to the Euler angles read when the shortcut is called, and the Euler angles are
        /// then tweened. DOTween instead rotates around world axes for WorldAxisAdd and around
        /// local axes for LocalAxisAdd.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            mode == RotateMode.Fast ? T(DOTween.To(() => t.rotation, x => t.rotation = x, endValue, duration), t)
                                    : T(DOTween.To(() => t.eulerAngles, x => t.eulerAngles = x, mode == RotateMode.FastBeyond360 ? endValue : t.eulerAngles + endValue, duration), t);
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            mode == RotateMode.Fast ? T(DOTween.To(() => t.localRotation, x => t.localRotation = x, endValue, duration), t)
                                    : T(DOTween.To(() => t.localEulerAngles, x => t.localEulerAngles = x, mode == RotateMode.FastBeyond360 ? endValue : t.localEulerAngles + endValue, duration), t);

        // ---- RectTransform ----
        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.anchoredPosition, x => t.anchoredPosition = V2(x, snapping), endValue, duration), t);
        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.anchoredPosition.x, x => { var p = t.anchoredPosition; p.x = F(x, snapping); t.anchoredPosition = p; }, endValue, duration), t);
        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.anchoredPosition.y, x => { var p = t.anchoredPosition; p.y = F(x, snapping); t.anchoredPosition = p; }, endValue, duration), t);
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.sizeDelta, x => t.sizeDelta = V2(x, snapping), endValue, duration), t);
        public static Tweener DOColor(this Image g, Color endValue, float duration) => T(DOTween.To(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOFade(this Image g, float endValue, float duration) => T(DOTween.ToAlpha(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOFillAmount(this Image g, float endValue, float duration) => T(DOTween.To(() => g.fillAmount, x => g.fillAmount = x, Mathf.Clamp01(endValue), duration), g);
        public static Tweener DOColor(this Text g, Color endValue, float duration) => T(DOTween.To(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOFade(this Text g, float endValue, float duration) => T(DOTween.ToAlpha(() => g.color, x => g.color = x, endValue, duration), g);
        /// <summary>Types the text out over the duration (rich-text tags are not split).</summary>
        public static Tweener DOText(this Text g, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null) =>
            T(DOTween.To(() => "", x => g.text = x, endValue ?? "", duration), g);
        public static Tweener DOFade(this CanvasGroup g, float endValue, float duration) => T(DOTween.To(() => g.alpha, x => g.alpha = x, endValue, duration), g);
        public static Tweener DOValue(this Slider s, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => s.value, x => s.value = F(x, snapping), endValue, duration), s);

        // ---- control by target ----
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOPause(this Component target) => DOTween.Pause(target);
    }
}
