// Stand-in for UnityEngine.Texture and Texture2D (plain data holders): size and the image bytes loaded.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public byte[] bytes;

        public Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Remembers the bytes; a PNG's size is read from its header.
        public bool LoadImage(byte[] data)
        {
            bytes = data;
            if (data == null || data.Length == 0) return false;
            if (data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return true;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }
}
