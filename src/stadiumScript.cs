/*
 * Follows the puck each physics step and casts four short rays around it. Where a ray hits an
 * object tagged Stadium, it spawns a particle effect one unit above the hit point. The rays run
 * along this object's own right and forward axes, so its rotation sets their directions. A new
 * effect is created on every step while a hit lasts, not once per contact.
 */
using UnityEngine;

public class stadiumScript : MonoBehaviour {
    public GameObject particleEffect;
    public Transform puck;

    void FixedUpdate() {

        // Sits 0.2 above the puck's centre but keeps its own rotation.
        transform.position = new Vector3(puck.position.x,puck.position.y + 0.2f,puck.position.z);

        RaycastHit hit;
        if(Physics.Raycast(transform.position,transform.right,out hit,0.1f))

        {
            if (hit.transform.CompareTag("Stadium")){
                Vector3 loc = new Vector3(hit.point.x,hit.point.y + 1,hit.point.z);
                // Euler -90 about x turns the effect's local z axis to point straight up.
                Instantiate(particleEffect, loc, Quaternion.Euler(-90, 0, 0));
            }
            
        }

        // This ray starts 0.4 higher and reaches 1.6, far longer than the 0.1 ray on the right
        // side.
        if(Physics.Raycast(transform.position + new Vector3(0,0.4f,0),-transform.right,out hit,1.6f))

        {
            if (hit.transform.CompareTag("Stadium")){
                Vector3 loc = new Vector3(hit.point.x,hit.point.y + 1,hit.point.z);
                Instantiate(particleEffect, loc, Quaternion.Euler(-90, 0, 0));
            }
        
        }


        // The 0.75 offset is along world -x and does not rotate with the object, unlike the ray
        // direction.
        if(Physics.Raycast(transform.position + new Vector3(-0.75f,0,0),transform.forward,out hit,0.85f))
        {
            if (hit.transform.CompareTag("Stadium")){
                Vector3 loc = new Vector3(hit.point.x,hit.point.y + 1,hit.point.z);
                Instantiate(particleEffect, loc, Quaternion.Euler(-90, 0, 0));
            }
            
        }
        if(Physics.Raycast(transform.position+ new Vector3(-0.75f,0,0),-transform.forward,out hit,0.85f))
        {
            if (hit.transform.CompareTag("Stadium")){
                Vector3 loc = new Vector3(hit.point.x,hit.point.y + 1,hit.point.z);
                Instantiate(particleEffect, loc, Quaternion.Euler(-90, 0, 0));
            }
        }
    }
}
