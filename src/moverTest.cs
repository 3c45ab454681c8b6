using UnityEngine;

public class moverTest : MonoBehaviour
{
    public GameObject doorLock;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    void OnCollisionEnter2D(Collision2D other)
    {
        // Touching an object tagged "TempTrigger" unlocks the door by deactivating doorLock.
        if (other.gameObject.tag == "TempTrigger")
        {
            Debug.Log("this");
            doorLock.SetActive(false);
        }
    }
}
