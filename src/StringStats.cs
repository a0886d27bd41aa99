using UnityEngine;

/// <summary>
/// String class responsible provide and show sResult string. It is observable class that updates viewmodel.
/// </summary>
public class StringStats : MonoBehaviour
{
    public static StringStats Instance;
    private string sResult;

    /// <summary>
    /// observable sResult. getter and setter for sResult
    /// </summary>
    public string SResult { 
        // The setter raises the event on every assignment, even when the value is unchanged.
        get { 
            return sResult; 
        } 
        set { 
            sResult = value;
            // The event is null while nothing is subscribed.
            if (OnSResultChange != null)
            {
                OnSResultChange();
            }
        } 
    }

    public delegate void HandleChanges();

    /// <summary>
    /// This handler notifies if changes has been done on sResult.
    /// </summary>
    public event HandleChanges OnSResultChange;

    private void Awake()
    {
        //Singleton Class and Object instantiation
        if (Instance != null)
        {
            // A second copy, such as one in a reloaded scene, removes itself so that Instance
            // stays the first object.
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public override string ToString()
    {
        return sResult;
    }
}
