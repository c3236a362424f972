// Stand-in for the UnityNativeDialog plugin's DialogManager.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
    public static DialogManager Instance { get; }
    public void SetLabel(string decide, string cancel, string close) { throw new System.NotImplementedException(); }
}
