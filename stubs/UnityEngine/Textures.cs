// Stand-in for the Unity engine: textures, resources and WWW (a bare type). Textures keep their size and pixels;
// Resources loads blank placeholders from a folder on disk.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
    }

    public class Texture : Object
    {
        protected int lWidth;
        protected int lHeight;

        public virtual int width { get { return lWidth; } }

        public virtual int height { get { return lHeight; } }
    }

    public class Texture2D : Texture
    {
        Color[] lPixels;

        public TextureFormat format { get; private set; }

        /// <summary>
        /// The mipmap argument is ignored here, so no mip chain exists; in Unity it decides whether
        /// the texture gets one.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            lWidth = width;
            lHeight = height;
            this.format = format;
            name = "";
            lPixels = new Color[width * height];
        }

        public Color[] GetPixels() { return (Color[])lPixels.Clone(); }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != lPixels.Length)
                throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, lPixels, colors.Length);
        }

        public bool Resize(int width, int height)
        {
            lWidth = width;
            lHeight = height;
            lPixels = new Color[width * height];
            return true;
        }

        /// <summary>
        /// This stub does nothing, unlike Unity, where Apply uploads the pixels set so far to the
        /// graphics card.
        /// </summary>
        public void Apply() { }

        // A PNG of the pixels (8-bit RGBA, rows top first; pixel rows are kept bottom first, as in
        // the engine).
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            for (int y = lHeight - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < lWidth; x++)
                {
                    Color c = lPixels[y * lWidth + x];
                    raw.WriteByte(ToByte(c.r));
                    raw.WriteByte(ToByte(c.g));
                    raw.WriteByte(ToByte(c.b));
                    raw.WriteByte(ToByte(c.a));
                }
            }
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true))
                raw.WriteTo(zs);

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] ihdr = new byte[13];
            PutInt(ihdr, 0, lWidth);
            PutInt(ihdr, 4, lHeight);
            ihdr[8] = 8;
            ihdr[9] = 6;
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", z.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte ToByte(float f) { return (byte)Math.Round(Mathf.Clamp(f, 0, 1) * 255); }

        static void PutInt(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            PutInt(head, 0, data.Length);
            for (int i = 0; i < 4; i++)
                head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8; i++)
                crc = Crc(crc, head[i]);
            foreach (byte b in data)
                crc = Crc(crc, b);
            crc ^= 0xFFFFFFFF;
            byte[] tail = new byte[4];
            PutInt(tail, 0, (int)crc);
            s.Write(tail, 0, 4);
        }

        static uint Crc(uint crc, byte b)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            return crc;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        // NAME.png gives a blank Texture2D of the PNG's size, NAME.wav an AudioClip, NAME.guiskin a
        // GUISkin (the name's case is ignored, as in the engine); no such file, or one of another
        // type than asked, gives null.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Player.ResourcesPath;
            if (folder == null)
                return null;
            string dir = Path.Combine(folder, Path.GetDirectoryName(path) ?? "");
            string file = Path.GetFileName(path);
            if (!Directory.Exists(dir))
                return null;
            foreach (string f in Directory.GetFiles(dir))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(f), file, StringComparison.OrdinalIgnoreCase))
                    continue;
                Object o = null;
                string ext = Path.GetExtension(f).ToLowerInvariant();
                if (ext == ".png")
                    o = LoadPng(f);
                else if (ext == ".wav")
                    o = new AudioClip();
                else if (ext == ".guiskin")
                    o = new GUISkin();
                if (o == null || !systemTypeInstance.IsInstanceOfType(o))
                    continue;
                o.name = file;
                return o;
            }
            return null;
        }

        static Texture2D LoadPng(string file)
        {
            byte[] head = new byte[24];
            using (FileStream s = File.OpenRead(file))
                s.ReadExactly(head, 0, head.Length);
            int w = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
            int h = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
            return new Texture2D(w, h, TextureFormat.RGBA32, false);
        }

        /// <summary>
        /// This stub keeps no assets, so this does nothing; in Unity it frees the given asset from
        /// memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }

    public class WWW
    {
    }
}
