/*
 * Switches to full screen at startup, keeping the current width and height.
 */
using UnityEngine;

public class CmSript : MonoBehaviour {
    void Start() {
        Screen.SetResolution(Screen.width, Screen.height, true);
    }
}
