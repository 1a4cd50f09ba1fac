/*
 * Drives the main menu and a level through typed commands, checking what the scene shows, what
 * PlayerPrefs holds and engine state such as AudioListener.pause, the active scene and Host.quit.
 * Each test calls Begin, which resets preferences, runs an optional setup that seeds saved values,
 * then loads MainMenu and runs one frame, so the menu reads those values as it starts. Commands
 * run in order through Do, and Shown, Text and Look inspect scene objects by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Player;

public class MenuTests
{
  [Fact]
  public void OpeningTheMenuShowsTheSavedCoinsTractorSoundAndControls()
  {
    Begin(() =>
    {
      // These values are seeded before the scene loads, so the menu shows them on its first frame.
      Preferences.Instance.Coins = 700;
      PlayerPrefs.SetInt("Tracktor", 2);
      // A saved Sound of 1 means muted, which is why AudioListener.pause is expected true.
      PlayerPrefs.SetInt("Sound", 1);
      PlayerPrefs.SetInt("Control", 2);
    });
    Assert.Equal("700", Text("Coins"));
    Assert.True(Shown("Tractor2"));
    Assert.False(Shown("Tractor0"));
    Assert.True(Shown("SoundOffBtn"));
    Assert.False(Shown("SoundOnBtn"));
    Assert.True(AudioListener.pause);
    Assert.Equal("tilt-on", Look("Tilt"));
  }

  [Fact]
  public void SoundTurnsOffAndOnInTheMenuAndInALevel()
  {
    Begin();
    // Pressing SoundOnBtn stores 1 and pauses audio, and pressing SoundOffBtn stores 0 and resumes
    // it.
    Do("press SoundOnBtn");
    Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
    Assert.True(AudioListener.pause);
    Do("press SoundOffBtn");
    Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
    Assert.False(AudioListener.pause);
    Level(1);
    // In a level the story panel is still open, so it is closed after the sound button is pressed.
    Do("press SoundOnBtn", "press CloseStory");
    Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
    Assert.True(AudioListener.pause);
    Do("press SoundOffBtn");
    Assert.False(AudioListener.pause);
  }

  [Fact]
  public void ControlsAreSavedAndSwapSpritesInTheMenuAndInALevel()
  {
    Begin();
    Do("press Arrow");
    Assert.Equal(1, PlayerPrefs.GetInt("Control"));
    // The three sprites are in Steering, Arrow, Tilt order, and only the chosen control has an
    // "-on" sprite: Arrow saves 1, Tilt saves 2 and Steering saves 0.
    Assert.Equal(new[] { "steering-off", "arrows-on", "tilt-off" }, Controls());
    Do("press Tilt");
    Assert.Equal(2, PlayerPrefs.GetInt("Control"));
    Assert.Equal(new[] { "steering-off", "arrows-off", "tilt-on" }, Controls());
    Do("press Steering");
    Assert.Equal(0, PlayerPrefs.GetInt("Control"));
    Assert.Equal(new[] { "steering-on", "arrows-off", "tilt-off" }, Controls());
    Level(1);
    Do("press Tilt");
    Assert.Equal(2, PlayerPrefs.GetInt("Control"));
    Assert.Equal(new[] { "steering-off", "arrows-off", "tilt-on" }, Controls());
    // Arrow then Steering ends with only steering on, so the last press decides the control.
    Do("press Arrow", "press Steering");
    Assert.Equal(new[] { "steering-on", "arrows-off", "tilt-off" }, Controls());
  }

  /// <summary>
  /// Reads the three control sprites in a fixed order so one array comparison checks them all.
  /// </summary>
  static string[] Controls()
  {
    return new[] { Look("Steering"), Look("Arrow"), Look("Tilt") };
  }

  [Fact]
  public void FreeCoinsAddAHundredSavedAndCloseThePanel()
  {
    Begin();
    // After the reset there are 0 coins, so Buy on the next tractor opens the MoreCash panel, and
    // FreeCoin raises the balance from 0 to 100.
    Do("press Next", "press Buy", "press FreeCoin");
    Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
    Assert.Equal("100", Text("Coins"));
    Assert.False(Shown("MoreCash"));
  }

  [Fact]
  public void BrowsingWrapsAtBothEndsAndOffersTractorsNotOwned()
  {
    Begin();
    // Previous on Tractor0 wraps around to Tractor3, which is priced at 2000.
    Do("press Previous");
    Assert.True(Shown("Tractor3"));
    Assert.False(Shown("Tractor0"));
    Assert.Equal("2000", Text("Price"));
    // Next on Tractor3 wraps back to Tractor0, which shows no Buy button.
    Do("press Next");
    Assert.True(Shown("Tractor0"));
    Assert.False(Shown("Buy"));
  }

  [Fact]
  public void BuyingTakesThePriceOnlyWhenTheCoinsReach()
  {
    Begin(() => Preferences.Instance.Coins = 200);
    // Tractor1 costs 200, so buying it leaves 200 - 200 = 0 coins and saves it as owned.
    Do("press Next", "press Buy");
    Assert.Equal(0, Preferences.Instance.Coins);
    Assert.Equal(1, PlayerPrefs.GetInt("Tracktor1"));
    Assert.False(Shown("Buy"));
    // With 0 coins, Buy on Tractor2 opens MoreCash and takes nothing.
    Do("press Next", "press Buy");
    Assert.True(Shown("MoreCash"));
    Assert.Equal(0, Preferences.Instance.Coins);
    Assert.Equal(0, PlayerPrefs.GetInt("Tracktor2"));
  }

  [Fact]
  public void PlayStoresAnOwnedTractorAndOpensTheLevels()
  {
    Begin(() => PlayerPrefs.SetInt("Tracktor1", 1));
    // Two Next presses reach the unowned Tractor2, so Play shows MoreCash1 and stays in tractor
    // selection.
    Do("press Next", "press Next", "press Play");
    Assert.True(Shown("MoreCash1"));
    Assert.False(Shown("LevelSelection"));
    Do("press Previous", "press Play");
    Assert.Equal(1, PlayerPrefs.GetInt("Tracktor"));
    Assert.True(Shown("LevelSelection"));
    Assert.False(Shown("TractorSelection"));
  }

  [Fact]
  public void TheLevelButtonsOpenExactlyTheUnlockedLevels()
  {
    Begin(() => Preferences.Instance.LevelUnlock = 3);
    Do("press Play");
    // Only enabled buttons whose names start with "Level" count as open levels.
    Button[] open = System.Array.FindAll(Object.FindObjectsOfType<Button>(), b => b.enabled && b.name.StartsWith("Level"));
    Assert.Equal(new[] { "Level1", "Level2", "Level3" }, System.Array.ConvertAll(open, b => b.name));
    Assert.Equal("unlock", Look("Level3"));
    Assert.Equal("lock", Look("Level4"));
    Assert.False(Shown("Label4"));
    // A locked level button prints "Nothing clicked" and leaves the menu scene at build index 0.
    Assert.Contains("Nothing clicked", Do("press Level4"));
    Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
  }

  [Fact]
  public void StartingALevelSavesItAndLoadsTheGameplayScene()
  {
    Begin(() => Preferences.Instance.LevelUnlock = 2);
    Do("press Play");
    string printed = Do("press Level2");
    Assert.Equal(2, Preferences.Instance.Level);
    Assert.Contains("Activity indicator on", printed);
    Assert.True(Shown("Loading"));
    // The indicator turns off after 0.1 seconds, when build index 1 is active.
    Assert.Contains("Activity indicator off", Do("wait 0.1"));
    Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
  }

  [Fact]
  public void RateAndMoreGamesOpenTheStoreAndExitQuits()
  {
    Begin();
    Assert.Contains("Open https://play.google.com/store/apps/details?id=" + Application.identifier, Do("press Rate"));
    Assert.Contains("Open https://play.google.com/store/apps/developer?id=", Do("press Games"));
    Do("press Exit");
    // Exit sets the Host.quit flag instead of ending the test process.
    Assert.True(Host.quit);
  }
}
