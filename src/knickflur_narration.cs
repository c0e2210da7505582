/*
 * A trigger that starts narration: any collider that enters while audioSource is active plays
 * musicObject and starts Flashing. Flashing toggles halLight blinkingTime times at random
 * intervals, then turns it off and deactivates audioSource. After that, later entries stop the
 * music instead of starting it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class knickflur_narration : MonoBehaviour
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

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Backdoor music collision");
        if(audioSource.activeInHierarchy==true)
        {
            print("Test");
            musicObject.Play();
            // Each entry while audioSource is still active starts another Flashing alongside those
            // already running.
            StartCoroutine(Flashing());
        }
        else
        {
            musicObject.Stop();
        }
        print("musicObject playing? "+musicObject.isPlaying);

    }
    IEnumerator Flashing()
    {    
        int i = 0;
        do
        {
            i++;
            print("i value: "+i);
            yield return new WaitForSeconds(Random.Range(minWaitTime, maxWaitTime));
            halLight.enabled = !halLight.enabled;
        } while (i != blinkingTime);
        halLight.enabled = false;
        print("narration has stopped");
        audioSource.SetActive(false);
    }

    




}
