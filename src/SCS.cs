/*
 * Keeps this object on the Player's position and spins it about the vertical axis at CloudsSpeed
 * degrees per second.
 */
using UnityEngine;

public class SCS : MonoBehaviour
{
    public Transform Player;

    public float CloudsSpeed;
    
    void Update()
    {
        if (!Player)
        {
            return;
        }

        gameObject.transform.position = Player.transform.position;
        transform.Rotate(0, Time.deltaTime * CloudsSpeed, 0);
    }
}
