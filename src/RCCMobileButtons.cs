/*
 * Holds references to on-screen driving control objects and passes camera-change requests to an
 * RCCCamManager in the scene, if one exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class RCCMobileButtons : MonoBehaviour {

    public GameObject gasButton;
    public GameObject brakeButton;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject handbrakeButton;
    public GameObject boostButton;
    public GameObject steeing;

    public void ChangeCamera() {
        
        // Without an active RCCCamManager, the request is silently ignored.
        if (FindObjectOfType<RCCCamManager>()) {
            FindObjectOfType<RCCCamManager>().ChangeCamera();
        }

    }

}
