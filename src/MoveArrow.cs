using UnityEngine;

public class MoveArrow : MonoBehaviour
{
    public float speed;
    public GameObject Projectile;
    private Vector3 origp; // placeholder for original position
    private Quaternion origr; // I could use an empty object as the original location, but quaternions are fun
    public GameObject clone; // temporary object of the projectile for comparison
    private GameObject enemy; // old enemy, may save for later
    // Start is called before the first frame update
    void Start()
    {
        origp = transform.position;
        origr = transform.rotation;
        speed = 10.0f; // base speed, doubled when moving
    }

    // Update is called once per frame
    void Update()
    {
        // speed is doubled here, so the default of 10 moves the arrow 20 units per second to the
        // left.
        float move = speed * Time.deltaTime * 2; // move directly to the left
        transform.position += Vector3.left * move;
        // ignore collision for the arrow so it doesnt bounce off the enemy
        Physics2D.IgnoreCollision(GetComponent<BoxCollider2D>(), GameObject.Find("block").GetComponent<BoxCollider2D>());
        // if the speed is equal to 0, there are no more arrows. Destroy the arrow (also dies in onCollision, but for the odd chance it didnt die)
        try
        {
            // Speed reaching 0 marks the enemy dead and clears the arrow, its clone and the block.
            if (speed == 0 && Projectile != null) // when the speed is 0 and assuming the object isnt destroyed
            {
                enemy = GameObject.FindGameObjectWithTag("Enemy"); // find the enemy with the tag Enemy
                enemy.GetComponent<EnemyController>().dead = true; // dead becomes true so the animator can play dead animation
                Destroy(clone); // destroy cloned arrow since its no longer in sight and would mess with OnCollisionEnter2D
                Destroy(Projectile); //destroy arrow
                Destroy(GameObject.Find("block")); // destroy the block for a seamless transition. Original position wont be bothered by anything
            }
        }
        catch (System.Exception e) { Debug.Log(e); }

    }
    // when a collision happens with the arrow
    private void OnCollisionEnter2D(Collision2D other)
    {
        try
        {
            // Each problem is caught and logged, so a failed Instantiate or a missing component
            // does not stop the game.
            if (gameObject != null)
            {
                if (other.gameObject.tag == "ArrowHit") // if the tag is ArrowHit (only used for arrow)
                {
                    Destroy(Projectile); // destroy the arrow
                    // The clone respawns at the start position and rotation recorded in Start. The
                    // cloned arrow's collider and movement are turned back on because the prefab
                    // may have them off.
                    clone = Instantiate(Projectile, origp, origr); // clone a new arrow to take place at the original position, allow it to respawn or have new arrows will this one going
                    clone.GetComponent<BoxCollider2D>().enabled = true; // enable the box collider of the cloned projectile
                    clone.GetComponent<MoveArrow>().enabled = true; // enable the movement of the projectile
                }
                if (other.gameObject.tag == "Player") // if the arrow hits the player, the player has lost. Reset the game.
                {
                    // Hitting the player reloads the current level.
                    Application.LoadLevel(Application.loadedLevelName);
                }
            }
        }
        catch (System.Exception e) { Debug.Log(e); }
        
    }

}
