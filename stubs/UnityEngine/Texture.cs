// Stands in for UnityEngine's images: Texture, Texture2D, Sprite and ImageConversion.LoadImage. Nothing is
// drawn, so no pixels are decoded: LoadImage reads the size from a PNG or JPEG header and answers false for
// anything else, as Unity does for data that is not an image.
namespace UnityEngine
{
    public class Texture : Object
    {
        internal Texture()
        {
        }
    }

    public sealed class Texture2D : Texture
    {
        internal int m_Width;
        internal int m_Height;

        public Texture2D(int width, int height)
        {
            m_Width = width;
            m_Height = height;
        }

        public int width => m_Width;
        public int height => m_Height;
    }

    public static class ImageConversion
    {
        /// <summary>Takes the image's size from PNG or JPEG data; false (texture unchanged) otherwise.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            if (data == null || !(PngSize(data, out int w, out int h) || JpegSize(data, out w, out h)))
                return false;
            tex.m_Width = w;
            tex.m_Height = h;
            return true;
        }

        static bool PngSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (d.Length < 24)
                return false;
            for (int i = 0; i < sig.Length; i++)
                if (d[i] != sig[i])
                    return false;
            if (d[12] != 'I' || d[13] != 'H' || d[14] != 'D' || d[15] != 'R')
                return false;
            w = BigEndian(d, 16, 4);
            h = BigEndian(d, 20, 4);
            return w > 0 && h > 0;
        }

        static bool JpegSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
                return false;
            int i = 2;
            while (i + 9 < d.Length)
            {
                if (d[i] != 0xFF)
                    return false;
                byte marker = d[i + 1];
                if (marker == 0xFF)
                {
                    i++;
                    continue;
                }
                int length = BigEndian(d, i + 2, 2);
                bool startOfFrame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (startOfFrame)
                {
                    h = BigEndian(d, i + 5, 2);
                    w = BigEndian(d, i + 7, 2);
                    return w > 0 && h > 0;
                }
                i += 2 + length;
            }
            return false;
        }

        static int BigEndian(byte[] d, int at, int count)
        {
            int v = 0;
            for (int i = 0; i < count; i++)
                v = (v << 8) | d[at + i];
            return v;
        }
    }

    public sealed class Sprite : Object
    {
        internal Sprite()
        {
        }

        /// <summary>A sprite showing the given part of the texture. Nothing is drawn and nothing reads a
        /// sprite's texture, rect or pivot back, so none is kept.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }
}
