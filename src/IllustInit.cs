using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class IllustInit
{
    public void IllustReliceReward(long point, int illIdx) { throw new System.NotImplementedException(); }
    public void IllustCompleateRefresh() { throw new System.NotImplementedException(); }
}
