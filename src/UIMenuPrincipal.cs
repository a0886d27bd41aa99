/*
 * Loads scenes from the main menu, optionally showing an interstitial ad first. LoadSceneX saves
 * the target in ToScene. When online with ads on, it shows an interstitial, and LoadS, subscribed
 * to OnAdsFinished in Start, loads the scene afterwards. Otherwise it loads at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIMenuPrincipal : MonoBehaviour
{
    public bool Clickable { get; set; }

    public string ToScene { get; set; }

    void Start()
    {
        UnityAdsScript.Instance.OnAdsFinished += LoadS;
        // Clickable starts true only when ads are off.
        Clickable = !Player.Instance.AdsOn;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetClickacle() { Clickable = true; }
    public void LoadS()
    {
        SceneManager.LoadScene(ToScene);
    }

    public void LoadSceneX(string SceneName)
    {
        ToScene = SceneName;

        if (UnityAdsScript.Instance.CheckInternetConnection())
        { 
            if (Player.Instance.AdsOn)
            {
                UnityAdsScript.Instance.ShowInterstitial();
            }
            else
            {
                LoadS();
            }
        }
        else
        {
            LoadS();
        }
    }

    public void LoadSceneY(string SceneName)
    {
        SceneManager.LoadScene(SceneName);
    }
}
