// Stands in for Unity Ads (UnityEngine.Advertisements) and Monetization, with no network: every
// placement is ready once initialised, and showing an ad prints the placement's name.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            // Reports ready for any placement once initialised, whereas Unity Ads reports
            // readiness per placement once that placement's ad has loaded.
            return isInitialized;
        }

        public static class Banner
        {
            /// <summary>
            /// Empty here, while Unity loads the banner's content; Show then prints a line instead
            /// of drawing a banner.
            /// </summary>
            public static void Load(string placementId)
            {
            }

            public static void Show(string placementId)
            {
                Console.WriteLine("[banner ad: " + placementId + "]");
            }
        }
    }
}

namespace UnityEngine.Monetization
{
    public enum ShowResult
    {
        Finished
    }

    public delegate void ShowAdFinishCallback(ShowResult finishState);

    public class PlacementContent
    {
        public readonly string placementId;

        public PlacementContent(string placementId)
        {
            this.placementId = placementId;
        }

        public bool ready { get { return Monetization.isInitialized; } }
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public ShowAdPlacementContent(string placementId) : base(placementId)
        {
        }

        public void Show(ShowAdFinishCallback callback)
        {
            Console.WriteLine("[ad: " + placementId + "]");
            callback?.Invoke(ShowResult.Finished);
        }
    }

    public class PlacementContentReadyEventArgs : EventArgs
    {
        public string placementId;
        public PlacementContent placementContent;
    }

    public static class Monetization
    {
        static readonly HashSet<string> announced = new HashSet<string>();

        public static event EventHandler<PlacementContentReadyEventArgs> onPlacementContentReady;

        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            Announce(placementId);
            return isInitialized;
        }

        public static PlacementContent GetPlacementContent(string placementId)
        {
            Announce(placementId);
            return isInitialized ? new ShowAdPlacementContent(placementId) : null;
        }

        static void Announce(string placementId)
        {
            if (isInitialized && announced.Add(placementId))
            {
                var args = new PlacementContentReadyEventArgs { placementId = placementId, placementContent = new ShowAdPlacementContent(placementId) };
                onPlacementContentReady?.Invoke(null, args);
            }
        }

        internal static void Clear()
        {
            announced.Clear();
            onPlacementContentReady = null;
            isInitialized = false;
        }
    }
}
