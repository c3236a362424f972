using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class ItemList
{
    public static ItemList getInstance() { throw new System.NotImplementedException(); }
    public Dictionary<object, object> GetItemDic() { throw new System.NotImplementedException(); }
}
