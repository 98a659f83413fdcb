// Stands in for the Unity engine: materials, sprites, renderers, animator and audio. Nothing is drawn or heard;
// values are kept so the scripts and the host can read them, and played clips are recorded.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public static class Shader
    {
        static readonly Dictionary<string, int> Ids = new Dictionary<string, int>();
        internal static readonly Dictionary<int, string> Names = new Dictionary<int, string>();
        public static int PropertyToID(string name)
        {
            if (!Ids.TryGetValue(name, out int id))
            {
                Ids[name] = id = Ids.Count + 1;
                Names[id] = name;
            }
            return id;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> Floats = new Dictionary<int, float>();
        readonly Dictionary<int, Color> Colors = new Dictionary<int, Color>();

        public Material(string name) { this.name = name; }
        public Material(Material source)
        {
            name = source.name;
            Floats = new Dictionary<int, float>(source.Floats);
            Colors = new Dictionary<int, Color>(source.Colors);
        }

        public void SetFloat(int nameID, float value) { Floats[nameID] = value; }
        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public float GetFloat(int nameID) { return Floats.TryGetValue(nameID, out float v) ? v : 0f; }
        public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }
        public void SetColor(int nameID, Color value) { Colors[nameID] = value; }
        public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
        public Color GetColor(int nameID) { return Colors.TryGetValue(nameID, out Color v) ? v : new Color(0, 0, 0, 0); }
        public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
    }

    public sealed class Sprite : Object
    {
        /// <summary>In pixels from the bottom left.</summary>
        public Vector2 pivot { get; private set; }
        public Bounds bounds { get; private set; }

        /// <summary>A blank sprite of the given pixel size; size in units is pixels / pixelsPerUnit.</summary>
        public static Sprite Create(string name, float width, float height, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            // The bounds are always centred on zero whatever the pivot, while Unity shifts a
            // sprite's bounds by its pivot. Unity's Sprite.Create also takes a texture and a rect
            // rather than a name and a pixel size.
            return new Sprite { name = name, pivot = pivot, bounds = new Bounds(Vector3.zero, new Vector3(width / pixelsPerUnit, height / pixelsPerUnit, 0)) };
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [NonSerialized] bool Instanced;

        /// <summary>The first read gives this renderer its own copy of the material.</summary>
        public Material material
        {
            get
            {
                if (!Instanced && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial); Instanced = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; Instanced = true; }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class LineRenderer : Renderer
    {
        public List<Vector3> Points = new List<Vector3> { Vector3.zero, Vector3.zero };
        public int positionCount
        {
            get { return Points.Count; }
            set { while (Points.Count < value) Points.Add(Vector3.zero); if (Points.Count > value) Points.RemoveRange(value, Points.Count - value); }
        }
        public Vector3 GetPosition(int index) { return Points[index]; }
        public void SetPosition(int index, Vector3 position) { Points[index] = position; }
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>
        /// string.GetHashCode is randomized per process on .NET Core, so these ids can change
        /// between runs, unlike Unity's stable hash.
        /// </summary>
        public static int StringToHash(string name) { return name.GetHashCode(); }
        [NonSerialized] public readonly List<int> Triggers = new List<int>();
        /// <summary>
        /// Triggers are only recorded in order, and no state machine consumes them as Unity's
        /// would.
        /// </summary>
        public void SetTrigger(int id) { Triggers.Add(id); }
    }

    public sealed class AudioClip : Object
    {
        public static AudioClip Create(string name) { return new AudioClip { name = name }; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        float Volume = 1f;
        public float volume { get { return Volume; } set { Volume = Mathf.Clamp01(value); } }

        public void PlayOneShot(AudioClip clip)
        {
            // Nothing plays; the clip's name is recorded even when this source is disabled and
            // whatever its volume. Unity does not play a disabled source.
            if (clip != null) Engine.PlayedSounds.Add(clip.name);
        }
    }

    /// <summary>Writes a blank (transparent black) PNG image.</summary>
    static class Png
    {
        public static byte[] Blank(int width, int height)
        {
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
            {
                byte[] row = new byte[1 + width * 4];
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            MemoryStream file = new MemoryStream();
            file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            Put(header, 0, width); Put(header, 4, height);
            header[8] = 8; header[9] = 6;
            Chunk(file, "IHDR", header);
            Chunk(file, "IDAT", pixels.ToArray());
            Chunk(file, "IEND", new byte[0]);
            return file.ToArray();
        }

        static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            Put(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            byte[] tail = new byte[4];
            Put(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }
    }
}
