// Stand-in for UnityEngine.ParticleSystemRenderer: the renderer of a particle effect (smoke),
// kept for its sorting order only; nothing is drawn.
namespace UnityEngine
{
    public class ParticleSystemRenderer : Renderer { }
}
