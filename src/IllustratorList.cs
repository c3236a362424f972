using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class IllustratorList
{
    public static IllustratorList getInstance() { throw new System.NotImplementedException(); }
    public List<object> GetIllustratorList() { throw new System.NotImplementedException(); }
}
