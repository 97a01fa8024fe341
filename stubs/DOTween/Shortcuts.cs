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
        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.position.x, x => { var p = t.position; p.x = F(x, snapping); t.position = p; }, endValue, duration), t);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.position.y, x => { var p = t.position; p.y = F(x, snapping); t.position = p; }, endValue, duration), t);
        public static Tweener DOMoveZ(this Transform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.position.z, x => { var p = t.position; p.z = F(x, snapping); t.position = p; }, endValue, duration), t);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.localPosition, x => t.localPosition = V(x, snapping), endValue, duration), t);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.localPosition.x, x => { var p = t.localPosition; p.x = F(x, snapping); t.localPosition = p; }, endValue, duration), t);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.localPosition.y, x => { var p = t.localPosition; p.y = F(x, snapping); t.localPosition = p; }, endValue, duration), t);
        public static Tweener DOLocalMoveZ(this Transform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.localPosition.z, x => { var p = t.localPosition; p.z = F(x, snapping); t.localPosition = p; }, endValue, duration), t);
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) => T(DOTween.To(() => t.localScale, x => t.localScale = x, endValue, duration), t);
        public static Tweener DOScale(this Transform t, float endValue, float duration) => t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        public static Tweener DOScaleX(this Transform t, float endValue, float duration) => T(DOTween.To(() => t.localScale.x, x => { var s = t.localScale; s.x = x; t.localScale = s; }, endValue, duration), t);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) => T(DOTween.To(() => t.localScale.y, x => { var s = t.localScale; s.y = x; t.localScale = s; }, endValue, duration), t);
        public static Tweener DOScaleZ(this Transform t, float endValue, float duration) => T(DOTween.To(() => t.localScale.z, x => { var s = t.localScale; s.z = x; t.localScale = s; }, endValue, duration), t);
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            mode == RotateMode.Fast ? T(DOTween.To(() => t.rotation, x => t.rotation = x, endValue, duration), t)
                                    : T(DOTween.To(() => t.eulerAngles, x => t.eulerAngles = x, mode == RotateMode.FastBeyond360 ? endValue : t.eulerAngles + endValue, duration), t);
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            mode == RotateMode.Fast ? T(DOTween.To(() => t.localRotation, x => t.localRotation = x, endValue, duration), t)
                                    : T(DOTween.To(() => t.localEulerAngles, x => t.localEulerAngles = x, mode == RotateMode.FastBeyond360 ? endValue : t.localEulerAngles + endValue, duration), t);
        public static Tweener DORotateQuaternion(this Transform t, Quaternion endValue, float duration) => T(DOTween.To(() => t.rotation, x => t.rotation = x, endValue.eulerAngles, duration), t);
        public static Tweener DOLocalRotateQuaternion(this Transform t, Quaternion endValue, float duration) => T(DOTween.To(() => t.localRotation, x => t.localRotation = x, endValue.eulerAngles, duration), t);
        public static Tweener DOLookAt(this Transform t, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null) =>
            T(DOTween.To(() => t.rotation, x => t.rotation = x, Quaternion.LookRotation(towards - t.position, up ?? Vector3.up).eulerAngles, duration), t);
        public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false) => T(DOTween.Punch(() => t.localPosition, x => t.localPosition = x, punch, duration, vibrato, elasticity), t);
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) => T(DOTween.Punch(() => t.localScale, x => t.localScale = x, punch, duration, vibrato, elasticity), t);
        public static Tweener DOPunchRotation(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) => T(DOTween.Punch(() => t.localEulerAngles, x => t.localEulerAngles = x, punch, duration, vibrato, elasticity), t);
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) => T(DOTween.Shake(() => t.localPosition, x => t.localPosition = x, duration, strength, vibrato, randomness), t);
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) => T(DOTween.Punch(() => t.localPosition, x => t.localPosition = x, strength * 0.5f, duration, vibrato), t);
        public static Tweener DOShakeScale(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool fadeOut = true) => T(DOTween.Shake(() => t.localScale, x => t.localScale = x, duration, strength, vibrato, randomness), t);
        public static Tweener DOShakeRotation(this Transform t, float duration, float strength = 90, int vibrato = 10, float randomness = 90, bool fadeOut = true) => T(DOTween.Shake(() => t.localEulerAngles, x => t.localEulerAngles = x, duration, strength, vibrato, randomness), t);
        public static Sequence DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var s = DOTween.Sequence(); s.target = t;
            s.Append(t.DOMoveX(endValue.x, duration).SetEase(Ease.Linear)).Join(t.DOMoveZ(endValue.z, duration).SetEase(Ease.Linear)).Join(t.DOMoveY(endValue.y, duration).SetEase(Ease.Linear));
            return s;
        }
        public static Sequence DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var s = DOTween.Sequence(); s.target = t;
            s.Append(t.DOLocalMove(endValue, duration).SetEase(Ease.Linear));
            return s;
        }
        public static Tweener DOBlendableMoveBy(this Transform t, Vector3 byValue, float duration, bool snapping = false) => t.DOMove(t.position + byValue, duration, snapping);
        public static Tweener DOBlendableLocalMoveBy(this Transform t, Vector3 byValue, float duration, bool snapping = false) => t.DOLocalMove(t.localPosition + byValue, duration, snapping);
        public static Tweener DOBlendableScaleBy(this Transform t, Vector3 byValue, float duration) => t.DOScale(t.localScale + byValue, duration);

        // ---- RectTransform ----
        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.anchoredPosition, x => t.anchoredPosition = V2(x, snapping), endValue, duration), t);
        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.anchoredPosition.x, x => { var p = t.anchoredPosition; p.x = F(x, snapping); t.anchoredPosition = p; }, endValue, duration), t);
        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.anchoredPosition.y, x => { var p = t.anchoredPosition; p.y = F(x, snapping); t.anchoredPosition = p; }, endValue, duration), t);
        public static Tweener DOAnchorPos3D(this RectTransform t, Vector3 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.anchoredPosition3D, x => t.anchoredPosition3D = V(x, snapping), endValue, duration), t);
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.sizeDelta, x => t.sizeDelta = V2(x, snapping), endValue, duration), t);
        public static Tweener DOPivot(this RectTransform t, Vector2 endValue, float duration) => T(DOTween.To(() => t.pivot, x => t.pivot = x, endValue, duration), t);
        public static Tweener DOAnchorMax(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.anchorMax, x => t.anchorMax = x, endValue, duration), t);
        public static Tweener DOAnchorMin(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) => T(DOTween.To(() => t.anchorMin, x => t.anchorMin = x, endValue, duration), t);
        public static Tweener DOPunchAnchorPos(this RectTransform t, Vector2 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false) => T(DOTween.Punch(() => t.anchoredPosition3D, x => t.anchoredPosition3D = x, punch, duration, vibrato, elasticity), t);
        public static Tweener DOShakeAnchorPos(this RectTransform t, float duration, float strength = 100, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) => T(DOTween.Shake(() => t.anchoredPosition3D, x => t.anchoredPosition3D = x, duration, strength, vibrato, randomness), t);

        // ---- UI and renderers ----
        public static Tweener DOColor(this Graphic g, Color endValue, float duration) => T(DOTween.To(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOFade(this Graphic g, float endValue, float duration) => T(DOTween.ToAlpha(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOColor(this Image g, Color endValue, float duration) => T(DOTween.To(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOFade(this Image g, float endValue, float duration) => T(DOTween.ToAlpha(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOFillAmount(this Image g, float endValue, float duration) => T(DOTween.To(() => g.fillAmount, x => g.fillAmount = x, Mathf.Clamp01(endValue), duration), g);
        public static Tweener DOColor(this Text g, Color endValue, float duration) => T(DOTween.To(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOFade(this Text g, float endValue, float duration) => T(DOTween.ToAlpha(() => g.color, x => g.color = x, endValue, duration), g);
        /// <summary>Types the text out over the duration (rich-text tags are not split).</summary>
        public static Tweener DOText(this Text g, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null) =>
            T(DOTween.To(() => "", x => g.text = x, endValue ?? "", duration), g);
        public static Tweener DOColor(this Outline g, Color endValue, float duration) => T(DOTween.To(() => g.effectColor, x => g.effectColor = x, endValue, duration), g);
        public static Tweener DOFade(this Outline g, float endValue, float duration) => T(DOTween.ToAlpha(() => g.effectColor, x => g.effectColor = x, endValue, duration), g);
        public static Tweener DOColor(this Shadow g, Color endValue, float duration) => T(DOTween.To(() => g.effectColor, x => g.effectColor = x, endValue, duration), g);
        public static Tweener DOFade(this CanvasGroup g, float endValue, float duration) => T(DOTween.To(() => g.alpha, x => g.alpha = x, endValue, duration), g);
        public static Tweener DOValue(this Slider s, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => s.value, x => s.value = F(x, snapping), endValue, duration), s);
        public static Tweener DONormalizedPos(this ScrollRect s, Vector2 endValue, float duration, bool snapping = false) => T(DOTween.To(() => s.normalizedPosition, x => s.normalizedPosition = x, endValue, duration), s);
        public static Tweener DOVerticalNormalizedPos(this ScrollRect s, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => s.verticalNormalizedPosition, x => s.verticalNormalizedPosition = x, endValue, duration), s);
        public static Tweener DOHorizontalNormalizedPos(this ScrollRect s, float endValue, float duration, bool snapping = false) => T(DOTween.To(() => s.horizontalNormalizedPosition, x => s.horizontalNormalizedPosition = x, endValue, duration), s);
        public static Tweener DOColor(this SpriteRenderer g, Color endValue, float duration) => T(DOTween.To(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOFade(this SpriteRenderer g, float endValue, float duration) => T(DOTween.ToAlpha(() => g.color, x => g.color = x, endValue, duration), g);
        public static Tweener DOColor(this Material m, Color endValue, float duration) => T(DOTween.To(() => m.color, x => m.color = x, endValue, duration), m);
        public static Tweener DOColor(this Material m, Color endValue, string property, float duration) => T(DOTween.To(() => m.GetColor(property), x => m.SetColor(property, x), endValue, duration), m);
        public static Tweener DOFade(this Material m, float endValue, float duration) => T(DOTween.ToAlpha(() => m.color, x => m.color = x, endValue, duration), m);
        public static Tweener DOFloat(this Material m, float endValue, string property, float duration) => T(DOTween.To(() => m.GetFloat(property), x => m.SetFloat(property, x), endValue, duration), m);
        public static Tweener DOOrthoSize(this Camera c, float endValue, float duration) => T(DOTween.To(() => c.orthographicSize, x => c.orthographicSize = x, endValue, duration), c);
        public static Tweener DOFieldOfView(this Camera c, float endValue, float duration) => T(DOTween.To(() => c.fieldOfView, x => c.fieldOfView = x, endValue, duration), c);
        public static Tweener DOShakePosition(this Camera c, float duration, float strength = 3, int vibrato = 10, float randomness = 90, bool fadeOut = true) => c.transform.DOShakePosition(duration, strength, vibrato, randomness);

        // ---- control by target ----
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOKill(this Material target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOComplete(this Component target, bool withCallbacks = false) => DOTween.Complete(target, withCallbacks);
        public static int DOPause(this Component target) => DOTween.Pause(target);
        public static int DOPlay(this Component target) => DOTween.Play(target);
        public static int DORestart(this Component target, bool includeDelay = true) => DOTween.Restart(target, includeDelay);
        public static int DORewind(this Component target, bool includeDelay = true) => DOTween.Rewind(target, includeDelay);
        public static int DOTogglePause(this Component target) { int n = 0; foreach (var t in DOTween.TweensByTarget(target)) { t.TogglePause(); n++; } return n; }
    }

    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }
}
