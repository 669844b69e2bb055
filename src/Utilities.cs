using System.Collections.Generic;

public static class Utilities
{
    /// <summary>Reads an integer value of the dictionary; false when the key is missing or not a number.</summary>
    public static bool TryGetValue(Dictionary<string, object> data, string key, out int value)
    {
        object raw;
        value = 0;
        return data.TryGetValue(key, out raw) && raw != null && int.TryParse(raw.ToString(), out value);
    }
}
