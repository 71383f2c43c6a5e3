// Stand-in for the Tapsell ad SDK, which runs only on Android and serves real ads: it answers
// each request at once, as the static setting answer says, and plays each view at once.
using System;

namespace TapsellSDK
{
    public class TapsellAd
    {
        public string adId;
    }

    public class TapsellError
    {
        public string error;
    }

    public class TapsellAdFinishedResult
    {
        public bool completed;
        public bool rewarded;
    }

    public class TapsellShowOptions
    {
        public const int ROTATION_LOCKED_LANDSCAPE = 1;

        public bool backDisabled;
        public bool immersiveMode;
        public bool showDialog;
        public int rotationMode;
    }

    public static class Tapsell
    {
        /// <summary>
        /// How the next request is answered: "available", "noad", "error", "nonetwork", "expiring"
        /// (an ad becomes available, then expires) or "skipped" (an ad is available and its view
        /// ends unfinished). Any value but "available" holds for one answer only.
        /// </summary>
        public static string answer = Environment.GetEnvironmentVariable("TAPSELL_ANSWER") ?? "available";

        static Action<TapsellAdFinishedResult> rewardListener;
        static int adsServed;

        public static void initialize(string key)
        {
        }

        public static void setRewardListener(Action<TapsellAdFinishedResult> listener)
        {
            rewardListener = listener;
        }

        public static void requestAd(string zoneId, bool cached, Action<TapsellAd> onAdAvailable, Action<string> onNoAdAvailable,
            Action<TapsellError> onError, Action<string> onNoNetwork, Action<TapsellAd> onExpiring)
        {
            string given = answer;
            if (given != "skipped")
                answer = "available";
            switch (given)
            {
                case "noad":
                    onNoAdAvailable(zoneId);
                    break;
                case "error":
                    onError(new TapsellError { error = "request for zone " + zoneId + " failed" });
                    break;
                case "nonetwork":
                    onNoNetwork(zoneId);
                    break;
                case "expiring":
                    TapsellAd ad = new TapsellAd { adId = "ad" + ++adsServed };
                    onAdAvailable(ad);
                    onExpiring(ad);
                    break;
                default:
                    onAdAvailable(new TapsellAd { adId = "ad" + ++adsServed });
                    break;
            }
        }

        public static void showAd(string adId, TapsellShowOptions showOptions)
        {
            bool finished = answer != "skipped";
            answer = "available";
            rewardListener(new TapsellAdFinishedResult { completed = finished, rewarded = finished });
        }
    }
}
