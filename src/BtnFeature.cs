/*
 * Flips a button's Image between white and black every 2.2 seconds of frame time, and holds the
 * word Mechanics checks when the button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnFeature : MonoBehaviour
{
    public int BtnIndex { get; set; }
    public string ColorString;
    public bool sw { get; set; }
    public float TimeC {get;set;}
    public Color border;
    // Start is called before the first frame update
    void Start()
    {
        border = GetComponent<Image>().color;
        TimeC = 0.0f;
    }
    // Update is called once per frame
    void Update()
    {
        TimeC += Time.deltaTime;
        if(TimeC >= 2.2f)
        {
            // Zeroing instead of subtracting 2.2 drops the overshoot, so each period runs slightly
            // long.
            TimeC = 0.0f;
            sw = !sw;
            if (sw)
            {
                GetComponent<Image>().color = Color.white;
            }
            else
            {
                GetComponent<Image>().color = Color.black;
            }
        }
    }
}
