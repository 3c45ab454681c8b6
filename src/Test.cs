/*
 * Moves its object toward target at speed units per second. When it collides with an object tagged
 * ArrowHit, it removes this component, which stops the movement.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public Transform target;
    public float speed;

    // Update is called once per frame
    void Update()
    {
        float move = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, move);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "ArrowHit")
        {
            // Destroy(this) removes only this component; the GameObject stays in the scene.
            Destroy(this);
        }
    }
}
