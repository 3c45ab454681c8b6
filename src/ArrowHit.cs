/*
 * Destroys any object that enters this object's 3D trigger or collides with it, logging each hit.
 */
using UnityEngine;

public class ArrowHit : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
    	print("Entered!");
        Destroy(col.gameObject);
    }
    
    void OnCollisionEnter(Collision col)
    {
    	print("Entered!");
        Destroy(col.gameObject);
    }

}
