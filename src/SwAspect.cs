/*
 * On its first Update, activates either the landscape objects, when the screen is at least as wide
 * as tall, or the portrait ones. swChange then latches, so later rotation changes nothing, and
 * neither set is ever deactivated.
 */
using UnityEngine;

public class SwAspect : MonoBehaviour
{
    public GameObject[] gameObjectsPort;
    public GameObject[] gameObjectsLand;
    public bool swChange;
    // Start is called before the first frame update
    void Start()
    {
        swChange = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Unlike the camera switch, a square screen counts as landscape here.
        if (Screen.width >= Screen.height && !swChange)
        {
            swChange = true;
            if(gameObjectsLand != null)
            {
                for(int i = 0; i < gameObjectsLand.Length; i++)
                {
                    // Null entries are passed over, so unassigned slots in the arrays do nothing.
                    if(gameObjectsLand[i] != null)
                    {
                        gameObjectsLand[i].SetActive(true);
                    }
                }
            }
        }
        else if (!swChange)
        {
            swChange = true;
            if (gameObjectsPort != null)
            {
                for (int i = 0; i < gameObjectsPort.Length; i++)
                {
                    if (gameObjectsPort[i] != null)
                    {
                        gameObjectsPort[i].SetActive(true);
                    }
                }
            }
        }
    }
}
