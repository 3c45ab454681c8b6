using UnityEngine;
using UnityEngine.SceneManagement;

public class Warp : MonoBehaviour
{
    private GameObject player;
    private GameObject otherDoor;
    private GameObject enemy;

    // Start is called before the first frame update
    void Start()
    {
        otherDoor = uni.objSrch("DoorToRoom");
        player = uni.objSrch("Player");
        // If no object named "Enemy" exists, enemy is null from the start and warping is allowed
        // at once.
        enemy = uni.objSrch("Enemy");
    }

    // Update is called once per frame
    void Update()
    {
        // ignore collisions between the player and the box collider attached to the door. This is used when warping as standard collision rules apply
        Physics2D.IgnoreCollision(GetComponent<BoxCollider2D>(), player.GetComponent<BoxCollider2D>());
    }

    // each time the mouse hovers over the door
    private void OnMouseOver()
    {
        // Test to see if the enemy is gone and the mouse button 0 is clicked
        if (enemy == null && Input.GetMouseButtonDown(0))
            // if mouse button 0 is pressed (click),
        {
            // "warp" the player to the other door
            player.transform.position = otherDoor.transform.position;
        }
    }
}
