using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sprites of the downloaded asset bundle, by name, for the generic upgrade tiles and decorate
/// rooms. No bundle is downloaded here (art is not shipped), so the table is empty.
/// </summary>
public static class SupportLoadBundle
{
    public static Dictionary<string, Sprite> CheckLoadAssetBundle()
    {
        return new Dictionary<string, Sprite>();
    }
}
