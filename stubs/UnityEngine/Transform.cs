// Stands in for the Unity engine: place, turn, size and the parent and children of an object.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
  private Transform parentTransform;
  private List<Transform> children = new List<Transform>();
  public Vector3 position;
  public Vector3 eulerAngles;
  public Vector3 localScale = new Vector3(1, 1, 1);

  public Transform parent
  {
    get { return parentTransform; }
    set
    {
      parentTransform?.children.Remove(this);
      parentTransform = value;
      parentTransform?.children.Add(this);
    }
  }

  public int childCount
  {
    get { return children.Count; }
  }

  public Transform GetChild(int index)
  {
    return children[index];
  }

  public void Rotate(Vector3 angles)
  {
    eulerAngles = eulerAngles + angles;
  }

  /// <summary>
  /// Turns so that the forward (z) axis points at the target.
  /// </summary>
  public void LookAt(Transform target)
  {
    Vector3 way = target.position - position;
    double degrees = 180 / Math.PI;
    eulerAngles = new Vector3((float)(-Math.Atan2(way.y, Math.Sqrt(way.x * way.x + way.z * way.z)) * degrees), (float)(Math.Atan2(way.x, way.z) * degrees), 0);
  }
}
