/*
 * Toggles the attached Light on and off forever, waiting a random time between minWaitTime and
 * maxWaitTime seconds each time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlickerLight : MonoBehaviour
{
    private Light light;
    public float minWaitTime;
    public float maxWaitTime;

    void Start()
    {
        light = GetComponent<Light>();
        StartCoroutine(Flashing());
    }

    void Update()
    {

    }

    IEnumerator Flashing()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(minWaitTime, maxWaitTime));
            light.enabled = !light.enabled;
        }
    }
}
