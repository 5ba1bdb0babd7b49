/*
 * Follows the target at its starting offset and enables the target's Destroyer_Scroll once the
 * player's firstTouch is true.
 */
using UnityEngine;
public class Camera_Scroll : MonoBehaviour
{
    public GameObject target;
    public GameObject player;
    public float speed;
    private Vector3 postionOffset = Vector3.zero;
    
    void Start()
    {
        player.GetComponent<MovePlayer>();
        target.GetComponent<Destroyer_Scroll>().enabled = false;
        postionOffset = transform.position - target.transform.position;
    }
    
    void Update()
    {
        if (player.GetComponent<MovePlayer>().firstTouch == true)
        {
            target.GetComponent<Destroyer_Scroll>().enabled = true;
        }
        
        // The target position is scaled by speed, so only a speed of 1 keeps the starting offset
        // fixed.
        this.transform.position = target.transform.position * speed + postionOffset;
    }
}
