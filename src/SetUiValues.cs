using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// This class takes charge of intialization of ui events.
/// </summary>
public class SetUiValues : MonoBehaviour
{
    public Button ButtonVideo, ButtonBanner;
    // Start is called before the first frame update
    void Start()
    {
        // Calling InitializeButtonValues again adds duplicate listeners, so one click would fire
        // twice.
        InitializeButtonValues();
    }

    /// <summary>
    /// This method hook ui button event to triggered methods.
    /// </summary>
    public void InitializeButtonValues()
    {
        //On ButtonVideo clicked, try to ask Video for reward.
        ButtonVideo.onClick.AddListener(() => {
            // The singleton is read when the button is clicked, not when the listener is added.
            UnityAdsScript.Instance.RequestVideo();
        });

        //on ButtonBanner clicked, try to ask banner.
        ButtonBanner.onClick.AddListener(() =>{ BannerAds.Instance.ShowBanner();});
    }
}
