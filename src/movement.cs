/*
 * Moves a rigidbody toward a touch point each physics step. Velocity is zeroed every step, so the
 * body stops whenever there is no touch in the allowed band. With two or more touches, the one
 * whose world point has the lower z is followed.
 */
using UnityEngine;

public class movement : MonoBehaviour {
    private Rigidbody rb;

    void Start() {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate() {
        rb.velocity = new Vector3(0, 0, 0);
        if (Input.touchCount == 1) {
            Touch touch = Input.GetTouch(0);
            // Depth 29 projects the touch onto a plane 29 units in front of the camera, and only
            // the resulting z is tested.
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 29));
            // Touches with z outside -9 to 3.6 are ignored, which leaves the body at rest.
            if (touchPos.z < 3.6f && touchPos.z > -9) {
                Vector3 direction = touchPos - transform.position;
                direction = direction.normalized;
                // Speed does not depend on distance: 2500 times the fixed step, so a 0.02 s step
                // gives 50 units per second.
                rb.velocity = direction * Time.deltaTime * 2500;
            }
        }

        if (Input.touchCount > 1) {
            Touch touch1 = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);
            Vector3 touchPos1 = Camera.main.ScreenToWorldPoint(new Vector3(touch1.position.x, touch1.position.y, 29));
            Vector3 touchPos2 = Camera.main.ScreenToWorldPoint(new Vector3(touch2.position.x, touch2.position.y, 29));
            Touch touch;
            // Only the first two touches are compared, so a third touch is never followed.
            if (touchPos1.z < touchPos2.z) {
                touch = Input.GetTouch(0);
            } else {
                touch = Input.GetTouch(1);
            }
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 29));
            if (touchPos.z < 3.6f && touchPos.z > -9) {
                Vector3 direction = touchPos - transform.position;
                direction = direction.normalized;

                rb.velocity = direction * Time.deltaTime * 2500;
            }
        }
    }
}
