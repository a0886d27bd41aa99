using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

/// <summary>
/// Monobehaviour which controlls banner and provide usage of banner by other classes
/// </summary>
public class BannerAds : MonoBehaviour
{
    public static BannerAds Instance;
    public string bannerPlacement = "bannerad01";
    public bool testMode = false;
    public const string gameID = "YOUR_GAME_ID";

    private void Awake()
    {
        //Singleton Class and gameobject instantiation.
        if (Instance != null)
        {
            // This keeps one instance across scene loads, so Instance always points to the
            // surviving object.
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        
    }

    private void Start()
    {
        Advertisement.Initialize(gameID, false);
        if (!Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Banner.Load(bannerPlacement);
        }
        ShowBanner();
    }

    /// <summary>
    /// This method will display banner with pulling method.
    /// </summary>
    public void ShowBanner()
    {
        // Each call starts its own polling loop, so repeated clicks run several loops at once.
        StartCoroutine(ShowBannerWhenReady());
    }
    
    IEnumerator ShowBannerWhenReady()
    {
        // This checks every frame and asks for a new load each frame until the placement is ready.
        while (!Advertisement.IsReady(bannerPlacement))
        {
            Advertisement.Banner.Load(bannerPlacement);
            yield return null;
        }
        Advertisement.Banner.Show(bannerPlacement);
    }
}
