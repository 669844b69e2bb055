// Stand-in for the Firebase SDK (Firebase.Analytics): logged events are kept in memory, nothing is sent.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static readonly List<string> Logged = new List<string>();
        public static void SetUserProperty(string name, string value) => Logged.Add("property " + name + "=" + value);
        public static void LogEvent(string name, string parameterName, double parameterValue) => Logged.Add(name + ":" + parameterName + "=" + parameterValue);
    }
}

// Stand-in for Unity Analytics (UnityEngine.Analytics): a script imports the namespace without using it.
namespace UnityEngine.Analytics { internal static class Namespace { } }
