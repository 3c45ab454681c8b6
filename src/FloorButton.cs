using UnityEngine;

/// <summary>
/// The button holds its target active only while something stays in its trigger.
/// </summary>
public class FloorButton : MonoBehaviour
{
    public GameObject ButtonTop;
    public GameObject ButtonTarget;

    private Vector3 RaisedPosition;

    private bool Pressed;

    private int Inside; // colliders now in the trigger

    // Start is called before the first frame update
    void Start()
    {
        RaisedPosition = ButtonTop.transform.position;
        Pressed = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The Pressed flag stops a second collider entering from repeating the press. The button
        // is released when the last collider inside leaves.
        Inside++;
        if (Pressed == false)
        {
            ButtonTop.SetActive(false);
            Pressed = true;

            ButtonTarget.SetActive(true);
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        Inside--;
        if (Pressed == true && Inside == 0)
        {
            //Move the button back to normal
            ButtonTop.SetActive(true);
            Pressed = false;
            ButtonTarget.SetActive(false);
        }
    }
}
