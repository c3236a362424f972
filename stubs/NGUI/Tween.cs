// Stand-in for NGUI's tweens.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public void ResetToBeginning() { throw new System.NotImplementedException(); }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
}
