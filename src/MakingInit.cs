using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class MakingInit
{
    public void MakingListStart() { throw new System.NotImplementedException(); }
}
