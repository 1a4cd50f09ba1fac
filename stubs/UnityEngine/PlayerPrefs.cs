// Stands in for the Unity engine: saved int settings, kept in a file in the working folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class PlayerPrefs
{
  /// <summary>
  /// Kept as key=value lines in PlayerPrefs.txt in the working folder, unlike Unity's per-platform
  /// store.
  /// </summary>
  private const string FileName = "PlayerPrefs.txt";
  private static Dictionary<string, int> values;

  private static Dictionary<string, int> Values
  {
    get
    {
      if (values == null)
      {
        values = new Dictionary<string, int>();
        if (File.Exists(FileName))
        {
          foreach (string[] pair in File.ReadAllLines(FileName).Select(l => l.Split('=')))
          {
            values[pair[0]] = int.Parse(pair[1]);
          }
        }
      }
      return values;
    }
  }

  public static int GetInt(string key, int defaultValue = 0)
  {
    return Values.TryGetValue(key, out int value) ? value : defaultValue;
  }

  public static void SetInt(string key, int value)
  {
    Values[key] = value;
  }

  public static void DeleteAll()
  {
    Values.Clear();
  }

  public static void Save()
  {
    File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
  }
}
