/*
 * One instance, created when the class loads, hands out its single list of objects, so every
 * caller reads and changes the same list, which starts empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class RelicList
{
    static RelicList m_Instance = new RelicList();
    List<object> list = new List<object>();
    public static RelicList getInstance() { return m_Instance; }
    public List<object> GetRelicList() { return list; }
}
