/*
 * Button handler that returns from the credits panel to the start panel by showing one and hiding
 * the other.
 */
using UnityEngine;

public class CreditScript : MonoBehaviour
{
    public GameObject startscreen;
    public GameObject creditScreen;

    public void getStartScreen()
    {
        startscreen.SetActive(true);
        creditScreen.SetActive(false);
        Debug.Log("getStartScreen Test");
    }
}
