using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class InAppData
{
    public static InAppData GetInstance() { throw new System.NotImplementedException(); }
    public int RebirthRatingPotionCount(int rating) { throw new System.NotImplementedException(); }
    public int RebirthRatingStonCount(int rating) { throw new System.NotImplementedException(); }
    public int RebirthRatingHStonCount(int rating) { throw new System.NotImplementedException(); }
}
