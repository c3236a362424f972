using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class SpecialAurora
{
    public static JSONArray json_special_aurora;
    public static JSONObject GetSpecialAUrora(int idx) { throw new System.NotImplementedException(); }
}
