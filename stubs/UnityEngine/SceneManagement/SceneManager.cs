// Stands in for the Unity engine: the build list of scenes and their loading.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
  internal static List<Scene> scenes = new List<Scene>();
  private static AsyncOperation loading;
  private static Scene active;

  public static Scene GetActiveScene()
  {
    return active;
  }

  public static void LoadScene(string sceneName)
  {
    LoadSceneAsync(scenes.FindIndex(s => s.name == sceneName));
  }

  public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
  {
    loading = new AsyncOperation();
    loading.scene = scenes[sceneBuildIndex];
    return loading;
  }

  /// <summary>
  /// At the start of a frame, a load whose activation is allowed destroys the old scene's objects
  /// and builds the new one.
  /// </summary>
  internal static void Switch()
  {
    if (loading != null && loading.allowSceneActivation)
    {
      foreach (GameObject old in GameObject.all.ToArray())
      {
        old.Remove();
      }
      MonoBehaviour.running.Clear();
      Object.doomed.Clear();
      active = loading.scene;
      loading.progress = 1;
      loading.isDone = true;
      loading = null;
      active.build();
    }
  }
}
