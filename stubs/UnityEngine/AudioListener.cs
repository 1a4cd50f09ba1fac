// Stands in for the Unity engine: the game's sound, only paused or not.
namespace UnityEngine;

public static class AudioListener
{
  public static bool pause;
}
