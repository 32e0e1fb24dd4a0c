// Stand-in for the Facebook SDK (a sign-in service): FB starts through the platform's loader, which
// FBComponentFactory makes; IOSFacebook stands in for the native iOS SDK. No network: login gives a
// stand-in user, and a feed post by a user who granted publishing gets a new post id.
using System;
using Facebook;
using UnityEngine;

public class FBResult
{
    public FBResult(string text, string error = null)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; private set; }
    public string Error { get; private set; }
}

public static class FB
{
    static IFacebook facebook;
    static Action initComplete;

    public static bool IsInitialized { get { return (facebook as UnityEngine.Object) != null && facebook.IsInitialized; } }

    public static bool IsLoggedIn { get { return IsInitialized && facebook.IsLoggedIn; } }

    public static void Init(Action onInitComplete)
    {
        if (IsInitialized)
        {
            onInitComplete();
            return;
        }
        initComplete = onInitComplete;
        FBComponentFactory.GetComponent<IOSFacebookLoader>();
    }

    public static void Login(string scope, Action<FBResult> callback)
    {
        facebook.Login(scope, callback);
    }

    public static void Feed(string link, string linkName, Action<FBResult> callback)
    {
        facebook.Feed(link, linkName, callback);
    }

    /// <summary>A platform's loader: when it starts it hands its SDK to FB and completes Init.</summary>
    public abstract class CompiledFacebookLoader : MonoBehaviour
    {
        protected abstract IFacebook fb { get; }

        void Start()
        {
            facebook = fb;
            facebook.Init(initComplete);
        }
    }
}

namespace Facebook
{
    public interface IFacebook
    {
        bool IsInitialized { get; }
        bool IsLoggedIn { get; }
        void Init(Action onInitComplete);
        void Login(string scope, Action<FBResult> callback);
        void Feed(string link, string linkName, Action<FBResult> callback);
    }

    public static class FBComponentFactory
    {
        /// <summary>The SDK's components sit on one object kept across levels.</summary>
        public static T GetComponent<T>() where T : MonoBehaviour
        {
            GameObject plugin = GameObject.Find("UnityFacebookSDKPlugin");
            if (plugin == null)
            {
                plugin = new GameObject("UnityFacebookSDKPlugin");
                UnityEngine.Object.DontDestroyOnLoad(plugin);
            }
            T component = plugin.GetComponent<T>();
            return component != null ? component : plugin.AddComponent<T>();
        }
    }

    public class IOSFacebook : MonoBehaviour, IFacebook
    {
        static int posts;
        string scope;

        public bool IsInitialized { get; private set; }

        public bool IsLoggedIn { get { return scope != null; } }

        public void Init(Action onInitComplete)
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public void Login(string scope, Action<FBResult> callback)
        {
            this.scope = scope;
            callback(new FBResult("stand-in user"));
        }

        public void Feed(string link, string linkName, Action<FBResult> callback)
        {
            if (scope == null || !scope.Contains("publish_actions"))
            {
                callback(new FBResult(null, "publish_actions not granted"));
                return;
            }
            posts++;
            callback(new FBResult("post " + posts));
        }
    }
}

namespace Facebook.Unity
{
}
