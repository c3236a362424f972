using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class CostumeList
{
    public static CostumeList getInstance() { throw new System.NotImplementedException(); }
    public List<object> GetCostumeList() { throw new System.NotImplementedException(); }
}
