// Stand-in for the UniAndroidPermission plugin: every permission is granted unless a test denies it.
using System;
using UnityEngine;

public class UniAndroidPermission : MonoBehaviour
{
    // Set only by tests: the user refuses every permission.
    public static bool testDenied;

    public static bool IsPermitted(AndroidPermission permission) { return !testDenied; }

    public static void RequestPremission(AndroidPermission permission, Action onAllow = null, Action onDeny = null)
    {
        Debug.Log("Permission: request " + permission + (testDenied ? " denied" : " granted"));
        Action answer = testDenied ? onDeny : onAllow;
        if (answer != null) answer();
    }
}

public enum AndroidPermission
{
    WRITE_EXTERNAL_STORAGE,
}
