// Stand-in for the OneSignal push SDK: tags are kept in memory, nothing is sent.
using System.Collections.Generic;

public static class OneSignal
{
    public static readonly Dictionary<string, string> Tags = new Dictionary<string, string>();
    public static void SendTag(string key, string value) => Tags[key] = value;
}
