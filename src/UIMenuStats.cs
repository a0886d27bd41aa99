/*
 * Fills a stats menu once on Start with the Player singleton's totals: play time split into days,
 * hours, minutes and seconds, plus hits, misses and best streak, each written into a paired title
 * and value text.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

/// <summary>
/// UIMenu controller responsible show player updated stats
/// </summary>
public class UIMenuStats : MonoBehaviour
{
    /// <summary>
    /// Paired by index; each array needs at least four entries, since slots 0 to 3 are written.
    /// </summary>
    public TextMeshProUGUI[] TmNames, TmValues;

    private void Start()
    {
        SetDataUI();
    }

    private void Update()
    {
        
    }

    /// <summary>
    /// This will set values, titles to appropirate gameobject.
    /// </summary>
    public void SetDataUI()
    {
        //extract time, hours, mins and secs respectively from player data.
        float T = Player.Instance.TotalTime;

        // The int cast makes this integer division, e.g. 90061 gives D=1, then H=1, M=1, S=1.
        float D = (int)T / 86400;
        T -= D * 86400;

        float H = (int)T / 3600;
        T -= H * 3600;

        float M = (int)T / 60;
        float S = T - M * 60;

        TmNames[0].text = "Total Game Time";
        // Only the largest nonzero unit and those below it are shown, so 61 seconds reads "01 mins
        // 01 secs".
        if(D!=0.0f)
            TmValues[0].text = string.Format("{0} Days \n{1} hours {2} mins {3} secs", D.ToString("00"), H.ToString("00"), M.ToString("00"), S.ToString("00"));
        else if(H != 0.0f)
            TmValues[0].text = string.Format("{1} hours {2} mins {3} secs", D.ToString("00"), H.ToString("00"), M.ToString("00"), S.ToString("00"));
        else if (M != 0.0f)
            TmValues[0].text = string.Format("{2} mins {3} secs", D.ToString("00"), H.ToString("00"), M.ToString("00"), S.ToString("00"));
        else if (S != 0.0f)
            TmValues[0].text = string.Format("{3} secs", D.ToString("00"), H.ToString("00"), M.ToString("00"), S.ToString("00"));
        else
            TmValues[0].text = "0 secs";

        TmNames[1].text = "Hits";
        TmValues[1].text =  Player.Instance.PlayHits.ToString();
        TmNames[2].text = "Miss";
        TmValues[2].text =  Player.Instance.PlayFails.ToString();
        TmNames[3].text = "Hits Streak";
        TmValues[3].text =  Player.Instance.MaxStreak.ToString();
        
    }

    public void BackScene(string SceneName)
    {
        SceneManager.LoadScene(SceneName);
    }
}
