using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class RelicsDataReturn
{
    public RelicsDataReturn() { }
    // The relics' levels and the rebirth ratings' bonuses (one a rating): none is got in this
    // part, so they stay 0 until their features fill them.
    public int[] mRelicsLevel = new int[(int)DataCount.DC_MaxRelicCnt];
    public float[] rebrithValue = new float[(int)DataCount.DC_MaxRebirthRating + 1];
}
