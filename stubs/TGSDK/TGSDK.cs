// Stand-in for the ad SDK (Together.TGSDK) that TGManager calls. No ad is ever available:
// preloading and showing report failure through their callbacks, and nothing grants a reward.
using System;

namespace Together
{
    public static class TGSDK
    {
        public static Action<string> PreloadAdSuccessCallback;
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string, string, string> AdShowFailedCallback;
        public static Action<string, string> AdShowSuccessCallback;
        public static Action<string, string> AdClickCallback;
        public static Action<string, string, bool> AdCloseCallback;

        public static void Initialize(string appId, string channelId) { }
        public static void PreloadAd() { PreloadAdFailedCallback?.Invoke("no ad available"); }
        public static void ShowAd(string sceneCode) { AdShowFailedCallback?.Invoke(sceneCode, "", "no ad available"); }
        public static void ShowTestView(string sceneCode) { }
    }
}
