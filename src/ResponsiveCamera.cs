/*
 * Each frame, enables the portrait camera when the screen is no wider than tall, a square screen
 * included, and the landscape camera otherwise.
 */
using UnityEngine;

public class ResponsiveCamera : MonoBehaviour
{
    public Camera PortraitCamera;
    public Camera LandscapeCamera;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Screen.width <= Screen.height)
        {
            PortraitCamera.enabled = true;
            // Each AudioListener follows its camera, so only one listener is active; both cameras
            // need that component.
            PortraitCamera.GetComponent<AudioListener>().enabled = PortraitCamera.enabled;
            LandscapeCamera.enabled = false;
            LandscapeCamera.GetComponent<AudioListener>().enabled = LandscapeCamera.enabled;
        }
        else
        {
            PortraitCamera.enabled = false;
            PortraitCamera.GetComponent<AudioListener>().enabled = PortraitCamera.enabled;
            LandscapeCamera.enabled = true;
            LandscapeCamera.GetComponent<AudioListener>().enabled = LandscapeCamera.enabled;
        }
    }
}
