// Stand-in for the UI kit's TweenScale: scales its object between from and to over duration, frame by frame.
using System;
using AnimationOrTween;
using UnityEngine;

public class TweenScale : MonoBehaviour
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public float duration = 1f;

    // 0 at from, 1 at to.
    private float factor;
    private Direction direction;

    // Playing enables the tween, and it disables itself at the end.
    public void PlayForward()
    {
        direction = Direction.Forward;
        enabled = true;
    }

    public void PlayReverse()
    {
        direction = Direction.Reverse;
        enabled = true;
    }

    void Update()
    {
        factor = Math.Clamp(factor + (int)direction * Time.deltaTime / duration, 0f, 1f);
        transform.localScale = from + (to - from) * factor;
        if (factor == (direction == Direction.Forward ? 1f : 0f))
            enabled = false;
    }
}
