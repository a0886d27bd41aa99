/*
 * Supplies the hard mode's six colour words and matching name–colour pairs, and owns the prompt
 * text. GetValuesCW draws a word and a pair independently, shows the word in the pair's ink and
 * stores the pair in SelValue. VerifyCW(string) later compares a clicked button's word with that
 * stored name. RanW and RanC give decoy words and colours.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RandomWordsHard : MonoBehaviour
{
    public TextMeshProUGUI TxtWord;
    public string[] Words {get;set;}
    public KeyValuePair<string, Color>[] Colors {get;set;}
    private KeyValuePair<string, Color> SelValue;
    
    void Awake()
    {
        // Awake fills the arrays before MechanicsHard.Start deals its first board.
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
        // Until GetValuesCW has run, SelValue.Key is null and every word fails.
        if(SelValue.Key == c)
        {
            return true;
        }
        return false;
    }

    public KeyValuePair<string, Color> GetValuesCW()
    {
        string PalabraRandom = Words[Random.Range(0, Words.Length)];
        // The two draws are independent, so the word matches its ink one time in six.
        KeyValuePair<string, Color> ValorRandom = Colors[Random.Range(0, Colors.Length)];
        SelValue = ValorRandom;
        ChangeCW(PalabraRandom, ValorRandom.Value);
        return ValorRandom;
    }

    public void Initialize()
    {
        Words = new string[6] { "YELLOW", "RED", "BLUE", "GREEN", "WHITE", "CYAN"};
        Colors = new KeyValuePair<string, Color>[6]{new KeyValuePair<string, Color>("YELLOW",Color.yellow),
            new KeyValuePair<string, Color>("RED",Color.red),
            new KeyValuePair<string,Color>("BLUE",Color.blue),
            new KeyValuePair<string,Color>("GREEN",Color.green),
            new KeyValuePair<string,Color>("WHITE",Color.white),
            new KeyValuePair<string,Color>("CYAN",Color.cyan)};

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
