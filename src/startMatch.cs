/*
 * Waits until this object has touched an object tagged Stadium. Then a single touch with projected
 * z between -2.5 and 0.5 makes the start object non-kinematic, pushes it along this object's up
 * axis, and loads the Main scene two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class startMatch : MonoBehaviour
{
    private Rigidbody rb;

    public GameObject start;

    private int isTouching = 0;
    void OnCollisionStay(Collision collision) {
        if (collision.transform.CompareTag("Stadium")){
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
            if (touchPos.z < 0.5 && touchPos.z > -2.5){
                rb = start.GetComponent<Rigidbody>();
                rb.isKinematic = false;
                rb.AddForce(transform.up * 300);
                // Clearing the flag stops further touches from pushing again or queuing another
                // load, until contact sets it once more.
                isTouching = 0;
                Invoke("loadStart",2);
            }
            
        }
    }

    void loadStart(){
        SceneManager.LoadScene("Main");
    }
}
