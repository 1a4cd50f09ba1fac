// Stands in for the Unity engine: a UI button and the calls it makes when clicked.
using System;

namespace UnityEngine.UI;

public class Button : Behaviour
{
  public ButtonClickedEvent onClick = new ButtonClickedEvent();

  public class ButtonClickedEvent
  {
    private Action listeners;

    public void AddListener(Action call)
    {
      listeners += call;
    }

    public void Invoke()
    {
      listeners?.Invoke();
    }
  }
}
