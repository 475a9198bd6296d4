/*
 * Stand-in for the Unity engine: Texture2D. It keeps its pixels (row by row from the bottom-left,
 * as Unity lays them out); SetPixels needs exactly width * height colours. A new texture is
 * transparent black.
 */
using System;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            if (width <= 0 || height <= 0) throw new ArgumentException("Texture2D: width and height must be positive");
            _width = width;
            _height = height;
            name = "";
            pixels = new Color[width * height];
        }

        public override int width { get { return _width; } set { throw new InvalidOperationException("Texture2D: use the constructor to size a texture"); } }
        public override int height { get { return _height; } set { throw new InvalidOperationException("Texture2D: use the constructor to size a texture"); } }

        public void SetPixels(Color[] colors)
        {
            if (colors == null) throw new ArgumentNullException(nameof(colors));
            if (colors.Length != pixels.Length)
                throw new ArgumentException("Texture2D.SetPixels: " + colors.Length + " colours for a " + _width + "x" + _height + " texture (needs " + pixels.Length + ")");
            pixels = (Color[])colors.Clone();
        }

        /// <summary>The pixel at (x, y); outside the texture the wrap mode decides.</summary>
        public Color GetPixel(int x, int y)
        {
            return pixels[Wrap(y, _height) * _width + Wrap(x, _width)];
        }

        int Wrap(int i, int size)
        {
            switch (wrapMode)
            {
                case TextureWrapMode.Clamp:
                    return i < 0 ? 0 : (i >= size ? size - 1 : i);
                case TextureWrapMode.Mirror:
                {
                    int p = ((i % (2 * size)) + 2 * size) % (2 * size);
                    return p < size ? p : 2 * size - 1 - p;
                }
                case TextureWrapMode.MirrorOnce:
                {
                    int a = i < 0 ? -i - 1 : i;
                    return a >= size ? size - 1 : a;
                }
                default:
                    return ((i % size) + size) % size;
            }
        }

        /// <summary>Nothing to upload: the pixels are already kept.</summary>
        public void Apply() { }
    }
}
