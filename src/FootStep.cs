/*
 * Plays the AudioSource on this object in bursts of 1.3 seconds while the CharacterController is
 * on the ground and moving. Update starts StopSound only when that source is not playing, so
 * bursts do not overlap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FootStep : MonoBehaviour
{
    public AudioSource stepSound;
    private CharacterController cc;
    // Start is called before the first frame update
    void Start()
    {
        cc = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        print("1 Cc: "+cc);
        print("1 audiosource: "+this.GetComponent<AudioSource>());
        print("1 cc speed: "+cc.velocity.magnitude);
        print("1 cc ground: "+cc.isGrounded);
        print("1 is play"+this.GetComponent<AudioSource>().isPlaying);
        



        if (cc.isGrounded)
        {
            
            // isPlaying becomes true as soon as StopSound calls Play, so later frames skip this
            // block until the sound stops.
            if (cc.velocity.magnitude > 0 && !this.GetComponent<AudioSource>().isPlaying)
            {
                print("play walk sound");
                StartCoroutine("StopSound", 1.3f);           
            }
        }

    }
       

    /// <summary>
    /// Plays the sound, waits duration seconds and then stops it, cutting off a longer clip at that
    /// point.
    /// </summary>
    IEnumerator StopSound(float duration)
    {
        this.GetComponent<AudioSource>().Play();
        print("test");
        yield return new WaitForSeconds(duration);
        this.GetComponent<AudioSource>().Stop();
        yield return null;
    }
    

}
