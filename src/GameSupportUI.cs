using UnityEngine;

namespace GameSupport
{
    /// <summary>The popups' shared pop-in (start, then real scale) and close (end scale) tween settings.</summary>
    public static class GameSupportUI
    {
        public static Vector3 startScale = new Vector3(1.1f, 1.1f, 1f);
        public static Vector3 realScale = Vector3.one;
        public static Vector3 endScale = Vector3.zero;
        public static float timeStart = 0.3f, timeStart2 = 0.1f, timeClose = 0.2f;
    }
}
