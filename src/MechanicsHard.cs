/*
 * Plays the hard-mode board with RandomWordsHard's six colours. Initialize collects child buttons
 * and labels, resets clock, score and run, and deals a board. One random button names the prompt's
 * ink colour, and the others carry random words in random colours. Clicks route to VerC, which
 * rewards a hit with score, 1.1 s and a new board. A miss costs score and 0.7 s and ends the run,
 * keeping the board.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MechanicsHard : MonoBehaviour
{
    public Player playerF;
    public UiPlayer uiPlayer;
    public float GameTime;
    public RandomWordsHard randomWords;
    
    public int x;
    public Color CM;
    public string WM;
    public int score;
    private KeyValuePair<string, Color> vk;
    public Button[] Buttons;
    public BtnFeature[] btnFs;
    public TextMeshProUGUI[] TextButtons;
    public int maxhits;
    // Start is called before the first frame update
    void Start()
    {
        Initialize();
        CWR();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void VerC(GameObject btn)
    {
        bool sw = randomWords.VerifyCW(btn.GetComponent<BtnFeature>().ColorString);
        if (sw)
        {
            score++;
            uiPlayer.ScorePui = score;
            // Example: from 20 s, three hits and a miss give 20 + 3.3 - 0.7 = 22.6 s plus the
            // countdown, with score 2.
            GameTime += 1.1f;//Ajust time winning
            maxhits++;
            Player.Instance.PlayHits++;
            FillButtons();
        }
        else
        {
            Player.Instance.PlayFails++;
            // The run is copied into MaxStreak before being zeroed, so a broken run is not lost.
            if (maxhits > Player.Instance.MaxStreak)
            {
                Player.Instance.MaxStreak = maxhits;
            }
            maxhits = 0;
            GameTime -= 0.7f;//Ajust time losing
            score--;
            uiPlayer.ScorePui = score;
        }
    }

    public bool VerSetScore()
    {
        return Player.Instance.SeteableScore(score);
    }

    public void Save(string nameArg)
    {
        Player.Instance.SetNewScore(score, nameArg);
    }

    public void Initialize()
    {
        // Labels are paired with buttons by index, so the hierarchy must give TextButtons in the
        // same order as Buttons.
        Buttons = GetComponentsInChildren<Button>(true);
        btnFs = GetComponentsInChildren<BtnFeature>(true);
        TextButtons = GetComponentsInChildren<TextMeshProUGUI>(true);
        GameTime = 20.0f;
        score = 0;
        uiPlayer.ScorePui = score;
        maxhits = 0;
        FillButtons();
    }

    public void FillButtons()
    {
        x = Random.Range(0, Buttons.Length);
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (x == i)
            {
                vk = randomWords.GetValuesCW();
                TextButtons[i].text = vk.Key;
                TextButtons[i].color = vk.Value;
                //Set value button
                Buttons[i].GetComponent<BtnFeature>().ColorString = vk.Key;
            }
            else
            {
                // If this random word equals the selected colour name, the decoy also counts as a
                // hit.
                TextButtons[i].text = randomWords.RanW();
                TextButtons[i].color = randomWords.RanC().Value;
                Buttons[i].GetComponent<BtnFeature>().ColorString = TextButtons[i].text;
            }
        }
    }
    
    public void CWR()
    {
        if (Buttons != null)
        {
            for (int i = 0; i < Buttons.Length; i++)
            {
                // Each listener captures its own copy of the index. Only Start calls CWR, so
                // restarts add no duplicates.
                int k = i;
                Buttons[i].onClick.AddListener(() => this.VerC(Buttons[k].gameObject));
            }
        }
    }
}
