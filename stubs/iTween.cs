// Stands in for the iTween tweening library: ScaleTo alone, run through the engine stand-in's
// frames on scaled time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
  private Vector3 from;
  private Vector3 to;
  private float time;
  private float elapsed;

  /// <summary>
  /// Pairs the arguments as name, value, name, value...
  /// </summary>
  public static Hashtable Hash(params object[] args)
  {
    Hashtable hash = new Hashtable();
    for (int i = 0; i < args.Length; i += 2)
    {
      hash[args[i]] = args[i + 1];
    }
    return hash;
  }

  /// <summary>
  /// Grows the object's scale to "scale" over "time" seconds, ending exactly on it.
  /// </summary>
  public static void ScaleTo(GameObject target, Hashtable args)
  {
    iTween tween = target.AddComponent<iTween>();
    tween.from = target.transform.localScale;
    tween.to = (Vector3)args["scale"];
    tween.time = (float)args["time"];
  }

  void Update()
  {
    elapsed += Time.deltaTime;
    transform.localScale = elapsed < time ? from + (to - from) * (elapsed / time) : to;
    enabled = elapsed < time;
  }
}
