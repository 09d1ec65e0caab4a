using UnityEngine;
using UnityEngine.UI;

public class totalPoints : MonoBehaviour
{
    public Slider slid;
    /// <summary>
    /// This value is static, so it keeps its value in later scenes where ScoreUpdater reads it.
    /// </summary>
    public static float val;
    public TMPro.TMP_Text txt;

    // Start is called before the first frame update
    void Start()
    {
        txt = GetComponent<TMPro.TMP_Text>();
    }

    // Update is called once per frame
    void Update()
    {
        updateVal();
    }

    public void updateVal(){
        // The slider value is scaled by ten, so 0.5 becomes 5 points.
        val = slid.value*10;
        txt.text = val.ToString();
    }
}
