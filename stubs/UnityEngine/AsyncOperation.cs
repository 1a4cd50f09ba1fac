// Stands in for the Unity engine: a scene load under way.
namespace UnityEngine;

public class AsyncOperation
{
  /// <summary>
  /// Holds at 0.9 while activation is held back, as Unity's does.
  /// </summary>
  public float progress = 0.9f;
  public bool allowSceneActivation = true;
  public bool isDone;
  internal SceneManagement.Scene scene;
}
