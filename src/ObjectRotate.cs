/*
 * Spins its object every frame by rot, in degrees per second on each axis.
 */
using UnityEngine;

public class ObjectRotate : MonoBehaviour
{
  public Vector3 rot;
  void Start()
  {

  }

  void Update()
  {
    transform.Rotate(rot * Time.deltaTime);
  }
}
