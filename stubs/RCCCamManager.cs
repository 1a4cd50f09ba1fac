// Stands in for the camera manager of the vehicle-controller package: no cameras are drawn, it
// only steps through the named views.
using UnityEngine;

public class RCCCamManager : MonoBehaviour
{
  public string[] views = { "TPS", "FPS", "Wheel", "Fixed" };
  public int cameraMode;

  public void ChangeCamera()
  {
    cameraMode = (cameraMode + 1) % views.Length;
    Debug.Log("Camera " + views[cameraMode]);
  }
}
