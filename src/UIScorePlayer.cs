/*
 * Copies the Player singleton's Names and Score entries into paired text fields, refreshing every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
public class UIScorePlayer : MonoBehaviour
{
    public Player playerF;
    public TextMeshProUGUI[] TmNames;
    public TextMeshProUGUI[] TmValues;
    // Start is called before the first frame update
    void Start()
    {
        playerF = Player.Instance;
        SetDataUI();
    }

    // Update is called once per frame
    void Update()
    {
        SetDataUI();
    }
    public void SetDataUI()
    {
        for (int i = 0; i < TmNames.Length; i++)
        {
            // Slots with an empty name or non-positive score keep their previous text; TmValues
            // and both Player arrays must be at least as long as TmNames.
            if (Player.Instance.Names[i] != "" && Player.Instance.Score[i] > 0)
            {
                TmNames[i].text = Player.Instance.Names[i];
                TmValues[i].text = Player.Instance.Score[i].ToString();
            }
        }
    }

    public void BackScene(string SceneName)
    {
        SceneManager.LoadScene(SceneName);
    }
}
