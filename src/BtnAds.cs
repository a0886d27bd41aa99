using UnityEngine;

/// <summary>
/// Hides its own button once ads are off, so the ad-removal option disappears after purchase.
/// </summary>
public class BtnAds : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (!Player.Instance.AdsOn)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame too, because AdsOn can turn false during the scene after Start has
        // run.
        if (!Player.Instance.AdsOn)
        {
            gameObject.SetActive(false);
        }
    }
}
