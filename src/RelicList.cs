using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class RelicList
{
    public static RelicList getInstance() { throw new System.NotImplementedException(); }
    public List<object> GetRelicList() { throw new System.NotImplementedException(); }
}
