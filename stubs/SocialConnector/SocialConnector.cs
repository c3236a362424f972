// Stand-in for the SocialConnector and GeneralShare share plugins.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SocialConnector
{
    public class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl) { throw new System.NotImplementedException(); }
    }
}

public class GeneralShare
{
    public GeneralShare() { throw new System.NotImplementedException(); }
    public static GeneralShare GetInstance() { throw new System.NotImplementedException(); }
    public void shareText(string subject, string body) { throw new System.NotImplementedException(); }
    public void shareImageWithText(string subject, string body, Texture2D texture) { throw new System.NotImplementedException(); }
}
