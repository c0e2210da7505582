/*
 * Switches between three menu panels so that exactly one of startscreen, anleitungScreen and
 * creditScreen is active after each public call.
 */
using UnityEngine;

public class StartScript : MonoBehaviour
{
    public GameObject startscreen;

    public GameObject anleitungScreen;

    public GameObject creditScreen;

    // Start is called before the first frame update
    void Start()
    {
        anleitungScreen.SetActive(false);
        creditScreen.SetActive(false);
        // Start hides the two secondary panels, leaves startscreen as it was set in the scene, and
        // makes the cursor visible.
        Cursor.visible = true;
    }

    public void getStartScreen()
    {
        startscreen.SetActive(true);

        anleitungScreen.SetActive(false);

        creditScreen.SetActive(false);

        Debug.Log("getStartScreen Test");
    }

    public void getCreditScreen()
    {
        Debug.Log("GetCreditScreen");
        creditScreen.SetActive(true);

        startscreen.SetActive(false);

        anleitungScreen.SetActive(false);
    }

    public void getAnleitungScreen()
    {
        

        anleitungScreen.SetActive(true);

        startscreen.SetActive(false);

        creditScreen.SetActive(false);

        Debug.Log("getAnleitungrtscreen method");
    }
}
