using UnityEngine;
using UnityEngine.SceneManagement;

public class changeScene : MonoBehaviour
{
    public string sceneName;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This is public so that a UI Button's OnClick can call it.
    /// </summary>
    public void OnClickSceneChange()
    {
        // sceneName must be a scene in the build; the default mode replaces open scenes.
        SceneManager.LoadScene(sceneName);
    }
}
