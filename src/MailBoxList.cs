/*
 * Holds one mail list, made with the class and shared by every caller, who fills and reads it
 * through GetMailBoxList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using ScottGarland;

public class MailBoxList
{
    static MailBoxList m_Instance = new MailBoxList();
    List<object> list = new List<object>();
    public static MailBoxList getInstance() { return m_Instance; }
    public List<object> GetMailBoxList() { return list; }
}
