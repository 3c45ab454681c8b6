/*
 * Trigger effect that burns any Box on the entering object and logs whether one was found.
 */
using UnityEngine;

public class FireAnim : Affector
{
    public override void Affect(GameObject other)
    {
        Debug.Log("What");

        Box TempBox = other.GetComponent<Box>();
        if (TempBox != null)
        {
            Debug.Log("Box");
            TempBox.Burn();
        }
        else
        {
            Debug.Log("No box");
        }
    }
}
