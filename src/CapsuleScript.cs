/*
 * Hides introductionSound when the scene starts and reactivates it once a ten-second
 * WaitForSeconds delay in WaitAndPrint has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CapsuleScript : MonoBehaviour
{
    public GameObject introductionSound;

    private IEnumerator coroutine;
    // Start is called before the first frame update

    // Use this for initialization
    void Start () {
        Debug.Log("Start Sound ist deaktiv");
        introductionSound.SetActive(false);
        print("Starting " + Time.time);
        coroutine = WaitAndPrint(10.0f);
        StartCoroutine(coroutine);
        // StartCoroutine returns at the first yield, so this logs right away, not ten seconds
        // later.
        print("Before WaitAndPrint Finishes " + Time.time);
    }
        IEnumerator WaitAndPrint(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        introductionSound.SetActive(true);
    }
}
