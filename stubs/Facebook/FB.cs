// Stand-in for the Facebook sign-in SDK (Facebook.Unity): no service is reached. Sign-in gives the
// profile the host was handed (FB.Profile) and is cancelled when it has none.
namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result);
    public enum HttpMethod { GET, POST }

    public interface ILoginResult { }
    public interface IGraphResult { string Error { get; } IDictionary<string, object> ResultDictionary { get; } }

    class Result : ILoginResult, IGraphResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
    }

    public static class FB
    {
        /// <summary>The profile sign-in gives (id, first_name, last_name, email); null makes every sign-in a cancel.</summary>
        public static Dictionary<string, object> Profile;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken.CurrentAccessToken = Profile == null ? null : new AccessToken();
            callback(new Result());
        }

        /// <summary>Only "/me" is answered, with the profile's fields.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            bool me = IsLoggedIn && query.StartsWith("/me");
            callback(new Result { Error = me ? null : "not signed in", ResultDictionary = me ? new Dictionary<string, object>(Profile) : new Dictionary<string, object>() });
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl) => Console.WriteLine("FB.Mobile.AppInvite: " + appLinkUrl);
        }
    }

    public static class Utilities
    {
        public static T GetValueOrDefault<T>(this IDictionary<string, object> dictionary, string key, bool logWarning = true) =>
            dictionary.TryGetValue(key, out object value) && value is T t ? t : default;
    }
}
