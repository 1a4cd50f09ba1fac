// Stands in for the Unity engine: a coroutine's wait on scaled time.
namespace UnityEngine;

public class WaitForSeconds
{
  internal float left;

  public WaitForSeconds(float seconds)
  {
    left = seconds;
  }
}
