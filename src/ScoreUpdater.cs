/*
 * Counts puck entries into this goal trigger, keeping the score only as the text of a label. On
 * reaching the target, it shows the message object for the opposite tag and returns to the start
 * scene two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreUpdater : MonoBehaviour
{
    public TMPro.TMP_Text scoreText;
    public GameObject botText;
    public GameObject topText;

   private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Puck")){
            // The label text must already parse as a number, e.g. "0" at match start.
            float count = float.Parse(scoreText.text);
            count = count + 1;
            // The target is the static value set in totalPoints as slider value times 10, so a
            // slider at 0.5 ends the match at 5.
            if (count == totalPoints.val){
                
                if (gameObject.CompareTag("bot")){
                    topText.SetActive(true);
                }
                if (gameObject.CompareTag("top")){
                    botText.SetActive(true);
                }

                Invoke("loadStart",2);
            }

            scoreText.text = count.ToString();

            
        }
    }

    private void loadStart(){
        // Resets time scale to normal so the start scene does not begin frozen.
        Time.timeScale=1;
        SceneManager.LoadScene("start");
    }
}
