// Stands in for the Unity engine: a scene of the build list, made by the host's builder.
using System;

namespace UnityEngine.SceneManagement;

public class Scene
{
  public string name;
  public int buildIndex;
  internal Action build;
}
