using UnityEngine;
using UnityEngine.SceneManagement;

public class stopTime : MonoBehaviour
{
    public GameObject pauseMenu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void resume(){
        Time.timeScale = 1; 
        pauseMenu.SetActive(false);     
    }

    public void pause(){
        // A time scale of 0 freezes physics and delayed Invoke calls.
        Time.timeScale = 0;
        pauseMenu.SetActive(true);
    }

    public void quit(){
        // The time scale carries over between scenes, so it is restored before leaving.
        Time.timeScale = 1;
        SceneManager.LoadScene("start");
    }
}
