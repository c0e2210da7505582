using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bloodStep : MonoBehaviour
{
    public AudioSource stepSound;
    public AudioSource bloodSound;
    private bool bloodIsActive;
    private CharacterController cc;
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {

        cc = Player.GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        print("blood is ctive: "+bloodIsActive);
        print("blood sfx is active "+bloodSound.isPlaying);



        // Checks only while grounded, so jumping or falling starts no blood step.
        if (cc.isGrounded)
        {

            // Waiting for bloodSound to stop keeps one coroutine per step instead of one per
            // frame.
            if (cc.velocity.magnitude > 0 && bloodIsActive == true && bloodSound.isPlaying == false)
            {
                // Disabling the normal step source stops it from playing over the blood sound;
                // leaving the blood area turns it back on.
                stepSound.enabled = false;
                stepSound.Stop();                
                StartCoroutine("BloodSound", 2.0f);
            }
        }
        // Leaving the blood area cuts off a blood step at once.
        if(bloodIsActive==false)
        {
            print("bloodIsActive == false ");
            bloodSound.Stop();
        }

    }


    void OnTriggerEnter(Collider other)
    {
        Debug.Log("blood Collision detected!");
        if (other.CompareTag("Player"))
        {
            print("blood collision detected");
            stepSound.Stop();
            bloodIsActive = true;

        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            print("no blood collision detected");
            bloodIsActive = false;
            stepSound.enabled = true;
        }
    }
   
    
    /// <summary>
    /// Plays the blood step for duration seconds, e.g. 2 s from Update.
    /// </summary>
    IEnumerator BloodSound(float duration)
    {
        
        bloodSound.Play();
        print("blood test");
        yield return new WaitForSeconds(duration);
        bloodSound.Stop();

        yield return null;
    }
}
