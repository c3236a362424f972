// Stand-in for Unity's UnityEngine components and assets the scripts use: camera, physics, textures, animation, sprites, legacy GUI.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main { get; }
        public Rect rect { get; set; }
        public float orthographicSize { get; set; }
        public Vector3 WorldToScreenPoint(Vector3 position) { throw new System.NotImplementedException(); }
        public Ray ScreenPointToRay(Vector3 pos) { throw new System.NotImplementedException(); }
    }

    public class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { throw new System.NotImplementedException(); }
    }

    public enum TextureFormat
    {
        RGB24,
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { throw new System.NotImplementedException(); }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { throw new System.NotImplementedException(); }
        public void Apply() { throw new System.NotImplementedException(); }
        public byte[] EncodeToPNG() { throw new System.NotImplementedException(); }
    }

    public enum WrapMode
    {
        Loop,
    }

    public class AnimationState
    {
        public float speed { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class Animation : Behaviour
    {
        public AnimationState this[string name] { get { throw new System.NotImplementedException(); } }
        public bool Play(string animation) { throw new System.NotImplementedException(); }
        public bool IsPlaying(string name) { throw new System.NotImplementedException(); }
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; }
    }

    public class BoxCollider : Collider
    {
    }

    public class ParticleAnimator : Component
    {
        public Color[] colorAnimation { get; set; }
    }

    public class GUIElement : Behaviour
    {
    }

    public class GUIText : GUIElement
    {
        public Color color { get; set; }
    }

    public class GUILayout
    {
        public static void Label(string text) { throw new System.NotImplementedException(); }
        public static bool Button(string text) { throw new System.NotImplementedException(); }
        public static void BeginHorizontal() { throw new System.NotImplementedException(); }
        public static void EndHorizontal() { throw new System.NotImplementedException(); }
    }
}
