// Stand-in for NGUI's widgets, panels and tools.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color { get; set; } = Color.white;

    public float alpha
    {
        get { return color.a; }
        set
        {
            Color c = color;
            c.a = value;
            color = c;
        }
    }

    public int depth { get; set; }
    public int width { get; set; } = 100;

    // No art in the stand-in (a sprite is its name), so there is no pixel size to take.
    public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
}

public class UISprite : UIWidget
{
    public string spriteName { get; set; }
    public UIAtlas atlas { get; set; }
}

public class UIPanel : MonoBehaviour
{
    public float alpha { get; set; } = 1f;
}

public class UIProgressBar : MonoBehaviour
{
    [SerializeField] float v;

    public float value { get { return v; } set { v = Math.Clamp(value, 0f, 1f); } }
}

public class UIAtlas : MonoBehaviour
{
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
            go.SetActive(state);
    }
}
