// Stand-in for the Facebook SDK: a feed post is logged and answered through the given callback.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FB
{
    public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
    {
        Debug.Log("FB: feed " + string.Join(" | ", toId, link, linkName, linkCaption, linkDescription, picture, mediaSource, actionName, actionLink, reference) + (properties == null ? "" : " +" + properties.Count + " properties"));
        if (callback != null) callback(new FBResult("{\"post_id\":\"" + Guid.NewGuid().ToString("N") + "\"}"));
    }
}

public class ConsoleBase : MonoBehaviour
{
    // The answer goes on to the dialog's FeedShareResult, by name as the SDK's native side sends it.
    protected void Callback(FBResult result)
    {
        Debug.Log("FB result: " + result.Text);
        EngineLoop.Send(this, "FeedShareResult", result.Text);
    }
}

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
    public FBResult(string text) { Text = text; }
    public string Text { get; private set; }
}

namespace Facebook
{
}

namespace Facebook.Unity
{
}
