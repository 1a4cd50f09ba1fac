// Stands in for the Unity engine: the app's store address and its leaving, printed.
using System;

namespace UnityEngine;

public static class Application
{
  public static string identifier = "com.sample.tractorfarming";

  public static void OpenURL(string url)
  {
    Console.WriteLine("Open " + url);
  }

  public static void Quit()
  {
    Console.WriteLine("Quit");
    Host.quit = true;
  }
}
