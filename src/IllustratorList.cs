using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class IllustratorList
{
    static IllustratorList m_Instance = new IllustratorList();
    List<object> list = new List<object>();
    public static IllustratorList getInstance() { return m_Instance; }
    public List<object> GetIllustratorList() { return list; }
}
