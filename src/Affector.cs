/*
 * Base for trigger effects: each 2D trigger entry passes the entering object to the subclass's
 * Affect.
 */
using UnityEngine;

public abstract class Affector : MonoBehaviour
{
    protected GameObject This;

    void Start()
    {
        This = gameObject;
    }

    public abstract void Affect(GameObject other);

    void OnTriggerEnter2D(Collider2D other)
    {
        Affect(other.gameObject);
    }
}
