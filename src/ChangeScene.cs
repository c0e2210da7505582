/*
 * Loads scenes by build index: at once through changeScene or a Player-tagged trigger entry, after
 * three seconds through StartGame, or quits through endGame. sceneToChangeInt is the index that
 * the delayed and trigger paths use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    public int sceneToChangeInt;

    public void Update() {
        Debug.Log("sceneToChangInt" + sceneToChangeInt);

    }

    public void changeScene(int numberToChangeTo)
    {
        Debug.Log("Test");
        sceneToChangeInt = numberToChangeTo;
        
        SceneManager.LoadScene(numberToChangeTo);
    }

    public void StartGame()
    {
        // The string form lets StartCoroutine pass 3.0f as waitTime, and sceneToChangeInt is read
        // only after the wait, so a change made meanwhile still applies.
        StartCoroutine("StartGameCoroutine", 3.0f);
    }

    public void endGame()

    {
        Application.Quit();
    }

    IEnumerator StartGameCoroutine(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);


        print("WaitAndPrint " + Time.time);
        SceneManager.LoadScene(sceneToChangeInt);
    }

     void OnTriggerEnter(Collider other)
    {
        Debug.Log("Collision detected!");

        if (other.CompareTag("Player"))
        {
            Debug.Log("Collision detected! Change to next scene");
            changeScene(sceneToChangeInt);
        }
    }
    

}
