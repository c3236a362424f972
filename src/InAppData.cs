using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// What the rebirth shop's diamonds buy at a rating: more with each rating.
public class InAppData
{
    static InAppData m_Instance;
    public static InAppData GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new InAppData();
        }
        return m_Instance;
    }
    public int RebirthRatingPotionCount(int rating) { return 100 * (rating + 1); }
    public int RebirthRatingStonCount(int rating) { return 50 * (rating + 1); }
    public int RebirthRatingHStonCount(int rating) { return 5 * (rating + 1); }
}
