using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A machine joined to the tractor. The activator is on while it is attached; chkDttached is set by
/// TriggerWithFieldObjects once the field is nearly done.
/// </summary>
public class AttachedDttached : MonoBehaviour
{
  public Toggle activator;
  public bool chkDttached;
  public GameObject fieldComplete;
  public bool isLevelCompleted;

  void Update()
  {
    if (activator.isOn && !chkDttached)
    {
      // Attached and the field not yet done: the arrow leads to the field.
      GameObject.Find("ArrowDirection").GetComponent<LookAtTarget>().target = FindObjectOfType<MissionAI>().targetField;
    } else if (chkDttached && !activator.isOn)
    {
      // Detached after the field: GameManager.Update completes the level once.
      isLevelCompleted = true;
      chkDttached = false;
    }
  }
}
