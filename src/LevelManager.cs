using UnityEngine;

/// <summary>
/// The gameplay scene's singleton: front and behind are the tractor's two attachment points, each
/// carrying an AttachedDttached.
/// </summary>
public class LevelManager : MonoBehaviour
{
  public static LevelManager Instance;
  public GameObject front;
  public GameObject behind;

  void Awake()
  {
    Instance = this;
  }
}
