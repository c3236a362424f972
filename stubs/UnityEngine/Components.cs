// Stand-in for Unity's UnityEngine components and assets the scripts use: camera, physics, textures, animation, sprites, legacy GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // An orthographic camera looking along its forward axis (+z unrotated).
    public class Camera : Behaviour
    {
        /// <summary>
        /// Any camera FindObjectOfType returns, with no tag or enabled check; Unity gives the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public float orthographicSize { get; set; } = 5f;

        float HalfWidth { get { return orthographicSize * rect.width * Screen.width / (rect.height * Screen.height); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = Transform.Turn(System.Numerics.Quaternion.Inverse(transform.rot), position - transform.position);
            return new Vector3((rect.x + rect.width * (d.x / HalfWidth + 1f) / 2f) * Screen.width,
                (rect.y + rect.height * (d.y / orthographicSize + 1f) / 2f) * Screen.height, d.z);
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            // The ray starts on the camera's own plane and pos.z is unused; Unity starts it on the
            // near clip plane.
            Vector3 d = new Vector3(((pos.x / Screen.width - rect.x) / rect.width * 2f - 1f) * HalfWidth,
                ((pos.y / Screen.height - rect.y) / rect.height * 2f - 1f) * orthographicSize, 0f);
            Ray ray = new Ray();
            ray.origin = transform.position + Transform.Turn(transform.rot, d);
            ray.direction = Transform.Turn(transform.rot, new Vector3(0f, 0f, 1f));
            return ray;
        }
    }

    // Casts against the boxes of enabled BoxColliders: a unit cube scaled by the object's scale, axis-aligned.
    public class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            foreach (GameObject go in GameObject.all)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !go.activeInHierarchy)
                    continue;
                Vector3 p = go.transform.position, s = go.transform.scale;
                float[] c = { p.x, p.y, p.z }, h = { Math.Abs(s.x) / 2f, Math.Abs(s.y) / 2f, Math.Abs(s.z) / 2f };
                float near = 0f, far = float.MaxValue;
                int axis = -1;
                for (int i = 0; i < 3; i++)
                {
                    // where the ray enters and leaves the box's slab on this axis
                    float enter = d[i] == 0f ? (Math.Abs(o[i] - c[i]) > h[i] ? float.MaxValue : float.MinValue) : (c[i] - Math.Sign(d[i]) * h[i] - o[i]) / d[i];
                    float leave = d[i] == 0f ? float.MaxValue : (c[i] + Math.Sign(d[i]) * h[i] - o[i]) / d[i];
                    if (enter > near)
                    {
                        near = enter;
                        axis = i;
                    }
                    far = Math.Min(far, leave);
                }
                if (axis < 0 || near > far || near >= nearest)
                    continue;
                nearest = near;
                float[] n = new float[3];
                n[axis] = -Math.Sign(d[axis]);
                hitInfo.point = ray.origin + ray.direction * near;
                hitInfo.normal = new Vector3(n[0], n[1], n[2]);
            }
            return nearest < float.MaxValue;
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
    }

    public class Texture : Object
    {
    }

    // A blank image: nothing is drawn in the stand-in, so the screen read is black.
    public class Texture2D : Texture
    {
        readonly int width, height;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        // As in Unity, the screen can be read only at the end of a frame (after WaitForEndOfFrame).
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            if (!EngineLoop.endOfFrame)
                Debug.Log("Error: ReadPixels was called to read pixels from system frame buffer, while not inside drawing frame.");
        }
        public void Apply() { }

        /// <summary>
        /// Always all black, whatever was read or drawn; Unity encodes the texture's pixels.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            System.IO.MemoryStream zipped = new System.IO.MemoryStream();
            using (System.IO.Compression.ZLibStream z = new System.IO.Compression.ZLibStream(zipped, System.IO.Compression.CompressionLevel.Fastest, true))
                z.Write(new byte[(width * 3 + 1) * height]);
            byte[] head = new byte[13];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(head, width);
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(4), height);
            head[8] = 8;
            head[9] = 2;
            System.IO.MemoryStream png = new System.IO.MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", head);
            Chunk(png, "IDAT", zipped.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(System.IO.MemoryStream png, string type, byte[] data)
        {
            byte[] body = new byte[data.Length + 12];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(body, data.Length);
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, body, 4);
            data.CopyTo(body, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < body.Length - 4; i++)
                for (int k = 0, b = body[i]; k < 8; k++, b >>= 1)
                    crc = (crc >> 1) ^ (0xEDB88320u & (0u - ((crc ^ (uint)b) & 1u)));
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(body.AsSpan(body.Length - 4), ~crc);
            png.Write(body);
        }
    }

    public enum WrapMode
    {
        Loop = 2,
    }

    // A clip plays for length seconds at its speed (the stand-in has no clips: length 1 unless a scene sets it).
    public class AnimationState
    {
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float length = 1f;
        internal double started;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState playing;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                // An unknown name gets a new state with default values, where Unity's indexer
                // returns null for a clip the component lacks.
                if (!states.TryGetValue(name, out state))
                    states[name] = state = new AnimationState();
                return state;
            }
        }

        public bool Play(string animation)
        {
            // Any name plays and true comes back; Unity returns false when there is no clip of
            // that name.
            playing = this[animation];
            playing.started = EngineLoop.time;
            return true;
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state == playing && (state.wrapMode == WrapMode.Loop || state.speed == 0f
                || EngineLoop.time - state.started < state.length / Math.Abs(state.speed));
        }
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
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class ParticleAnimator : Component
    {
        [SerializeField] Color[] colors = { Color.white, Color.white, Color.white, Color.white, Color.white };

        // A copy each way, as Unity gives.
        public Color[] colorAnimation
        {
            get { return (Color[])colors.Clone(); }
            set { colors = (Color[])value.Clone(); }
        }
    }

    public class GUIElement : Behaviour
    {
    }

    public class GUIText : GUIElement
    {
        public Color color { get; set; } = Color.white;
    }

    // Labels and buttons are logged when they appear; Click (stand-in only) makes the button of that
    // text return true on the next frame, as the host's click.
    public class GUILayout
    {
        static HashSet<string> shown = new HashSet<string>(), showing = new HashSet<string>();
        static HashSet<string> next = new HashSet<string>(), clicked = new HashSet<string>();

        public static void Label(string text) { Show(text); }

        public static bool Button(string text)
        {
            Show("[" + text + "]");
            return clicked.Contains(text);
        }

        /// <summary>
        /// No layout is done, so these do nothing; in Unity they lay out the controls between them
        /// in a row.
        /// </summary>
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void Click(string text) { next.Add(text); }

        static void Show(string text)
        {
            // A text is logged only on the first frame of a run of frames in which it is shown;
            // Unity's GUILayout logs nothing.
            if (showing.Add(text) && !shown.Contains(text))
                Debug.Log("GUI " + text);
        }

        internal static void NextFrame()
        {
            clicked = next;
            next = new HashSet<string>();
            shown = showing;
            showing = new HashSet<string>();
        }
    }
}
