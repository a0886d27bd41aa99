using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the colour word a button answers with; Mechanics sets ColorString and compares it on
/// click.
/// </summary>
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
        // The starting Image colour is kept in border; Update below only writes white or black.
        border = GetComponent<Image>().color;
        TimeC = 0.0f;
    }
    // Update is called once per frame
    void Update()
    {
        // sw flips every frame, so the Image alternates white and black on successive frames.
        sw = !sw;
        TimeC += Time.deltaTime;
        // The condition holds on almost every frame because TimeC is reset to 0 right after, so
        // the swap is not paced to 2.2 seconds.
        if(TimeC <= 2.2f)
        {
            TimeC = 0.0f;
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
