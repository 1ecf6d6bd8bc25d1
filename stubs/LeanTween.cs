// Stand-in for the LeanTween tweening library: alpha and scale tweens that run frame by frame in
// game time, as a component on the tweened object.
using System;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { linear, easeOutElastic }

public static class LeanTween
{
  public static LTDescr alpha(RectTransform rectTransform, float to, float time)
  {
    var image = rectTransform.GetComponent<Image>();
    var from = image.alpha;
    return Tween(rectTransform.gameObject, time, t => image.alpha = from + (to - from) * t);
  }

  public static LTDescr scale(GameObject gameObject, Vector2 to, float time)
  {
    var rectTransform = gameObject.GetComponent<RectTransform>();
    var from = rectTransform.scale;
    return Tween(gameObject, time, t => rectTransform.scale = new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t));
  }

  private static LTDescr Tween(GameObject gameObject, float time, Action<float> apply)
  {
    var tween = gameObject.AddComponent<LTDescr>();
    tween.time = time;
    tween.apply = apply;
    return tween;
  }
}

public class LTDescr : MonoBehaviour
{
  public Action onComplete;
  internal Action<float> apply;
  internal float time;
  private float elapsed;
  private LeanTweenType ease;

  public LTDescr setEase(LeanTweenType type)
  {
    ease = type;
    return this;
  }

  private void Update()
  {
    elapsed += Time.deltaTime;
    var t = Math.Min(1, elapsed / time);
    apply(ease == LeanTweenType.easeOutElastic && t < 1 ? (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1) : t);
    if (t < 1) return;
    Destroy(this);
    onComplete?.Invoke();
  }
}
