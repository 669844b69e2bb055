using UnityEngine;

public static class GameObject_Instantiate
{
    /// <summary>Instantiates the prefab under parent at the local position and scale.</summary>
    public static GameObject Instantiate(GameObject prefab, Transform parent, Vector3 position, Vector3 scale)
    {
        GameObject obj = Object.Instantiate(prefab, parent);
        obj.transform.localPosition = position;
        obj.transform.localScale = scale;
        return obj;
    }
}
