// Stand-in for the UniAndroidPermission plugin.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UniAndroidPermission : MonoBehaviour
{
    public static bool IsPermitted(AndroidPermission permission) { throw new System.NotImplementedException(); }
    public static void RequestPremission(AndroidPermission permission, Action onAllow = null, Action onDeny = null) { throw new System.NotImplementedException(); }
}

public enum AndroidPermission
{
    WRITE_EXTERNAL_STORAGE,
}
