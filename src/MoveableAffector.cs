/*
 * Base for objects that both move and affect others: Move runs every frame, and each 2D trigger
 * entry passes the entering object to Affect.
 */
using UnityEngine;

public abstract class MoveableAffector : MonoBehaviour
{
    protected GameObject This;
    
    void Start()
    {
        This = gameObject;
    }

    void Update()
    {
        Move();
    }
    
    public abstract void Move();

    void OnTriggerEnter2D(Collider2D other)
    {
        Affect(other.gameObject);
    }

    public abstract void Affect(GameObject other);

}
