// Stand-in for UnityEngine.Screen: the screen's size in pixels, a landscape phone unless the host sets it.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }
}
