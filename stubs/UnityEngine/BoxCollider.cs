// Stands in for the Unity engine: a box-shaped collider.
namespace UnityEngine;

public class BoxCollider : Collider
{
}
