// Stands in for the Unity engine: the host's side that Unity's API does not show: the scene list,
// the frames at a fixed step, and the wish to quit.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Host
{
  /// <summary>
  /// A thirty-second of a second, which sums to whole seconds without rounding.
  /// </summary>
  public const float Step = 1f / 32;
  public static bool quit;

  public static void AddScene(string name, Action build)
  {
    SceneManager.scenes.Add(new Scene { name = name, buildIndex = SceneManager.scenes.Count, build = build });
  }

  /// <summary>
  /// One frame: a pending scene switch, Awake for every new active script, Start before its first
  /// Update, Update, then the coroutines, then what was destroyed goes.
  /// </summary>
  public static void Frame()
  {
    SceneManager.Switch();
    Time.deltaTime = Step * Time.timeScale;
    var routines = MonoBehaviour.running.ToArray();
    MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
    foreach (MonoBehaviour script in scripts)
    {
      if (!script.awoken && Live(script))
      {
        script.awoken = true;
        script.Call("Awake");
      }
    }
    foreach (MonoBehaviour script in scripts)
    {
      if (!script.started && script.enabled && Live(script))
      {
        script.started = true;
        script.Call("Start");
      }
    }
    foreach (MonoBehaviour script in scripts)
    {
      if (script.started && script.enabled && Live(script))
      {
        script.Call("Update");
      }
    }
    foreach (var (owner, routine) in routines)
    {
      // A routine ends with its object or its last step; a wait holds it until its scaled time is up.
      if (!owner || !(routine.Current is WaitForSeconds wait && (wait.left -= Time.deltaTime) > 0) && !routine.MoveNext())
      {
        MonoBehaviour.running.Remove((owner, routine));
      }
    }
    foreach (Object gone in Object.doomed.ToArray())
    {
      gone.Remove();
    }
    Object.doomed.Clear();
  }

  public static void Run(float seconds)
  {
    for (int i = 0; i < Math.Round(seconds / Step); i++)
    {
      Frame();
    }
  }

  private static bool Live(MonoBehaviour script)
  {
    return script && script.gameObject.activeInHierarchy;
  }
}
