/*
 * Shared static storage for costume data. The fields hold whatever was last assigned, and the JSON
 * fields are null until set. GetChoCostumeAbility reads choCostumeAbility, where an ability idx
 * without an entry counts as zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class CostumeData
{
    public static object cGetHeadAb;
    public static Dictionary<int, float> choCostumeAbility = new Dictionary<int, float>();
    public static object cBuy_MkKeyValue;
    public static object temp_mValye;
    public static JSONArray JAry_Costume;
    public static JSONObject obj_trans_ability;
    public static JSONObject obj_trans_hp;
    public static JSONObject obj_trans_ori;
    public static JSONObject obj_trans_oriMeter;
    public static JSONObject obj_trans_cLvCount;
    public static JSONObject obj_cho_abilityPerc;
    // The chosen costumes' ability idx, 0 when none gives it.
    public static float GetChoCostumeAbility(int idx)
    {
        float v;
        // TryGetValue keeps a missing idx from throwing KeyNotFoundException.
        return choCostumeAbility.TryGetValue(idx, out v) ? v : 0f;
    }
}
