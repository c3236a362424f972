// Stand-in for the community EncryptedPlayerPrefs script.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EncryptedPlayerPrefs
{
    public static string[] keys;
    public static string Md5(string strToEncrypt) { throw new System.NotImplementedException(); }
    public static string GetString(string key) { throw new System.NotImplementedException(); }
    public static void SetString(string key, string value) { throw new System.NotImplementedException(); }
    public static int GetInt(string key) { throw new System.NotImplementedException(); }
    public static void SetInt(string key, int value) { throw new System.NotImplementedException(); }
    public static void DeleteKey(string key) { throw new System.NotImplementedException(); }
}
