using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

/// <summary>
/// The story comics: the meters that open chapters 1..6 (StoryMeterCheck[chapter - 1]) and each
/// chapter's pages as {sprite index in StoryToonMng's storyList, text index in the chapter's row of
/// the story_text table}.
/// </summary>
public class StoryToonData
{
    static StoryToonData m_Instance = null;

    public static StoryToonData GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new StoryToonData();
        }
        return m_Instance;
    }

    public int[] StoryMeterCheck = new int[] { 1, 100, 200, 400, 700, 1000 };

    int[][,] pages = new int[][,]
    {
        new int[,] { { 0, 0 }, { 1, 1 }, { 2, 2 } },
        new int[,] { { 3, 0 }, { 4, 1 } },
        new int[,] { { 5, 0 } },
        new int[,] { { 6, 0 } },
        new int[,] { { 7, 0 } },
        new int[,] { { 8, 0 } },
    };

    // A meter jumped past story meters shows the last story it passed.
    public int StoryMeterJumpCheck(int meter)
    {
        int ret = meter;
        foreach (int m in StoryMeterCheck)
        {
            if (m <= meter) { ret = m; }
        }
        return ret;
    }

    // The chapter that opens at exactly this meter, -1 when none.
    public int StoryOpenChapter(int meter)
    {
        int i = System.Array.IndexOf(StoryMeterCheck, meter);
        return i < 0 ? -1 : i + 1;
    }

    // For replay: the chapter of this meter once the player's best meter has reached it, else -1.
    public int OptionStoryOpenChapter(int meter)
    {
        return meter <= NetworkManager.Instance.mi_meter ? StoryOpenChapter(meter) : -1;
    }

    public int[] StorySpriteIdx(int chapter, int txtIdx)
    {
        if (chapter < 1 || chapter > pages.Length || txtIdx < 0 || txtIdx >= pages[chapter - 1].GetLength(0))
        {
            return null;
        }
        return new int[] { pages[chapter - 1][txtIdx, 0], pages[chapter - 1][txtIdx, 1] };
    }

    // The first story meter after this one, -1 when none.
    public int StoryNextMeter(int meter)
    {
        foreach (int m in StoryMeterCheck)
        {
            if (m > meter) { return m; }
        }
        return -1;
    }
}
