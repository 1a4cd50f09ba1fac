// Stands in for the Unity engine: the phone's activity indicator, printed.
using System;

namespace UnityEngine;

public static class Handheld
{
  public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
  {
    Console.WriteLine("Activity indicator style " + style);
  }

  public static void StartActivityIndicator()
  {
    Console.WriteLine("Activity indicator on");
  }

  public static void StopActivityIndicator()
  {
    Console.WriteLine("Activity indicator off");
  }
}
