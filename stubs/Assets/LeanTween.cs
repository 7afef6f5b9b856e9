// Stand-in for the LeanTween asset: tweens move a value over scaled time with an ease, then call
// their completion. A runner behaviour, kept across scene loads, advances them every frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
    linear,
    easeOutQuad,
    easeOutExpo
}

public class LTDescr
{
    internal GameObject target;
    internal Func<float> read;
    internal Action<float> write;
    internal float from, to, time, delay, speed, passed;
    private bool hasFrom, started;
    private LeanTweenType ease;
    private Action onComplete;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setFrom(float value) { from = value; hasFrom = true; return this; }
    public LTDescr setSpeed(float unitsPerSecond) { speed = unitsPerSecond; return this; }
    public LTDescr setOnComplete(Action action) { onComplete = action; return this; }

    /// <summary>Advances by dt; true once finished or once the target is gone.</summary>
    internal bool Advance(float dt)
    {
        if (!target) return true;
        delay -= dt;
        if (delay > 0) return false;
        if (!started)
        {
            started = true;
            if (!hasFrom) from = read();
            if (speed > 0) time = Math.Abs(to - from) / speed;
        }
        passed += -delay;
        delay = 0;
        float t = time <= 0 ? 1 : Math.Min(1, passed / time);
        write(from + (to - from) * Ease(t));
        if (t < 1) return false;
        onComplete?.Invoke();
        return true;
    }

    private float Ease(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeOutQuad: return -t * (t - 2);
            case LeanTweenType.easeOutExpo: return t >= 1 ? 1 : 1 - MathF.Pow(2, -10 * t);
            default: return t;
        }
    }
}

public class LeanTween : MonoBehaviour
{
    private static LeanTween runner;
    private readonly List<LTDescr> tweens = new List<LTDescr>();

    /// <summary>Moves the anchored y of a UI element.</summary>
    public static LTDescr moveY(RectTransform rectTransform, float to, float time) => Add(rectTransform.gameObject,
        () => rectTransform.anchoredPosition.y, v => rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, v), to, time);

    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) => Add(gameObject,
        () => gameObject.transform.localPosition.z, v => gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, v), to, time);

    /// <summary>Fades the Graphic on that UI element.</summary>
    public static LTDescr alpha(RectTransform rectTransform, float to, float time)
    {
        Graphic graphic = rectTransform.GetComponent<Graphic>();
        return Add(rectTransform.gameObject, () => graphic.color.a, v => graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, v), to, time);
    }

    private static LTDescr Add(GameObject target, Func<float> read, Action<float> write, float to, float time)
    {
        if (!runner)
        {
            var holder = new GameObject("LeanTween");
            DontDestroyOnLoad(holder);
            runner = holder.AddComponent<LeanTween>();
        }
        var tween = new LTDescr { target = target, read = read, write = write, to = to, time = time };
        runner.tweens.Add(tween);
        return tween;
    }

    private void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (tween.Advance(Time.deltaTime)) tweens.Remove(tween);
        }
    }
}
