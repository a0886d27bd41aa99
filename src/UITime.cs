using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the remaining time for whichever mode's logic is assigned; easy mode wins if both are.
/// </summary>
public class UITime : MonoBehaviour
{
    public GameLogic gameLogic;
    public GameLogicHard gameLogicHard;
    public TextMeshProUGUI TimeText;
    public TextMeshProUGUI TimeValue;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (gameLogic != null)
        {
            // The "00" format rounds to whole seconds, so 0.4 s left shows as 00 and 19.6 shows as
            // 20.
            TimeValue.text = gameLogic.mechanics.GameTime.ToString("00");
        }
        else if(gameLogicHard != null)
        {
            TimeValue.text = gameLogicHard.mechanics.GameTime.ToString("00");
        }
    }
}
