/*
 * Reloads the active scene by name when F1 is pressed, restarting the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpellController : MonoBehaviour
{
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.F1))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

    }

} 
