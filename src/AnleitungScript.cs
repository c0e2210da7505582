/*
 * Button handler that returns from the instructions panel to the start panel by showing one and
 * hiding the other.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class AnleitungScript : MonoBehaviour
{
    public GameObject startscreen;
    public GameObject anleitungScreen;

    public void getStartScreen()
    {
        startscreen.SetActive(true);
        anleitungScreen.SetActive(false);
        Debug.Log("getStartScreen Anleitung");

    }

}
