// Stand-in for UnityEngine.U2D's SpriteAtlas: a packed set of sprites looked up by name. No art ships, so
// an atlas holds the sprites that the host puts in `sprites`.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        /// <summary>Stand-in only: the packed sprites.</summary>
        public List<Sprite> sprites = new List<Sprite>();

        /// <summary>A copy of the packed sprite of that name, named "name(Clone)" as Unity's is; null when none.</summary>
        public Sprite GetSprite(string name)
        {
            Sprite packed = sprites.Find(s => s != null && s.name == name);
            if (packed == null)
            {
                return null;
            }
            return new Sprite { name = name + "(Clone)", texture = packed.texture, rect = packed.rect };
        }
    }
}
