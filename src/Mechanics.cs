/*
 * Plays the normal-mode board. Initialize gathers the child buttons and labels, resets clock,
 * score and run, and deals a board. On that board, one random button names the ink colour that
 * RandomWords just put on the prompt, and the rest show random words in random colours. Each click
 * goes through VerC, which asks RandomWords whether the button's word is that colour's name. A hit
 * raises score, time and run and deals a new board; a miss lowers them. The game controller counts
 * GameTime down.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Mechanics : MonoBehaviour
{
    public float GameTime { get; set; }
    public Player playerF;
    public UiPlayer uiPlayer;
    public RandomWords randomWords;
    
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
        playerF = Player.Instance;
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
            // Example: from 20 s, three hits then a miss give 20 + 2.1 - 0.5 = 21.6 s plus the
            // controller's countdown, with score 2.
            GameTime += 0.7f;//Ajust time winning
            maxhits++;
            Player.Instance.PlayHits++;
            FillButtons();
        }
        else
        {
            // A miss keeps the same board; the run is folded into MaxStreak before it is zeroed.
            Player.Instance.PlayFails++;
            if (maxhits > Player.Instance.MaxStreak)
            {
                Player.Instance.MaxStreak = maxhits;
            }
            maxhits = 0;
            GameTime -= 0.5f;//Ajust time losing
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
        // TextButtons[i] is used as the label of Buttons[i], so the hierarchy must yield labels in
        // button order and at least as many.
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
                // A decoy whose random word equals the selected colour name also passes VerifyCW,
                // so a board can hold more than one correct button.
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
                // Copying i gives each listener its own index. CWR runs from Start, and Initialize
                // does not call it, so restarts do not add listeners twice.
                int k = i;
                Buttons[i].onClick.AddListener(() => this.VerC(Buttons[k].gameObject));
            }
        }
    }
}
