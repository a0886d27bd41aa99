/*
 * Keeps one ad manager alive across scenes as Instance and cycles through four interstitial
 * placement IDs. Start registers for ready content, initializes Monetization with gameId and
 * begins polling for a ready placement. ShowInterstitial plays the held content or polls again,
 * and after each showing the index advances and polling restarts. OnAdsReady and OnAdsFinished let
 * other code react.
 */
using UnityEngine;
using UnityEngine.Monetization;
using System.Collections;

public class UnityAdsScript : MonoBehaviour
{
    public delegate void HandleAdsReady();
    public event HandleAdsReady OnAdsReady;
    public delegate void HandleAdsFinished();
    public event HandleAdsFinished OnAdsFinished;
    public static UnityAdsScript Instance;
    public int IndexAd;
    private string[] AdsIds = new string[]{"inters01", "inters02", "inters03", "inters04"};
    public string AdId
    {
        get
        {
            // IndexAd reaches AdsIds.Length before wrapping, so it cycles 0 to 4, and both 0 and 4
            // map to the first ID.
            return AdsIds[IndexAd % AdsIds.Length];
        }
    }
    public string gameId;
    public bool EnableAds { get; set; }
    private bool testMode;
    private ShowAdPlacementContent ad;
    void Awake()
    {
        EnableAds = false;
        //prevents duplicate ad managers from being added to the scene.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        // This tells Unity not to destroy this object when loading a new scene.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // Subscribed before the support check, so the handler is registered on unsupported
        // platforms too.
        Monetization.onPlacementContentReady += Monetization_onPlacementContentReady;
        if (Monetization.isSupported)
        {
            Monetization.Initialize(gameId, false);
            EnableAds = true;
            RequestVideo();
            ad = Monetization.GetPlacementContent(AdId) as ShowAdPlacementContent;
        }

        // This check sets the final EnableAds, true only when ads are supported and the network is
        // reachable.
        if (Monetization.isSupported && CheckInternetConnection())
        {
            EnableAds = true;
        }
        else
        {
            EnableAds = false;
        }
    }

    private void Monetization_onPlacementContentReady(object sender, PlacementContentReadyEventArgs e)
    {
        bool swEnds = false;
        for(int i = 0; i < AdsIds.Length; i++)
        {
            if (AdsIds[i] == e.placementId)
            {
                swEnds = true;
                break;
            }
        }
        if (swEnds)
        {
            // Content for placements outside the list is not kept, but OnAdsReady fires for every
            // placement.
            ad = e.placementContent as ShowAdPlacementContent;
        }
        OnAdsReady?.Invoke();
    }

    public bool CheckInternetConnection()
    {
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void RequestVideo()
    {
        // Each call starts a separate coroutine, and all of them advance the same IndexAd.
        StartCoroutine(RequestVideoAdIE());
    }

    public void ShowInterstitial()
    {
        if (ad != null && ad.ready)
        {
            ad.Show(HandleShowGame);
        }
        else
        {
            RequestVideo();
        }
    }

    IEnumerator RequestVideoAdIE()
    {
        //load a video offer for android, or ios.
        while (!Monetization.IsReady(AdId))
        {
            if(IndexAd == AdsIds.Length)
            {
                IndexAd = 0;
            }
            else
            {
                IndexAd++;
            }
            yield return null;
        }

        ad = Monetization.GetPlacementContent(AdId) as ShowAdPlacementContent;
    }

    private void HandleShowGame(ShowResult result)
    {
        // OnAdsFinished fires whatever the ShowResult is.
        OnAdsFinished?.Invoke();
        if (IndexAd == AdsIds.Length)
        {
            IndexAd = 0;
        }
        else
        {
            IndexAd++;
        }
        RequestVideo();
    }
}
