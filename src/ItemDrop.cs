using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class ItemDrop
{
    public static ItemDrop getInstance() { throw new System.NotImplementedException(); }
    public object[] ItemTypeBoss(int itemIdx) { throw new System.NotImplementedException(); }
    public int BossKillItemDropLevel(int bossKey, int itemIdx) { throw new System.NotImplementedException(); }
}
