using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class MailBoxList
{
    public static MailBoxList getInstance() { throw new System.NotImplementedException(); }
    public List<object> GetMailBoxList() { throw new System.NotImplementedException(); }
}
