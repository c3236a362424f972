// Stand-in for NGUI's tweens.
using System;
using UnityEngine;

// Plays while enabled, from its start to its end over duration seconds, then disables itself.
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float factor;

    public void ResetToBeginning()
    {
        factor = 0f;
        Sample(0f);
    }

    void Update()
    {
        factor = duration > 0f ? Math.Min(1f, factor + Time.deltaTime / duration) : 1f;
        Sample(factor);
        if (factor >= 1f)
            enabled = false;
    }

    protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor) { transform.localPosition = from + (to - from) * factor; }
}
