// Stand-in for the SpriteGlow package: the glow component, nothing drawn.
using UnityEngine;

namespace SpriteGlow
{
    public class SpriteGlowEffect : MonoBehaviour { }
}
