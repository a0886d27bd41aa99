using UnityEngine;

/// <summary>
/// Component with empty lifecycle methods; it adds no behaviour to the object it is attached to.
/// </summary>
public class AdComponent : MonoBehaviour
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
