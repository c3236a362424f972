using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class CostumeData
{
    public static object cGetHeadAb;
    public static Dictionary<int, float> choCostumeAbility;
    public static object cBuy_MkKeyValue;
    public static object temp_mValye;
    public static JSONArray JAry_Costume;
    public static JSONObject obj_trans_ability;
    public static JSONObject obj_trans_hp;
    public static JSONObject obj_trans_ori;
    public static JSONObject obj_trans_oriMeter;
    public static JSONObject obj_trans_cLvCount;
    public static JSONObject obj_cho_abilityPerc;
    public static float GetChoCostumeAbility(int idx) { throw new System.NotImplementedException(); }
}
