// Stands in for the Unity engine: a script, whose Awake, Start, Update and messages are called by
// name, with Invoke and coroutines on scaled time.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
  internal static List<(MonoBehaviour owner, IEnumerator routine)> running = new List<(MonoBehaviour, IEnumerator)>();
  internal bool awoken;
  internal bool started;

  public void Invoke(string methodName, float time)
  {
    InvokeRepeating(methodName, time, 0);
  }

  public void InvokeRepeating(string methodName, float time, float repeatRate)
  {
    StartCoroutine(Repeat(methodName, time, repeatRate));
  }

  private IEnumerator Repeat(string methodName, float time, float repeatRate)
  {
    yield return new WaitForSeconds(time);
    Call(methodName);
    while (repeatRate > 0)
    {
      yield return new WaitForSeconds(repeatRate);
      Call(methodName);
    }
  }

  /// <summary>
  /// Runs the routine to its first yield now, then a step each frame.
  /// </summary>
  public void StartCoroutine(IEnumerator routine)
  {
    if (routine.MoveNext())
    {
      running.Add((this, routine));
    }
  }

  internal void Call(string methodName, params object[] args)
  {
    MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    method?.Invoke(this, args);
  }
}
