using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace GameSupport
{
    /// <summary>The popups' shared pop-in (start, then real scale) and close (end scale) tween settings.</summary>
    public static class GameSupportUI
    {
        public static Vector3 startScale = new Vector3(1.1f, 1.1f, 1f);
        public static Vector3 realScale = Vector3.one;
        public static Vector3 endScale = Vector3.zero;
        public static float timeStart = 0.3f, timeStart2 = 0.1f, timeClose = 0.2f;

        /// <summary>Counts the label from one number to another over the time, then calls back.</summary>
        public static void OnPlayCountEffect(int from, int to, float time, Text text, string prefix, Action onComplete = null)
        {
            int value = from;
            DOTween.To(() => value, x => { value = x; text.text = prefix + x; }, to, time).OnComplete(() =>
            {
                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }
    }
}
