// Stand-in for UnityEngine.RenderSettings and QualitySettings (plain): the scene's look and the quality level, as set.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static Material skybox;
        public static Color fogColor = Color.grey;
        public static Color ambientSkyColor = Color.grey;
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }
}
