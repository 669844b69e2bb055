// Stand-in for Unity's Animator (mecanim) and particle renderer: state only. Triggers are recorded and
// nothing plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        /// <summary>Stand-in only: the triggers set and not yet consumed, in order.</summary>
        public List<string> Triggers = new List<string>();

        public void SetTrigger(string name)
        {
            Triggers.Add(name);
        }
    }

    public class ParticleSystemRenderer : Renderer { }
}
