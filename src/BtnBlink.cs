using UnityEngine;

/// <summary>
/// Component with empty lifecycle methods; attaching it changes nothing.
/// </summary>
public class BtnBlink : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
