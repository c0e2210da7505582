/*
 * Keeps musicObject1 inactive at start and activates it on any trigger entry; clickSound switches
 * it off and on so that it is enabled again.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour
{

    public GameObject musicObject1;

    

    void Start()
    {
        musicObject1.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void clickSound()
    {
        musicObject1.SetActive(false);
        musicObject1.SetActive(true);
    }

    void OnTriggerEnter(Collider other)
    {

        Debug.Log("Msuik collision");

        musicObject1.SetActive(true);
    }
}
