using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public static class ToDayQuestClass
{
    public static JSONArray j_ToDayQuest;
    public static JSONArray json_today_quest;
    public static void DayQuestFBShareReward() { throw new System.NotImplementedException(); }
}
