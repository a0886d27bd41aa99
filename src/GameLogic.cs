/*
 * Runs one timed round of the normal mode and its end screen. While InGame, each frame takes the
 * frame time off mechanics.GameTime and adds it to Player.Instance.TotalTime. At zero, the game
 * canvas gives way to the end canvas, and the name panel appears only if the score beats a stored
 * entry. From there, SaveGame stores the score under the typed name, Initialize starts a new round
 * and GameQuit saves and loads the main menu.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLogic : MonoBehaviour
{
    public GameObject CanvasGame;
    public GameObject CanvasEndGame;
    public GameObject PanelScore;
    public GameObject TMSaved;
    public TextMeshProUGUI TMName; 
    public Mechanics mechanics;
    public bool InGame;
    // Start is called before the first frame update
    void Start()
    {
        TMSaved.SetActive(false);
        CanvasEndGame.SetActive(false);
        // mechanics.Initialize sets GameTime to 20 again, so the round length has to be changed
        // there too.
        mechanics.GameTime = 20f;//<- ajusts time 
        InGame = true;
        mechanics.Initialize();
        CanvasGame.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (InGame)
        {
            mechanics.GameTime -= Time.deltaTime;
            Player.Instance.TotalTime += Time.deltaTime;
            if (mechanics.GameTime <= 0)
            {
                CanvasGame.SetActive(false);
                CanvasEndGame.SetActive(true);
                // Clearing InGame stops the clock and keeps the end-of-round switch from running
                // again.
                InGame = false;
                if (mechanics.VerSetScore())
                {
                    PanelScore.SetActive(true);
                }
                else
                {
                    PanelScore.SetActive(false);
                }
            }
        }
    }

    public void Initialize()
    {
        // maxhits is the current run of hits; a run broken by a miss was recorded by VerC.
        if(mechanics.maxhits > Player.Instance.MaxStreak)
        {
            Player.Instance.MaxStreak = mechanics.maxhits;
        }
        // The MaxStreak check and the save must come before mechanics.Initialize, which zeroes
        // maxhits.
        Player.Instance.SaveAllPlayer();
        TMSaved.SetActive(false);
        CanvasEndGame.SetActive(false);
        mechanics.GameTime = 20f;//<- ajusts time 
        InGame = true;
        mechanics.Initialize();
        CanvasGame.SetActive(true);
    }

    public void SaveGame()
    {
        mechanics.Save(TMName.text);
        // playerF is Player.Instance once Mechanics.Start has run, so this writes the table that
        // Save just changed.
        mechanics.playerF.SaveAllPlayer();
        PanelScore.SetActive(false);
        TMSaved.SetActive(true);
    }

    public void GameQuit()
    {
        if (mechanics.maxhits > mechanics.playerF.MaxStreak)
        {
            mechanics.playerF.MaxStreak = mechanics.maxhits;
        }
        mechanics.playerF.SaveAllPlayer();
        SceneManager.LoadScene("MenuPrincipal");
    }

}
