// Stand-in for Unity's Screen: the size in pixels, which the host may set (default a 16:9 phone held landscape).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }
}
