// Stands in for the Unity engine: the base of everything in a scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
  internal static List<Object> doomed = new List<Object>();
  internal bool destroyed;

  public virtual string name { get; set; }

  /// <summary>
  /// False when null or destroyed, as Unity tests its objects.
  /// </summary>
  public static implicit operator bool(Object o)
  {
    return (object)o != null && !o.destroyed;
  }

  /// <summary>
  /// Takes effect at the end of the frame, so the object stays usable until then.
  /// </summary>
  public static void Destroy(Object o)
  {
    doomed.Add(o);
  }

  internal virtual void Remove()
  {
    destroyed = true;
  }

  public static T FindObjectOfType<T>() where T : Object
  {
    return FindObjectsOfType<T>().FirstOrDefault();
  }

  public static T[] FindObjectsOfType<T>() where T : Object
  {
    return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
  }
}
