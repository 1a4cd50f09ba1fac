// Stands in for the Unity engine: the shape that meets others, here only switched on or off.
namespace UnityEngine;

public class Collider : Component
{
  public bool enabled = true;
}
