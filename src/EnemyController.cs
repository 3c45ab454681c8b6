/*
 * Controls one enemy: each frame it turns off 2D collisions with an Arrow-tagged object, and once
 * dead is set it plays the die animation and moves to a fixed point.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
	public GameObject arrow;
	public GameObject player;
	public bool dead;

	// Start is called before the first frame update
	void Start()
	{
		player = uni.objSrch("Player");


	}

	// Update is called once per frame
	void Update()
	{
		arrow = GameObject.FindGameObjectWithTag("Arrow");
		if (arrow != null)
		{
			Physics2D.IgnoreCollision(GetComponent<BoxCollider2D>(), GameObject.FindGameObjectWithTag("Arrow").GetComponent<BoxCollider2D>());
		}
	
	
		if (dead == true)
		{
			GetComponent<Animator>().SetBool("die", true);
			transform.position = new Vector3(-51.31F, -2.62F);
		}

	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			// The enemy is destroyed only if F is pressed in the same frame that the player's
			// collision begins.
			if (Input.GetKeyDown(KeyCode.F))
			{
				Destroy(this.gameObject);
			}
		}
	}
	void playDeathSound()
	{
		FindObjectOfType<AudioManager>().Play("Enemy Death");
	}
	void destroyOrc()
	{
		Destroy(this.gameObject);
	}
}
