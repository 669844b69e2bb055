using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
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
        public static float fadeAmount = 0.8f, timeFade = 0.3f;
        /// <summary>Set while a purchase's reward effect plays.</summary>
        public static bool playingEffectIAP;

        public static void OnLoadNextScene(int scene)
        {
            SceneManager.LoadScene(scene);
        }

        /// <summary>"RRGGBB" or "RRGGBBAA" as a colour.</summary>
        public static Color HexToColor(string hex)
        {
            float a = hex.Length >= 8 ? Convert.ToInt32(hex.Substring(6, 2), 16) / 255f : 1f;
            return new Color(Convert.ToInt32(hex.Substring(0, 2), 16) / 255f, Convert.ToInt32(hex.Substring(2, 2), 16) / 255f, Convert.ToInt32(hex.Substring(4, 2), 16) / 255f, a);
        }

        public static void OnSetAlphaImage(Image image, float alpha)
        {
            Color color = image.color;
            color.a = alpha;
            image.color = color;
        }

        /// <summary>Makes a tap on the trigger run the action.</summary>
        public static void OnInitButton(EventTrigger trigger, Action action)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener(data => action());
            trigger.triggers.Add(entry);
        }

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
        /// <summary>Counts the label from one number to another, with no prefix.</summary>
        public static void OnPlayCountEffect(int from, int to, float time, Text text)
        {
            OnPlayCountEffect(from, to, time, text, string.Empty);
        }
    }
}
