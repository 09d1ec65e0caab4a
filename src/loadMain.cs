using UnityEngine;
using UnityEngine.SceneManagement;
public class loadMain : MonoBehaviour
{    
    // Start is called before the first frame update
    void Start()
    {
        // This scene stays for three seconds and then switches to the start scene.
        Invoke("loadStart",3);
    }

    void loadStart()
    {
        SceneManager.LoadScene("start");
    }
}
