// Stand-in for the NGUI 2 widgets and tweens the scripts use: widgets with colour and alpha,
// labels, sprites, slider, drag object, button message and tweens on real time. Draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISlicedSprite : UIWidget
{
    public string spriteName = "";
}

public class UIFilledSprite : UIWidget { }

/// <summary>Sends each new value to functionName on its eventReceiver.</summary>
public class UISlider : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    float value;

    public float sliderValue
    {
        get { return value; }
        set
        {
            float v = System.Math.Clamp(value, 0f, 1f);
            if (v == this.value) return;
            this.value = v;
            if (eventReceiver != null) eventReceiver.SendMessage(functionName, v);
        }
    }
}

/// <summary>Moves its target by the drag times scale.</summary>
public class UIDragObject : MonoBehaviour
{
    public Transform target;
    public Vector3 scale = Vector3.one;

    internal void Drag(Vector3 delta) { target.localPosition = target.localPosition + Vector3.Scale(delta, scale); }
}

/// <summary>Sends functionName to target when its object is tapped.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick() { (target ?? gameObject).SendMessage(functionName, gameObject); }
}

/// <summary>
/// Runs from its start value to its end value over duration seconds of real time while enabled,
/// ends exactly on the end value, then disables itself and sends callWhenFinished to eventReceiver
/// (its own object when unset). A pingPong tween turns round at each end instead.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, BounceOut }
    public Method method = Method.Linear;
    public float duration = 1f;
    public float delay;
    public bool pingPong;
    public GameObject eventReceiver;
    public string callWhenFinished = string.Empty;
    float factor, direction = 1f, wait;

    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        wait = delay;
        enabled = true;
    }

    public void Reset()
    {
        factor = direction < 0 ? 1f : 0f;
        Sample(factor);
    }

    void Update()
    {
        if (wait > 0) { wait -= EngineLoop.FrameTime; return; }
        factor = duration > 0 ? factor + direction * EngineLoop.FrameTime / duration : (direction > 0 ? 1f : 0f);
        bool ended = factor >= 1f || factor <= 0f;
        factor = System.Math.Clamp(factor, 0f, 1f);
        Sample(method == Method.BounceOut ? Bounce(factor) : factor);
        if (!ended) return;
        if (pingPong) { direction = -direction; return; }
        enabled = false;
        if (!string.IsNullOrEmpty(callWhenFinished)) (eventReceiver ?? gameObject).SendMessage(callWhenFinished, this);
    }

    static float Bounce(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        if (t < 1f) { t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f; }
        return 1f;
    }

    protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float t) { transform.localPosition = from * (1 - t) + to * t; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float t) { transform.localScale = from * (1 - t) + to * t; }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float t) { transform.localRotation = Quaternion.Euler(from * (1 - t) + to * t); }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    protected override void Sample(float t) { GetComponent<UIWidget>().alpha = from * (1 - t) + to * t; }
}

public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;
    protected override void Sample(float t) { GetComponent<UIWidget>().color = Color.Lerp(from, to, t); }
}
