using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loading progress controller, this takes charge of player timer progress and on view loading progress view
/// </summary>
public class Loads : MonoBehaviour
{
    public Image ImageLoading;
    public TextMeshProUGUI TxtStatus;
    public bool WaitForAds;
    public string ToScene;
    AsyncOperation LoadSceneStat = null;
    

    private void Start()
    {
        // This must run before the AdsOn check, because Initialize sets WaitForAds back to true.
        Initialize();
        //if ads are not turned on, skip the ads check
        if (!Player.Instance.AdsOn)
        {
            WaitForAds = false;
        }
    }

    private void Update()
    {
        if (WaitForAds || LoadSceneStat == null)
        {
            // A new coroutine starts on every frame while WaitForAds is true.
            StartCoroutine(LoadingIE());
        }
    }
    /// <summary>
    /// This method will initialize the class fields.
    /// </summary>
    public void Initialize()
    {
        WaitForAds = true;
        UnityAdsScript.Instance.OnAdsReady += AdsReady;
    }
    

    /// <summary>
    /// This coroutine is responsible for playing loading progress effect with to wait for game ads. when it is completed
    /// it will start to loading the scene.
    /// </summary>
    /// <returns></returns>
    public IEnumerator LoadingIE()
    {
        while (WaitForAds)
        {
            // Time.time counts seconds since the app started, so waiting ends once the app has run
            // 7 seconds, even without an ad.
            WaitForAds = !(Time.time > 7.0f);
            LoadingProcess();
            yield return new WaitForSeconds(0.22f);
        }
        // Several coroutines can reach this point, so the null check makes sure the scene load
        // starts only once.
        if(LoadSceneStat == null)
        { 
            LoadSceneStat = SceneManager.LoadSceneAsync(ToScene);
        }
    }

    /// <summary>
    /// this method will rotate the moving gameobject.
    /// </summary>
    public void LoadingProcess()
    {
        // Each 0.22 s step turns the image 0.22 degrees about its z axis.
        ImageLoading.rectTransform.Rotate(Vector3.forward * -0.22f);
    }

    /// <summary>
    /// this method will stop waiting for ads once an ad is ready.
    /// </summary>
    public void AdsReady()
    {
        // The loop ends at its next check.
        WaitForAds = false;
    }
}
