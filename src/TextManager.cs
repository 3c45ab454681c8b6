using UnityEngine;
using UnityEngine.UI;

public class TextManager : MonoBehaviour
{
    public Text gameText;
    // Start is called before the first frame update
    void Start()
    {
        gameText.text = "1";
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
