/*
 * Holds the last rank list passed to GetRankListResult and refreshes the rank panel with it.
 */
using UnityEngine;
using Boomlagoon.JSON;

public static class RankTotalClass
{
    public static GameObject RankTop100_gObj;
    public static Rank1_Init total_rank_init;

    public static JSONArray RankList = new JSONArray();
    public static int MyRankMeter = -1;

    public static void GetRankListResult(JSONArray _arr)
    { RankList = _arr; GameManager.gm.LoadingClose(); if (RankTop100_gObj.activeSelf) { total_rank_init.DataStart(); } }
}
