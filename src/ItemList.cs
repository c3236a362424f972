/*
 * Holds one item dictionary, made with the class and shared by every caller, who fills and reads
 * it through GetItemDic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class ItemList
{
    static ItemList m_Instance = new ItemList();
    Dictionary<object, object> list = new Dictionary<object, object>();
    public static ItemList getInstance() { return m_Instance; }
    public Dictionary<object, object> GetItemDic() { return list; }
}
