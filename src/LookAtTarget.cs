using UnityEngine;

/// <summary>
/// Turns its transform to face target every frame while target is set.
/// </summary>
public class LookAtTarget : MonoBehaviour
{
  public Transform target;

  void Update()
  {
    if (target)
    {
      transform.LookAt(target);
    }
  }
}
