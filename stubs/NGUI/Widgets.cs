// Stand-in for NGUI's widgets, panels and tools.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color { get; set; }
    public float alpha { get; set; }
    public int depth { get; set; }
    public int width { get; set; }
    public void MakePixelPerfect() { throw new System.NotImplementedException(); }
}

public class UILabel : UIWidget
{
    public string text { get; set; }
}

public class UISprite : UIWidget
{
    public string spriteName { get; set; }
    public UIAtlas atlas { get; set; }
}

public class UIPanel : MonoBehaviour
{
    public float alpha { get; set; }
}

public class UIProgressBar : MonoBehaviour
{
    public float value { get; set; }
}

public class UIAtlas : MonoBehaviour
{
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { throw new System.NotImplementedException(); }
}
