/*
 * Plays the Gameplay scene through console commands and checks fuel, pausing, the story panel,
 * tile counting, the field-complete banner, the arrow, level completion and unlocking, reloads and
 * the camera button. Time moves only in Host frames of 1/32 s: a wait of S seconds runs round(S ×
 * 32) frames, and every command adds one frame more. The counts below follow from that.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Player;

public class LevelTests
{
  [Fact]
  public void ALevelOpensOnItsFrozenStoryUntilClosed()
  {
    Level(1);
    Assert.StartsWith("Welcome to season", Text("StoryText"));
    Assert.Equal(0, Time.timeScale);
    Assert.Equal("300", Text("Fuel"));
    Assert.True(Object.FindObjectOfType<GameManager>().nextButton.activeSelf);
    Do("press CloseStory");
    Assert.Equal(1, Time.timeScale);
    Assert.False(Shown("Story"));
    Begin();
    // The same level reached from the menu through Play and Level1 must also unfreeze time once
    // its story is closed.
    Do("press Play", "press Level1", "wait 0.1", "press CloseStory", "wait 1");
    Assert.Equal(1, Time.timeScale);
  }

  [Fact]
  public void FuelDrainsEachSecondAndRunsOutIntoOneGameOver()
  {
    Level(1);
    int ads = FacebookAdManager.Instance.interstitials;
    // Fuel drops by one for each whole second of scaled time, so wait 3 takes 300 to 297.
    Do("press CloseStory", "wait 3");
    Assert.Equal("297", Text("Fuel"));
    // 310 more seconds outlast the 297 left, so fuel stops at 0 and game over shows.
    Do("wait 310");
    Assert.True(Shown("GameOver"));
    Assert.Equal("0", Text("Fuel"));
    // Finishing the field after game over must not complete the level, pay coins or ask for a
    // second ad.
    Do("toggle Attach on", "touch Plowing 35", "toggle Attach off", "wait 0.1");
    Assert.False(Shown("LevelComplete"));
    Assert.Equal(0, Preferences.Instance.Coins);
    Assert.Equal(ads + 1, FacebookAdManager.Instance.interstitials);
  }

  [Fact]
  public void FuelHoldsBehindTheStoryWhilePausedAndAfterTheLevel()
  {
    Level(1);
    // Before the story is closed time is frozen, so five seconds cost no fuel; the same holds
    // while paused and after completion.
    Do("wait 5");
    Assert.Equal("300", Text("Fuel"));
    Do("press CloseStory", "press Pause", "wait 5", "press Resume");
    Assert.Equal("300", Text("Fuel"));
    Complete("Plowing");
    string fuel = Text("Fuel");
    Do("wait 5");
    Assert.Equal(fuel, Text("Fuel"));
  }

  [Theory]
  [InlineData(1, "Plowing")]
  [InlineData(2, "seeds")]
  [InlineData(3, "watering")]
  [InlineData(4, "wheat")]
  [InlineData(1, "sand")]
  public void EachTileKindCountsDownWhileAttachedAndFiresAtFiveLeft(int level, string kind)
  {
    Level(level, level);
    GameObject machine = GameObject.Find("Machine");
    if (kind == "sand")
    {
      // Sand has no level of its own: forty sand tiles are added, and the trigger script is
      // replaced by a fresh one that starts after they exist; Destroy takes effect at the end of
      // the frame.
      for (int i = 1; i <= 40; i++)
      {
        Scenes.Tile(GameObject.Find("Field"), kind, i);
      }
      Object.Destroy(machine.GetComponent<TriggerWithFieldObjects>());
      machine.AddComponent<TriggerWithFieldObjects>();
    }
    // Touches while not attached must not count, so 40 stay left.
    Do("press CloseStory", "touch " + kind + " 3");
    TriggerWithFieldObjects field = machine.GetComponent<TriggerWithFieldObjects>();
    int Left()
    {
      int[] left = { field.remainPlow, field.remainSeed, field.remainWater, field.remainWheat, field.remainSands };
      return left[System.Array.IndexOf(new[] { "Plowing", "seeds", "watering", "wheat", "sand" }, kind)];
    }
    Assert.Equal(40, Left());
    GameObject tile = GameObject.FindGameObjectsWithTag(kind)[0];
    // 34 touches leave 6; the 35th reaches 5, which shows FieldComplete, marks both attachment
    // points and turns the arrow back to the machine.
    Do("toggle Attach on", "touch " + kind + " 34");
    Assert.Equal(6, Left());
    Assert.False(Shown("FieldComplete"));
    Do("touch " + kind + " 1");
    Assert.Equal(5, Left());
    Assert.True(Shown("FieldComplete"));
    Assert.True(LevelManager.Instance.front.GetComponent<AttachedDttached>().chkDttached);
    Assert.True(LevelManager.Instance.behind.GetComponent<AttachedDttached>().chkDttached);
    Assert.Equal("Machine", Object.FindObjectOfType<LookAtTarget>().target.name);
    // Wheat and sand tiles are destroyed on touch, leaving 5 tagged; the other kinds stay, take
    // the croped material, lose their collider and reach their target scale within two seconds.
    Assert.Equal(kind == "wheat" || kind == "sand", !tile);
    Assert.Equal(kind == "wheat" || kind == "sand" ? 5 : 40, GameObject.FindGameObjectsWithTag(kind).Length);
    if (tile)
    {
      Assert.Equal("croped", tile.GetComponent<Renderer>().material.name);
      Assert.False(tile.GetComponent<BoxCollider>().enabled);
      Do("wait 2");
      Vector3 scale = kind == "watering" ? Object.FindObjectOfType<MissionAI>().scaleToWatering : new Vector3(1, 1, 1);
      Assert.Equal(new[] { scale.x, scale.y, scale.z }, new[] { tile.transform.localScale.x, tile.transform.localScale.y, tile.transform.localScale.z });
    }
  }

  [Fact]
  public void TheFieldCompleteBannerGoesAfterThreeSecondsButStaysWhileFrozen()
  {
    Level(1);
    // While paused the banner's three-second timer does not run; after Resume it is still shown at
    // 2.5 s and gone by 3 s.
    Do("press CloseStory", "toggle Attach on", "touch Plowing 35", "press Pause", "wait 5");
    Assert.True(Shown("FieldComplete"));
    Do("press Resume", "wait 2.5");
    Assert.True(Shown("FieldComplete"));
    Do("wait 0.5");
    Assert.False(Shown("FieldComplete"));
  }

  [Fact]
  public void TheArrowLeadsToTheMachineThenTheFieldThenTheMachine()
  {
    Level(1);
    Transform arrow = GameObject.Find("ArrowDirection").transform;
    Do("press CloseStory");
    Assert.Equal("Machine", arrow.GetComponent<LookAtTarget>().target.name);
    // Arrow at the origin and machine at z -20: atan2(0, -20) gives 180; the field at z 20 gives
    // 0.
    Assert.Equal(180, arrow.eulerAngles.y);
    Do("toggle Attach on", "wait 0.1");
    Assert.Equal("Field", arrow.GetComponent<LookAtTarget>().target.name);
    Assert.Equal(0, arrow.eulerAngles.y);
    Do("touch Plowing 35", "wait 0.1");
    Assert.Equal("Machine", arrow.GetComponent<LookAtTarget>().target.name);
    Assert.Equal(180, arrow.eulerAngles.y);
  }

  [Fact]
  public void DetachingAfterTheFieldCompletesTheLevel()
  {
    Level(1);
    int ads = FacebookAdManager.Instance.interstitials;
    Complete("Plowing");
    Assert.True(Shown("LevelComplete"));
    Assert.Equal(1000, Preferences.Instance.Coins);
    // Completing level 1 pays 1000 coins, unlocks level 2 and asks for one ad.
    Assert.Equal(2, Preferences.Instance.LevelUnlock);
    Assert.Equal(ads + 1, FacebookAdManager.Instance.interstitials);
  }

  [Theory]
  [InlineData(1, 3, 3)]
  [InlineData(24, 24, 24)]
  public void OnlyTheHighestLevelUnlocksAnotherAndNeverPast24(int level, int levelUnlock, int unlocked)
  {
    Level(level, levelUnlock);
    Complete(level == 24 ? "wheat" : "Plowing");
    Assert.Equal(unlocked, Preferences.Instance.LevelUnlock);
    GameManager game = Object.FindObjectOfType<GameManager>();
    Assert.Equal(level < 24, game.nextButton.activeSelf);
    game.NextLevel();
    Assert.Equal(level < 24 ? level + 1 : 24, Preferences.Instance.Level);
  }

  [Fact]
  public void PauseFreezesTheGameAndResumeGoesOn()
  {
    Level(1);
    Do("press CloseStory", "press Pause");
    Assert.True(Shown("Paused"));
    Assert.Equal(0, Time.timeScale);
    Do("press Resume");
    Assert.False(Shown("Paused"));
    Assert.Equal(1, Time.timeScale);
  }

  [Fact]
  public void RetryReloadsTheLevelBehindTheLoadingBar()
  {
    Level(1);
    GameManager first = Object.FindObjectOfType<GameManager>();
    Do("press CloseStory", "wait 3", "press Pause", "press Retry");
    Assert.True(Shown("Loading"));
    // Retry shows Loading and restores timeScale at once; a second later a new GameManager runs
    // with full fuel and its story shown.
    Assert.Equal(1, Time.timeScale);
    Do("wait 1");
    Assert.NotSame(first, Object.FindObjectOfType<GameManager>());
    Assert.Equal("300", Text("Fuel"));
    Assert.True(Shown("Story"));
    Assert.Equal(1, Preferences.Instance.Level);
  }

  [Fact]
  public void NextLevelReloadsTheSceneWithTheNextStory()
  {
    Level(1);
    Complete("Plowing");
    Do("press Next", "wait 1");
    Assert.Equal(2, Preferences.Instance.Level);
    // Level 2 is step 1: seeds tiles and the second story.
    Assert.StartsWith("Always follow the arrow", Text("StoryText"));
    Assert.Equal(40, GameObject.FindGameObjectsWithTag("seeds").Length);
  }

  [Fact]
  public void MenuGoesBackToTheMainMenu()
  {
    Level(1);
    Do("press CloseStory", "press Pause", "press Menu", "wait 0.1");
    Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    Assert.Equal(1, Time.timeScale);
  }

  [Fact]
  public void CameraSwitchesViewOnlyWhereTheSceneHasACameraManager()
  {
    Level(1);
    // The first ChangeCamera moves from TPS (mode 0) to FPS.
    Assert.Contains("Camera FPS", Do("press Camera"));
    Object.Destroy(Object.FindObjectOfType<RCCCamManager>());
    // wait 0.1 lets the Destroy take effect before the press.
    Assert.DoesNotContain("Camera", Do("wait 0.1", "press Camera"));
  }

  [Fact]
  public void APropTurnsAtItsDegreesASecond()
  {
    Level(1);
    Transform windmill = GameObject.Find("Windmill").transform;
    Do("press CloseStory");
    float turned = windmill.eulerAngles.y;
    Do("wait 2");
    // wait 2 runs 64 frames and its own closing frame one more: 65 × 1/32 = 2 + 1/32 s at 90
    // degrees a second.
    Assert.Equal(turned + 90 * (2 + Host.Step), windmill.eulerAngles.y);
  }
}
