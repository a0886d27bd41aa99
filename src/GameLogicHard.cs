/*
 * Runs one timed round of the hard mode through MechanicsHard. While InGame, each frame shortens
 * GameTime and lengthens Player.Instance.TotalTime by the frame time. At zero, it swaps to the end
 * canvas and shows the name panel only if the score beats a stored entry. SaveGame, Initialize and
 * GameQuit then save the score, restart the round or return to the main menu.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLogicHard : MonoBehaviour
{
    public GameObject CanvasGame;
    public GameObject CanvasEndGame;
    public GameObject PanelScore;
    public GameObject TMSaved;
    public TextMeshProUGUI TMName;
    public MechanicsHard mechanics;
    public bool InGame;
    // Start is called before the first frame update
    void Start()
    {
        TMSaved.SetActive(false);
        CanvasEndGame.SetActive(false);
        // MechanicsHard.Initialize also sets GameTime to 20, so both places set the starting
        // clock.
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
                // Clearing InGame freezes the clock and makes this end-of-round block run once.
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
        // Must run before mechanics.Initialize below, which zeroes maxhits.
        if (mechanics.maxhits > Player.Instance.MaxStreak)
        {
            Player.Instance.MaxStreak = mechanics.maxhits;
        }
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
        // Player.Instance holds the table that mechanics.Save just updated, so this persists the
        // new entry.
        Player.Instance.SaveAllPlayer();
        Player.Instance.SaveAllPlayer();
        PanelScore.SetActive(false);
        TMSaved.SetActive(true);
    }

    public void GameQuit()
    {
        // The run still unbroken at quitting is recorded here; a broken one was recorded by VerC.
        if (mechanics.maxhits > Player.Instance.MaxStreak)
        {
            Player.Instance.MaxStreak = mechanics.maxhits;
        }
        Player.Instance.SaveAllPlayer();
        SceneManager.LoadScene("MenuPrincipal");
    }
}
