/*
 * A menu that knocks one of three objects upward once this object has touched a Stadium-tagged
 * object. A single touch is projected onto a plane, and its z picks the target: 5 to 9 is start
 * and loads Mid, 1.5 to 4.5 is options and loads option, and -2.5 to 0.5 is quit and closes the
 * application. Scene loads wait two seconds and quitting waits one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class textScript : MonoBehaviour {
    private Rigidbody rb;

    public GameObject start;
    public GameObject options;
    public GameObject quit;


    private int isTouching = 0;
    void OnCollisionStay(Collision collision) {
        if (collision.transform.CompareTag("Stadium")){
            // This is set on every physics step of contact, so it can be raised again after a
            // press if contact continues.
            isTouching = 1;
        }
        
    }


    void Update() {
        if (isTouching == 1){
            touchonce();
        }
    }

    private void touchonce(){
        if (Input.touchCount == 1) {
            Touch touch = Input.GetTouch(0);
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 29));
            if (touchPos.z < 9 && touchPos.z > 5){
                rb = start.GetComponent<Rigidbody>();
                rb.isKinematic = false;
                rb.AddForce(transform.up * 300);
                isTouching = 0;
                Invoke("loadStart",2);
            }
            // The bands do not overlap, so one touch triggers at most one object. Touches in the
            // gaps, such as z 4.7, do nothing.
            if (touchPos.z < 4.5 && touchPos.z > 1.5){
                rb = options.GetComponent<Rigidbody>();
                rb.isKinematic = false;
                rb.AddForce(transform.up * 300);
                isTouching = 0;
                Invoke("loadOption",2);
            }
            if (touchPos.z < 0.5 && touchPos.z > -2.5){
                rb = quit.GetComponent<Rigidbody>();
                rb.isKinematic = false;
                rb.AddForce(transform.up * 300);
                isTouching = 0;
                Invoke("ExitGame",1);
            }
            
        }
    }

    void loadStart(){
        SceneManager.LoadScene("Mid");
    }
    void loadOption(){
        SceneManager.LoadScene("option");
    }
    void ExitGame(){
        Application.Quit();
    }
}
