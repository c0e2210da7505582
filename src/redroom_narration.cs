/*
 * Runs a one-time flashing sequence on trigger entry. While the audioSource object is active, an
 * entry plays musicObject and starts Flashing, which toggles halLight and ends by deactivating
 * audioSource. After that, entries only stop the music unless something reactivates audioSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class redroom_narration : MonoBehaviour
{

    public Light halLight;

    public AudioSource musicObject;

    public float minWaitTime;
    public float maxWaitTime;

    public float blinkingTime;

    public GameObject audioSource;
    
    void Start()
    {
        halLight.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {

        Debug.Log("Backdoor music collision");

        // audioSource is a GameObject used here as a flag; once Flashing deactivates it, this
        // branch is no longer taken.
        if(audioSource.activeInHierarchy)
        {
            print ("Test");
            musicObject.Play();
            // Each entry before the narration is done starts a new Flashing, so overlapping
            // entries toggle the light concurrently.
            StartCoroutine(Flashing());
        }
        else
        {
            musicObject.Stop();
        }


        

    }

        IEnumerator Flashing()
    {
        int i=0;
        // The count has to land exactly on blinkingTime, so it must be a positive whole number.
        do{
            i++; 
            print("i value: " +  i);
            yield return new WaitForSeconds(Random.Range(minWaitTime,maxWaitTime));
            halLight.enabled = !halLight.enabled;
        }while(i!=blinkingTime);
        halLight.enabled = false;
        audioSource.SetActive(false);
         print("narration has stopped");
    }
}
