using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class backdoor_narration : MonoBehaviour
{
    public Light halLight;
    public AudioSource musicObject;
    public float minWaitTime;
    public float maxWaitTime;
    public float blinkingTime;
    public GameObject audioSource;
    // Start is called before the first frame update
    void Start()
    {
        halLight.enabled = false;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Fires for any collider entering, not only the player, and each entry before the narration
    /// is done starts another coroutine.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Backdoor music collision");
        // The narration object being active means the narration has not played yet; it is turned
        // off when the flashing ends.
        if(audioSource.activeInHierarchy==true)
        {
            print("Test");
            musicObject.Play();
            StartCoroutine(Flashing());
        }
        else
        {
            musicObject.Stop();
        }
        

    }
    IEnumerator Flashing()
    {    
        int i = 0;
        // blinkingTime is compared as a float to a counting int, so it must be a whole number of
        // at least 1, or the loop never ends.
        do
        {
            i++;
            print("i value: "+i);
            yield return new WaitForSeconds(Random.Range(minWaitTime, maxWaitTime));
            // Each toggle waits a random time between minWaitTime and maxWaitTime seconds.
            halLight.enabled = !halLight.enabled;
        } while (i != blinkingTime);
        halLight.enabled = false;
        print("narration has stopped");
        audioSource.SetActive(false);
    }

    




}
