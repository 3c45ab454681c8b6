using UnityEngine;

public class Solver : MonoBehaviour
{
    private GameObject[] arrows; // array of projectiles (although currently only one active)
    private GameObject arrow; // placeholder of projectile for quick references
    private GameObject enemy; // placeholder of enemy
    private float speed; // speed variable, speed is 0 when no arrows are on the game
    // Start is called before the first frame update
    void Start()
    {
        // This needs at least one object tagged "Arrow" at start. Otherwise the speed lookup below
        // throws.
        arrows = GameObject.FindGameObjectsWithTag("Arrow");
        arrow = GameObject.FindGameObjectWithTag("Arrow");
        enemy = GameObject.FindGameObjectWithTag("Enemy");
        speed = arrow.GetComponent<MoveArrow>().speed; // setting the speed reference to the projectiles speed
    }

    // Update is called once per frame
    void Update()
    {
        try
        {
            if (arrow != null) speed = arrow.GetComponent<MoveArrow>().speed; // the arrow's speed now, as the player may change it
            if (arrow != null && speed == 0) // when the speed is 0 and there are no projectiles
            {
                Debug.Log("Before: " + enemy.GetComponent<Animator>().GetBool("die"));
                enemy.GetComponent<Animator>().SetBool("die", true); // in the Animator we allow for a die parameter so allow enemy to die
                Debug.Log("After: " + enemy.GetComponent<Animator>().GetBool("die"));
                // The loop destroys the same arrow on every pass, not each item.
                foreach (var item in arrows)
                {
                    Destroy(arrow);// destroy the arrows again for good measure, could be removed for efficency
                }
                Destroy(GameObject.Find("block")); // destroy the block, could be merged with replace Boulder
                Destroy(arrow.GetComponent<MoveArrow>().clone); // destroy the clone
                // The enemy is placed at these fixed coordinates after death.
                enemy.transform.position = new Vector2(-51.31f, -2.58f); // set the enemies position so the destroyed object can be used
                Debug.Log("Ran");
            }

        }
        catch (System.Exception e) { Debug.Log(e); }
    }
}
