// Stands in for the Unity engine: a UI picture, named by its sprite.
namespace UnityEngine.UI;

public class Image : Behaviour
{
  public Sprite sprite;
  public float fillAmount = 1;
}
