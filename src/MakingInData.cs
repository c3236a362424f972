using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class MakingInData
{
    public GameObject[] oora_OnEffect;
    public void OoraOffActive(int onNum) { throw new System.NotImplementedException(); }
    public string MakingItemDropType(int itemIdx, string type) { throw new System.NotImplementedException(); }
}
