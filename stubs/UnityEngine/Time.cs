// Stands in for the Unity engine: the game clock.
namespace UnityEngine;

public static class Time
{
  public static float timeScale = 1;

  /// <summary>
  /// The frame step times timeScale, so 0 while the game is frozen.
  /// </summary>
  public static float deltaTime { get; internal set; }
}
