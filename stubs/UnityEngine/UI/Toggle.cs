// Stands in for the Unity engine: a UI switch.
namespace UnityEngine.UI;

public class Toggle : Behaviour
{
  public bool isOn;
}
