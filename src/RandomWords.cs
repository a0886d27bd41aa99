/*
 * Supplies the normal mode's four colour words and four name–colour pairs, and owns the prompt
 * text. GetValuesCW draws a word and a pair, shows the word in the pair's colour and remembers the
 * pair. VerifyCW(string) can then check a clicked button's word against that colour name. RanW and
 * RanC feed the decoy buttons.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RandomWords : MonoBehaviour
{
    public TextMeshProUGUI TxtWord;
    public string[] Words {get;set;}
    public KeyValuePair<string, Color>[] Colors {get;set;}
    private KeyValuePair<string, Color> SelValue;
    
    void Awake()
    {
        // Filling the arrays in Awake makes them exist before Mechanics.Start deals the first
        // board.
        Initialize();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeCW()
    {
        string PalabraRandom = Words[Random.Range(0, Words.Length)];
        KeyValuePair<string, Color> ValorRandom = Colors[Random.Range(0, Colors.Length)];
        TxtWord.text = PalabraRandom;
        TxtWord.color = ValorRandom.Value;
    }

    public void ChangeCW(string w, Color c)
    {
        TxtWord.text = w;
        TxtWord.color = c;
    }

    public bool VerifyCW(Color c)
    {
        if(TxtWord.color == c)
        {
            return true;
        }
        return false;
    }

    //New approach
    public bool VerifyCW(string c)
    {
        // Before the first GetValuesCW, SelValue.Key is null, so no word matches.
        if(SelValue.Key == c)
        {
            return true;
        }
        return false;
    }

    public KeyValuePair<string, Color> GetValuesCW()
    {
        string PalabraRandom = Words[Random.Range(0, Words.Length)];
        // Word and colour are drawn separately, so the prompt's word names its own ink one time in
        // four.
        KeyValuePair<string, Color> ValorRandom = Colors[Random.Range(0, Colors.Length)];
        SelValue = ValorRandom;
        ChangeCW(PalabraRandom, ValorRandom.Value);
        return ValorRandom;
    }

    public void Initialize()
    {
        Words = new string[4] { "YELLOW", "RED", "BLUE", "GREEN"};
        Colors = new KeyValuePair<string, Color>[4]{new KeyValuePair<string, Color>("YELLOW",Color.yellow),
            new KeyValuePair<string, Color>("RED",Color.red),
            new KeyValuePair<string,Color>("BLUE",Color.blue),
            new KeyValuePair<string,Color>("GREEN",Color.green)};

    }

    public string RanW()
    {
        return Words[Random.Range(0, Words.Length)];
    }

    public KeyValuePair<string, Color> RanC()
    {
        return Colors[Random.Range(0, Colors.Length)];
    }
}
