/*
 * Drives the game from the console: it registers both scene builders, loads the main menu and runs
 * one Host frame so the menu is built and started, then reads commands until input ends or
 * Application.Quit sets Host.quit. Each command acts on live objects and is followed by one more
 * frame, so its effects and any pending scene switch show. A command that throws is reported and
 * the loop goes on, and settings reach their file when the loop ends.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part: hands the engine stand-in the two scenes, loads the main menu and turns typed
/// lines into clicks, contacts and time, one frame after each.
/// </summary>
public class Program
{
  public static void Main()
  {
    Scenes.Register();
    SceneManager.LoadScene("MainMenu");
    // Without this frame the load stays pending, since the switch, Awake and Start all happen
    // inside Host.Frame.
    Host.Frame();
    Console.WriteLine("Commands: press NAME, toggle NAME on|off, touch TAG N, wait SECONDS, show");
    string line;
    while (!Host.quit && (line = Console.ReadLine()) != null)
    {
      try
      {
        Do(line);
      } catch (Exception e)
      {
        Console.WriteLine("Not done: " + e.Message);
      }
    }
    PlayerPrefs.Save();
  }

  public static void Do(string line)
  {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
      case "press":
        // Only objects active in the hierarchy are searched, so buttons in hidden panels are
        // skipped; of same-named ones, the first live, enabled one is pressed.
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == words[1] && b.enabled);
        if (button)
        {
          button.onClick.Invoke();
        } else
        {
          Console.WriteLine("Nothing clicked: no active, enabled button " + words[1]);
        }
        break;
      case "toggle":
        Object.FindObjectsOfType<Toggle>().First(t => t.name == words[1]).isOn = words[2] == "on";
        break;
      case "touch":
        TriggerWithFieldObjects machine = Object.FindObjectOfType<TriggerWithFieldObjects>();
        // Tiles whose collider is off were already used and are skipped; at most N of the rest get
        // a contact.
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag(words[1]).Where(t => t.GetComponent<Collider>().enabled).Take(int.Parse(words[2])).ToArray())
        {
          machine.gameObject.SendMessage("OnTriggerEnter", tile.GetComponent<Collider>());
        }
        break;
      case "wait":
        // Invariant culture parses 0.1 alike in every locale; it runs round(0.1 × 32) = 3 frames,
        // plus the frame after the command.
        Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        break;
      case "show":
        Show();
        break;
    }
    Host.Frame();
  }

  static void Show()
  {
    Console.WriteLine("scene " + SceneManager.GetActiveScene().name + (Time.timeScale == 0 ? " (frozen)" : "") + (AudioListener.pause ? " (sound paused)" : ""));
    Console.WriteLine("texts " + string.Join(" | ", Object.FindObjectsOfType<Text>().Select(t => t.name + ": " + t.text)));
    Console.WriteLine("shown " + string.Join(" ", GameObject.FindGameObjectsWithTag("Shown").Select(g => g.name)));
    Console.WriteLine("buttons " + string.Join(" ", Object.FindObjectsOfType<Button>().Select(b => b.name + Look(b) + (b.enabled ? "" : "(disabled)"))));
    TriggerWithFieldObjects machine = Object.FindObjectOfType<TriggerWithFieldObjects>();
    if (machine)
    {
      Console.WriteLine("left Plowing " + machine.remainPlow + ", seeds " + machine.remainSeed + ", watering " + machine.remainWater + ", wheat " + machine.remainWheat + ", sand " + machine.remainSands);
      Console.WriteLine("arrow to " + Object.FindObjectOfType<LookAtTarget>().target.name);
    }
  }

  static string Look(Button button)
  {
    Image image = button.GetComponent<Image>();
    return image && image.sprite ? "[" + image.sprite.name + "]" : "";
  }
}
