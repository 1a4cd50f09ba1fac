using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's two scenes through the engine stand-in with a player's typed commands. Each
/// test begins from reset preferences in the main menu.
/// </summary>
public static class Player
{
  static Player()
  {
    Scenes.Register();
  }

  public static void Begin(Action saved = null)
  {
    Preferences.Instance.Reset();
    saved?.Invoke();
    SceneManager.LoadScene("MainMenu");
    Host.Frame();
  }

  /// <summary>
  /// Opens a level from the level selection, past the story's freeze.
  /// </summary>
  public static void Level(int level, int levelUnlock = 1)
  {
    Begin(() => Preferences.Instance.LevelUnlock = levelUnlock);
    Do("press Play", "press Level" + level, "wait 1");
  }

  /// <summary>
  /// Works the field down to 5 tiles and detaches the machine.
  /// </summary>
  public static void Complete(string kind)
  {
    Do("press CloseStory", "toggle Attach on", "touch " + kind + " 35", "toggle Attach off", "wait 0.1");
  }

  /// <summary>
  /// Runs the commands and returns what they printed.
  /// </summary>
  public static string Do(params string[] lines)
  {
    TextWriter console = Console.Out;
    StringWriter printed = new StringWriter();
    Console.SetOut(printed);
    try
    {
      foreach (string line in lines)
      {
        Program.Do(line);
      }
    } finally
    {
      Console.SetOut(console);
    }
    return printed.ToString();
  }

  public static bool Shown(string name)
  {
    return GameObject.Find(name);
  }

  public static string Text(string name)
  {
    return GameObject.Find(name).GetComponent<Text>().text;
  }

  public static string Look(string name)
  {
    return GameObject.Find(name).GetComponent<Image>().sprite.name;
  }
}
