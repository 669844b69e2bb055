// The tween runner that the DOTween, LeanTween and iTween stand-ins share: a tween waits its delay, then moves
// its value from start to end over its duration (scaled or unscaled time), then calls its completion.
// Eases are all linear. Engine.Step ticks it every frame.
using System;

namespace UnityEngine
{
    internal class TweenRun
    {
        public float duration, delay, elapsed;
        public bool unscaled, started, killed, complete;
        public int loops = 1;
        public Object target;
        public Action begin, onUpdate, onComplete;
        public Action<float> apply;

        public TweenRun Play() { Engine.tweens.Add(this); return this; }
        public void Kill(bool doComplete = false)
        {
            if (killed) return;
            killed = true;
            Engine.tweens.Remove(this);
            if (doComplete) { apply?.Invoke(1); onComplete?.Invoke(); }
        }
        internal void Tick()
        {
            if (killed) return;
            if (target is Object && !target) { Kill(); return; }
            float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; delay = 0; }
            if (!started) { started = true; begin?.Invoke(); }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            try
            {
                apply?.Invoke(t);
                onUpdate?.Invoke();
                if (t < 1) return;
                if (loops < 0 || --loops > 0) { elapsed = 0; return; }
                complete = true;
                Engine.tweens.Remove(this);
                killed = true;
                onComplete?.Invoke();
            }
            catch (Exception e) { Engine.Report(e); Kill(); }
        }
    }
}
