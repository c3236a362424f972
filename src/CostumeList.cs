/*
 * Holds one costume list, created with the class, and always hands out that same list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class CostumeList
{
    static CostumeList m_Instance = new CostumeList();
    List<object> list = new List<object>();
    public static CostumeList getInstance() { return m_Instance; }
    public List<object> GetCostumeList() { return list; }
}
