using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class RelicsDataReturn
{
    public RelicsDataReturn() { }
    public int[] mRelicsLevel;
    public float[] rebrithValue;
}
