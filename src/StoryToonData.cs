using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class StoryToonData
{
    public static StoryToonData GetInstance() { throw new System.NotImplementedException(); }
    public int StoryMeterJumpCheck(int meter) { throw new System.NotImplementedException(); }
    public int StoryOpenChapter(int meter) { throw new System.NotImplementedException(); }
    public int OptionStoryOpenChapter(int meter) { throw new System.NotImplementedException(); }
    public int[] StorySpriteIdx(int chapter, int txtIdx) { throw new System.NotImplementedException(); }
    public int StoryNextMeter(int meter) { throw new System.NotImplementedException(); }
    public int[] StoryMeterCheck;
}
