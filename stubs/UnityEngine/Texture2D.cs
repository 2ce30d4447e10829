// Stand-in for UnityEngine.Texture and Texture2D (plain data holders): the width, read from a loaded image.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
        }

        // A PNG's width is read from its header.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            if (data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return true;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            return true;
        }
    }
}
