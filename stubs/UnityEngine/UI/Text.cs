// Stands in for the Unity engine: a UI label.
namespace UnityEngine.UI;

public class Text : Behaviour
{
  public string text = "";
}
