/*
 * Returns any collider leaving this trigger to a spawn point, upright and at rest: to topPoint if
 * its z is above 6, otherwise to botPoint.
 */
using UnityEngine;

public class outside : MonoBehaviour {
   
    
    public Transform botPoint; 
     public Transform topPoint; 
    private void OnTriggerExit(Collider other) {
        other.transform.rotation = Quaternion.Euler(0, 0, 0);
        if (other.gameObject.transform.position.z > 6){
         other.transform.position = topPoint.position;
      }else{
         other.transform.position = botPoint.position;
      }
        other.gameObject.GetComponent<Rigidbody>().velocity= new Vector3(0, 0, 0);
    }
}
