// Stand-in for the Facebook SDK (Facebook.Unity): Init succeeds at once, nobody is logged in, and there is
// no deferred app link. Logged purchases and app events are kept in memory, nothing is sent.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
    public enum ShareDialogMode { AUTOMATIC, NATIVE, WEB, FEED }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }
    public interface IAppLinkResult : IResult { string TargetUrl { get; } }
    public interface IGraphResult : IResult { bool Cancelled { get; } }
    public enum HttpMethod { GET, POST, DELETE }

    class GraphResult : IGraphResult
    {
        public string Error => "Not logged in";
        public bool Cancelled => false;
        public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
    }

    class AppLinkResult : IAppLinkResult
    {
        public string Error => null;
        public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
        public string TargetUrl => null;
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => false;
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }
        public static void ActivateApp() { }
        public static readonly List<string> LoggedEvents = new List<string>();
        /// <summary>
        /// Only the event name is kept in this stub; valueToSum and parameters are dropped.
        /// </summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) => LoggedEvents.Add(logEvent);
        /// <summary>Nobody is logged in, so every Graph call fails.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null) => callback?.Invoke(new GraphResult());
        public static readonly List<string> LoggedPurchases = new List<string>();
        /// <summary>
        /// A null currency is logged as blank in this stub, where the Facebook SDK uses USD; the
        /// parameters are dropped.
        /// </summary>
        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
            => LoggedPurchases.Add(logPurchase + " " + currency);

        public static class Mobile
        {
            public static ShareDialogMode ShareDialogMode { get; set; }
            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback) => callback?.Invoke(new AppLinkResult());
        }
        internal static void Reset() { IsInitialized = false; LoggedPurchases.Clear(); LoggedEvents.Clear(); }
    }
}
