// Stand-in for the Facebook SDK.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FB
{
    public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null) { throw new System.NotImplementedException(); }
}

public class ConsoleBase : MonoBehaviour
{
    protected void Callback(FBResult result) { throw new System.NotImplementedException(); }
}

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
}

namespace Facebook
{
}

namespace Facebook.Unity
{
}
