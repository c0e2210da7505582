using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class glasroom_narration : MonoBehaviour
{
    public Light halLight;
    public AudioSource musicObject;
    public float minWaitTime;
    public float maxWaitTime;
    public GameObject axeAnimation;
    public GameObject bloodSpit;
    public AudioSource axeNoise;
    public float blinkingTime;
    public GameObject audioSource;

    // Start is called before the first frame update
    void Start()
    {
        axeAnimation.SetActive(false);
        bloodSpit.SetActive(false);
        halLight.enabled = false;

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Fires for any collider, and each entry before the narration is done starts another flashing
    /// run.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        

        if (audioSource.activeInHierarchy == true)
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
        axeAnimation.SetActive(true);
        axeNoise.Play();
        int i = 0;
        do
        {
            i++;
            print("i value: " + i);
            yield return new WaitForSeconds(Random.Range(minWaitTime, maxWaitTime));
            halLight.enabled = !halLight.enabled;
            // The blood spit appears on the 13th toggle, so blinkingTime must be at least 13 to
            // see it.
            if(i ==13)
            {bloodSpit.SetActive(true);}
        } while (i != blinkingTime);
        halLight.enabled = false;
        audioSource.SetActive(false);
    print("narration has stopped");
}
}
