/*
 * Keeps one Player object alive across scenes as Player.Instance. It holds a seven-entry
 * high-score table with the best score at index 0, play statistics and the ad flags, all mirrored
 * in PlayerPrefs. Awake loads them once; game code changes the fields and calls SaveAllPlayer to
 * write them back.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public int[] Score;
    public string[] Names;
    public bool AdsOn;
    public bool Buyed;
    public static Player Instance {get;set;}
    public float TotalTime { get; set; }
    public int PlayHits { get; set; }
    public int PlayFails { get; set; }
    public int MaxStreak { get; set; }

    void Awake(){
        // A later Player destroys itself, so the first one keeps its loaded data.
        if(Instance != null){
            Destroy(gameObject);
            return;
        }
        else
        {
            // The arrays must exist before LoadAllData, which writes into them by index.
            Score = new int[7];
            Names = new string[7] {"N/N", "N/N","N/N","N/N","N/N","N/N", "N/N"};
            LoadAllData();
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public bool SeteableScore(int scoreArg)
    {
        // True when any entry is lower; on an all-zero table, 0 gives false and 1 gives true.
        for(int i = 0; i < Score.Length; i++)
        {
            if (Score[i] < scoreArg)
            {
                return true;
            }
        }
        return false;
    }

    public void SetNewScore(int nuevo, string name)
    {
        // A score already in the table is not inserted, so equal scores never take two slots.
        if (!Contain(nuevo))
        {
            // Scans upward for the lowest-ranked entry above nuevo, shifts the entries below it
            // down one, dropping the last, and writes nuevo beneath it. Example: [9,7,5,3,0,0,0]
            // with 4 stops at i = 2 and becomes [9,7,5,4,3,0,0].
            for(int i = Score.Length-1; i >= 0; i--)
            {
                if(nuevo < Score[i])
                {
                    for(int j = Score.Length - 1; j > i; j--)
                    {
                        Score[j] = Score[j - 1];
                        Names[j] = Names[j - 1];
                    }
                    // When only the last entry ranks above nuevo, nothing shifts and this check
                    // fails, so the score is not stored.
                    if(i == Score.Length - 1)
                    {
                        if(nuevo >= Score[i])
                        {
                            Score[i] = nuevo;
                            Names[i] = name;
                        }
                    }
                    else
                    {
                        Score[i + 1] = nuevo;
                        Names[i + 1] = name;
                    }
                    return;
                }
            }
            // No entry is above nuevo, so it becomes the new best.
            for(int i = Score.Length-1; i > 0; i--)
            {
                Score[i] = Score[i - 1];
                Names[i] = Names[i - 1];
            }
            Score[0] = nuevo;
            Names[0] = name;
        }
    }

    public bool Contain(int val)
    {
        for(int i = 0; i < Score.Length; i++)
        {
            if (Score[i] == val)
            {
                return true;
            }
        }
        return false;
    }

    public void RemoveAds()
    {
        AdsOn = false;
        PlayerPrefs.SetInt("AdsOn", 0);
        BuyedNoAds();
    }

    public void SaveAllPlayer()
    {
        SavePlayerData();
        SavePlayerStats();
    }

    public void SavePlayerData()
    {
        for (int i = 0; i < Names.Length; i++)
        {
            PlayerPrefs.SetString("Name" + i, Names[i]);
            PlayerPrefs.SetInt("Score" + i, Score[i]);
        }
    }

    public void SavePlayerStats()
    {
        PlayerPrefs.SetFloat("TotalTime", TotalTime);
        PlayerPrefs.SetInt("Hits", PlayHits);
        PlayerPrefs.SetInt("MaxStreak", MaxStreak);
        PlayerPrefs.SetInt("Failures", PlayFails);

    }

    public void LoadAllData()
    {
        LoadPlayerData();
        LoadPlayerStats();
    }

    public void LoadPlayerData()
    {
        for (int i = 0; i < Score.Length; i++)
        {
            Names[i] = PlayerPrefs.GetString("Name" + i);
            Score[i] = PlayerPrefs.GetInt("Score" + i);
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install counts as not bought
        // with ads on. With Buyed at 1, AdsOn is cleared only by a stored 0 and otherwise keeps
        // its serialized value.
        int comprador = PlayerPrefs.GetInt("Buyed");
        if(comprador == 0)
        {
            Buyed = false;
            AdsOn = true;
        }
        else if (comprador == 1)
        {
            Buyed = true;
            if(PlayerPrefs.GetInt("AdsOn") == 0)
            {
                AdsOn = false;
            }
        }
    }

    public void LoadPlayerStats()
    {
        MaxStreak = PlayerPrefs.GetInt("MaxStreak");
        TotalTime = PlayerPrefs.GetFloat("TotalTime");
        PlayFails = PlayerPrefs.GetInt("Failures");
        PlayHits = PlayerPrefs.GetInt("Hits");
    }

    public void BuyedNoAds()
    {
        Buyed = true;
        PlayerPrefs.SetInt("Buyed", 1);
    }

    public void ReloadAds()
    {
        AdsOn = true;
        Buyed = false;
        PlayerPrefs.SetInt("AdsOn",1);
        PlayerPrefs.SetInt("Buyed", 0);
        SaveAllPlayer();
    }

}
