// Stand-in for the Android host (Mono.Android): Android.Graphics, with only the members the game
// calls. A renderer is not rebuilt: a Canvas records what is drawn on it, in order, for the host
// to read, and a Bitmap is the name of its resource at a size.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;

namespace Android.Graphics
{
    public class Canvas
    {
        /// <summary>
        /// One DrawBitmap (Bitmap is its name) or DrawText (Text) at x, y.
        /// </summary>
        public record Drawing (string Bitmap, string Text, float X, float Y);

        public List<Drawing> Drawn { get; } = new List<Drawing> ();

        public void DrawBitmap (Bitmap bitmap, float left, float top, Paint paint)
        {
            Drawn.Add (new Drawing (bitmap.Name, null, left, top));
        }

        public void DrawText (string text, float x, float y, Paint paint)
        {
            Drawn.Add (new Drawing (null, text, x, y));
        }
    }

    public class Bitmap
    {
        internal Bitmap (string name, int width, int height)
        {
            Name = name;
            Width = width;
            Height = height;
        }

        // the resource it was decoded from
        public string Name { get; }
        public int Width { get; }
        public int Height { get; }

        public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap (src.Name, dstWidth, dstHeight);
        }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// The drawable's PNG at the width and height in its header, or null when the app ships
        /// no such file.
        /// </summary>
        public static Bitmap DecodeResource (Resources res, int id)
        {
            var path = res.Find (id);
            if (path == null)
                return null;
            var header = new byte[24];
            using (var file = File.OpenRead (path))
                file.ReadExactly (header);
            return new Bitmap (res.Entry (id).Name, BinaryPrimitives.ReadInt32BigEndian (header.AsSpan (16)), BinaryPrimitives.ReadInt32BigEndian (header.AsSpan (20)));
        }
    }

    public class Paint
    {
        public sealed class Style
        {
            public static readonly Style FillAndStroke = new Style ();
        }

        public bool AntiAlias { get; set; }
        public Color Color { get; set; }
        public float TextSize { get; set; }
        Style style;

        public void SetStyle (Style style)
        {
            this.style = style;
        }
    }

    public struct Color
    {
        readonly int argb;

        public Color (int argb)
        {
            this.argb = argb;
        }

        public static Color AntiqueWhite {
            get { return new Color (unchecked ((int)0xFFFAEBD7)); }
        }
    }

    public class PointF
    {
        public float X { get; set; }
        public float Y { get; set; }

        public void Set (float x, float y)
        {
            X = x;
            Y = y;
        }

        public void Set (PointF p)
        {
            Set (p.X, p.Y);
        }
    }
}
