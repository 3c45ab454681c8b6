/*
 * Trigger effect that freezes the entering object's Box and ignores objects without one.
 */
using UnityEngine;

public class IceAnim : Affector
{
    public override void Affect(GameObject other)
    {
        Box TempBox = other.GetComponent<Box>();
        if (TempBox != null)
        {
            TempBox.Freeze();
        }
    }
}
