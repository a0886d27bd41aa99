using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// This TxtObserver class updates view on every observable changes. It is already observer of StringStats class
/// </summary>
public class TxtObserver : MonoBehaviour
{
    public Text TxtStatus;
    // Start is called before the first frame update
    void Start()
    {
        // After subscribing, one direct call shows the current value before any change arrives.
        StringStats.Instance.OnSResultChange += TxtStats;
        TxtStats();
    }

    /// <summary>
    /// This method will update the view based on SResult
    /// </summary>
    public void TxtStats()
    {
        if(TxtStatus != null)
            TxtStatus.text = StringStats.Instance.SResult;
    }

    void OnDestroy()
    {
        StringStats.Instance.OnSResultChange -= TxtStats;
    }
}
