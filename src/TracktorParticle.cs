using UnityEngine;

/// <summary>
/// Serializable so instances can be edited in the Inspector as a field of a component.
/// </summary>
[System.Serializable]
public class TracktorParticle
{
  public GameObject[] particle;
}
