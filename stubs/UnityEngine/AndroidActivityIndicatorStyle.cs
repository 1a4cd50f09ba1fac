// Stands in for the Unity engine: the look of the activity indicator.
namespace UnityEngine;

public enum AndroidActivityIndicatorStyle
{
  InversedLarge
}
