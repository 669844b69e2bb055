// Stand-in for UnityEngine.Screen: the size of the screen in pixels, a phone held upright unless
// the host sets another.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }
}
