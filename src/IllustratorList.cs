using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

// The illustrator records of the server's list (IllustratorListRecv), cleared on a restart.
public class IllustratorList
{
    static IllustratorList instance = new IllustratorList();
    List<object> list = new List<object>();

    public static IllustratorList getInstance() { return instance; }
    public List<object> GetIllustratorList() { return list; }
}
