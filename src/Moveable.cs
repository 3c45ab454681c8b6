/*
 * Base for objects whose subclass Move runs once per frame from Update.
 */
using UnityEngine;

public abstract class Moveable : MonoBehaviour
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
}
