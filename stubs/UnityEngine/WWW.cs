// Stand-in for Unity's UnityEngine web requests and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) { throw new System.NotImplementedException(); }
        public Dictionary<string, string> responseHeaders { get; }
        public string error { get; }
        public bool isDone { get; }
        public string text { get; }
        public static string EscapeURL(string s) { throw new System.NotImplementedException(); }
    }

    public class WWWForm
    {
        public void AddField(string fieldName, string value) { throw new System.NotImplementedException(); }
        public byte[] data { get; }
    }

    public class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds) { throw new System.NotImplementedException(); }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; }
        public float progress { get; }
    }
}
