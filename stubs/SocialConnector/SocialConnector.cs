// Stand-in for the SocialConnector and GeneralShare share plugins: what is shared is logged.
using UnityEngine;

namespace SocialConnector
{
    public class SocialConnector
    {
        /// <summary>
        /// Nothing is shown to the player here, unlike the plugin, which opens the device's share
        /// sheet.
        /// </summary>
        public static void Share(string text, string url, string textureUrl) { Debug.Log("Share: " + text + " " + url + " image " + textureUrl); }
    }
}

public class GeneralShare
{
    static GeneralShare instance;

    public GeneralShare() { }
    public static GeneralShare GetInstance() { return instance ?? (instance = new GeneralShare()); }
    public void shareText(string subject, string body) { Debug.Log("Share: " + subject + " " + body); }
    public void shareImageWithText(string subject, string body, Texture2D texture) { Debug.Log("Share: " + subject + " " + body + (texture == null ? "" : " with image")); }
}
