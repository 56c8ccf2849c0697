// Stand-in for the Facebook SDK for Unity: sign-in and sharing. There is no Facebook here, so
// Init only marks the SDK ready and every share answers with an error.
using System;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result);

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription,
                                     Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            if (callback != null)
            {
                callback(new ShareResult("Sharing is unavailable: there is no Facebook service here."));
            }
        }
    }
}
