/*
 * Checks that preferences persist. One test runs the example twice as separate dotnet processes in
 * a fresh temporary folder, so the second run reads the PlayerPrefs file that the first run wrote.
 * The other test uses the Preferences setters and Reset directly and reads PlayerPrefs.txt from
 * the working directory.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class PreferencesTests
{
  /// <summary>
  /// Plays the example itself, in a folder of its own, until its input ends.
  /// </summary>
  static string Start(string folder, string typed)
  {
    ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location);
    // The working directory decides where the example keeps its saved preferences.
    start.WorkingDirectory = folder;
    start.RedirectStandardInput = true;
    start.RedirectStandardOutput = true;
    Process example = Process.Start(start);
    example.StandardInput.Write(typed);
    // Closing standard input ends the typed commands.
    example.StandardInput.Close();
    // Reading all output before WaitForExit keeps the child process from blocking on a full output
    // pipe.
    string printed = example.StandardOutput.ReadToEnd();
    example.WaitForExit();
    return printed;
  }

  [Fact]
  public void EverySettingSurvivesARestart()
  {
    string folder = Directory.CreateTempSubdirectory().FullName;
    Start(folder, "press Next\npress Buy\npress FreeCoin\npress SoundOnBtn\npress Tilt\npress Exit\n");
    // The second run only prints its state, so every checked value must come from the first run's
    // save.
    string printed = Start(folder, "show\n");
    Assert.Contains("Coins: 100", printed);
    Assert.Contains("(sound paused)", printed);
    Assert.Contains("Tilt[tilt-on]", printed);
    Directory.Delete(folder, true);
  }

  [Fact]
  public void SettersSaveEveryValueAndResetClearsEveryKey()
  {
    Preferences.Instance.Reset();
    Preferences.Instance.Coins = 300;
    Preferences.Instance.LevelUnlock = 4;
    Preferences.Instance.Level = 3;
    Preferences.Instance.Score = 7;
    Preferences.Instance.Tractor2 = 1;
    string saved = File.ReadAllText("PlayerPrefs.txt");
    // Tractor1=1 is expected in the file even though only Tractor2 was set.
    foreach (string pair in new[] { "Coins=300", "levelUnlock=4", "level=3", "score=7", "Tractor2=1", "Tractor1=1" })
    {
      Assert.Contains(pair, saved);
    }
    PlayerPrefs.SetInt("Sound", 1);
    PlayerPrefs.SetInt("Control", 2);
    PlayerPrefs.SetInt("Tracktor3", 1);
    Preferences.Instance.Reset();
    // Reset also clears keys that were written straight through PlayerPrefs.
    Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("Control"), PlayerPrefs.GetInt("Tracktor3"), PlayerPrefs.GetInt("Coins") });
    // After a reset, Level and LevelUnlock read 1 and Coins reads 0.
    Assert.Equal(new[] { 1, 1, 0 }, new[] { Preferences.Instance.Level, Preferences.Instance.LevelUnlock, Preferences.Instance.Coins });
    Assert.DoesNotContain("Coins", File.ReadAllText("PlayerPrefs.txt"));
  }
}
