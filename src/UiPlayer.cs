/*
 * Shows the running score and the best stored score. The running score lives only as label text,
 * so ScorePui's getter parses it back and int.Parse throws on non-numeric text. The best score is
 * re-read from Player.Instance.Score[0] every frame.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class UiPlayer : MonoBehaviour
{
    public TextMeshProUGUI MaxScoreValue;
    public TextMeshProUGUI ActualScore;
    public int ScorePui{
        get{
            return int.Parse(ActualScore.text);
        }
        set{
            ActualScore.text = value.ToString();
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        if(Player.Instance != null && Player.Instance.Score != null){
            MaxScoreValue.text = Player.Instance.Score[0].ToString();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Player.Instance != null && Player.Instance.Score != null){
            MaxScoreValue.text = Player.Instance.Score[0].ToString();
        }
    }
}
