/*
 * Builds each scene's objects in code when SceneManager switches to it. Register adds the
 * builders, and each builder creates GameObjects, fills the managers' fields and hooks button
 * clicks to their methods. Which objects start inactive decides what the console can reach, since
 * finds skip inactive hierarchies. Gameplay reads the current level to pick the tile kind, the
 * mission and which attachment point is live.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code as the scripts expect them. Sprites and materials are blank
/// named placeholders; panels, banners, tractors and the loading object are tagged "Shown".
/// </summary>
public class Scenes
{
  public static void Register()
  {
    // Order sets buildIndex, MainMenu 0 and Gameplay 1, which index-based loads depend on.
    Host.AddScene("MainMenu", MainMenu);
    Host.AddScene("Gameplay", Gameplay);
  }

  static void MainMenu()
  {
    MainMenuManager menu = Make("MainMenuManager").AddComponent<MainMenuManager>();
    menu.tracktorSelection = Make("TractorSelection", null, true, "Shown");
    // Four tractors, each inactive under the selection panel; price holds one entry per tractor,
    // matched by index.
    menu.tracktor = Enumerable.Range(0, 4).Select(i => Make("Tractor" + i, menu.tracktorSelection, false, "Shown")).ToArray();
    menu.price = new[] { 0, 200, 1000, 2000 };
    menu.buyButton = MakeButton("Buy", menu.tracktorSelection, menu.Buy).gameObject;
    // Hidden at first; its Price label is a child, so it hides and shows with it.
    menu.buyButton.SetActive(false);
    MakeText("Price", menu.buyButton);
    MakeButton("Next", menu.tracktorSelection, menu.NextBike);
    MakeButton("Previous", menu.tracktorSelection, menu.PreviousBike);
    MakeButton("Play", menu.tracktorSelection, menu.Play);
    menu.coinText = MakeText("Coins", null);
    GameObject[] sound = SoundButtons(menu.SoundOff, menu.SoundOn);
    menu.SoundOnBtn = sound[0];
    menu.SoundOffBtn = sound[1];
    menu.controlSprite = ControlSprites();
    menu.controlImage = Controls(menu.SteeringBtn, menu.ArrowBtn, menu.TiltBtn, menu.controlSprite);
    menu.MoreCash = Make("MoreCash", null, false, "Shown");
    MakeButton("FreeCoin", menu.MoreCash, menu.FreeCoin);
    menu.MoreCash1 = Make("MoreCash1", null, false, "Shown");
    MakeButton("Rate", null, menu.RateUS);
    MakeButton("Games", null, menu.Games);
    MakeButton("Exit", null, menu.ExitApp);

    menu.LevelSelectionMenu = Make("LevelSelection", null, false, "Shown");
    LevelSelection levels = menu.LevelSelectionMenu.AddComponent<LevelSelection>();
    // Level buttons sit under the inactive LevelSelection panel, so none can be pressed until that
    // panel is shown.
    for (int i = 1; i <= 24; i++)
    {
      // Copy for the closure: without it every lambda would share i and see 25 after the loop.
      int level = i;
      Button button = MakeButton("Level" + i, menu.LevelSelectionMenu, () => levels.LevelsCommon(level));
      button.gameObject.AddComponent<Image>();
      MakeText("Label" + i, button.gameObject, i.ToString());
      levels.selectionButtons.Add(button);
    }
    levels.lockSprite = new Sprite { name = "lock" };
    levels.unlockSprite = new Sprite { name = "unlock" };
    levels.loadingObj = Make("Loading", null, false, "Shown");
    levels.Loadingstatus = levels.loadingObj.AddComponent<Image>();
  }

  /// <summary>
  /// Levels 1, 5, 9... plow, 2, 6, 10... seed, 3, 7, 11... water and 4, 8, 12... harvest, with the
  /// harvester at the front and the other machines behind.
  /// </summary>
  static void Gameplay()
  {
    // A cycle of four: level 1 gives 0 (plowing), level 6 gives (6 - 1) % 4 = 1 (seeding), level
    // 24 gives 3 (harvest).
    int step = (Preferences.Instance.Level - 1) % 4;
    GameManager game = Make("GameManager").AddComponent<GameManager>();
    game.pnStory = Make("Story", null, true, "Shown");
    game.txtStory = MakeText("StoryText", game.pnStory);
    MakeButton("CloseStory", game.pnStory, game.CloseStory);
    game.txtTimer = MakeText("Fuel", null);
    MakeButton("Pause", null, game.Paused);
    game.pnPaused = Make("Paused", null, false, "Shown");
    MakeButton("Resume", game.pnPaused, game.Resume);
    // Retry and Menu exist twice here, in Paused and in GameOver, and Menu also in LevelComplete;
    // press finds only the one whose panel is active.
    MakeButton("Retry", game.pnPaused, game.Retry);
    MakeButton("Menu", game.pnPaused, game.MainMenu);
    game.pnLevelComplete = Make("LevelComplete", null, false, "Shown");
    game.nextButton = MakeButton("Next", game.pnLevelComplete, game.NextLevel).gameObject;
    MakeButton("Menu", game.pnLevelComplete, game.MainMenu);
    game.pnGameOver = Make("GameOver", null, false, "Shown");
    MakeButton("Retry", game.pnGameOver, game.Retry);
    MakeButton("Menu", game.pnGameOver, game.MainMenu);
    game.loadingObj = Make("Loading", null, false, "Shown");
    game.Loadingstatus = game.loadingObj.AddComponent<Image>();
    GameObject[] sound = SoundButtons(game.SoundOff, game.SoundOn);
    game.SoundOnBtn = sound[0];
    game.SoundOffBtn = sound[1];
    game.controlSprite = ControlSprites();
    game.controlImage = Controls(game.SteeringBtn, game.ArrowBtn, game.TiltBtn, game.controlSprite);

    LevelManager levels = Make("LevelManager").AddComponent<LevelManager>();
    // One toggle stands for attaching and is shared by both points.
    Toggle attach = Make("Attach").AddComponent<Toggle>();
    // Only the active point's script gets Update: front for harvest, behind for the other
    // missions.
    levels.front = Attachment("Front", step == 3, attach);
    levels.behind = Attachment("Behind", step != 3, attach);
    GameObject machine = Make("Machine");
    machine.AddComponent<TriggerWithFieldObjects>();
    // The arrow stays at the origin, so it faces the machine at z -20 and the field at z 20.
    machine.transform.position = new Vector3(0, 0, -20);
    GameObject field = Make("Field");
    field.transform.position = new Vector3(0, 0, 20);
    // Same order as Mission, so step indexes both this array and the enum.
    string kind = new[] { "Plowing", "seeds", "watering", "wheat" }[step];
    for (int i = 1; i <= 40; i++)
    {
      // Forty tiles under Field, named kind1 to kind40 and tagged with their kind.
      Tile(field, kind, i);
    }
    MissionAI mission = Make("MissionAI").AddComponent<MissionAI>();
    mission.mission = (Mission)step;
    mission.cropedMat = new Material { name = "croped" };
    mission.targetMachine = machine.transform;
    mission.targetField = field.transform;
    Make("ArrowDirection").AddComponent<LookAtTarget>().target = machine.transform;
    GameObject car = Make("Car");
    car.AddComponent<RCCCamManager>();
    MakeButton("Camera", null, car.AddComponent<RCCMobileButtons>().ChangeCamera);
    Make("Windmill").AddComponent<ObjectRotate>().rot = new Vector3(0, 90, 0);
  }

  /// <summary>
  /// The tag serves as name prefix and tag; the touch command finds tiles by that tag and by
  /// whether the collider is still on.
  /// </summary>
  public static GameObject Tile(GameObject field, string tag, int number)
  {
    GameObject tile = Make(tag + number, field, true, tag);
    tile.AddComponent<Renderer>().material = new Material { name = "soil" };
    tile.AddComponent<BoxCollider>();
    return tile;
  }

  static GameObject Attachment(string name, bool active, Toggle activator)
  {
    GameObject point = Make(name, null, active);
    AttachedDttached machine = point.AddComponent<AttachedDttached>();
    machine.activator = activator;
    // Each point has its own hidden FieldComplete banner, tagged Shown.
    machine.fieldComplete = Make("FieldComplete", point, false, "Shown");
    return point;
  }

  /// <summary>
  /// The on button turns sound off and gives way to the off button, and the reverse.
  /// </summary>
  static GameObject[] SoundButtons(Action soundOff, Action soundOn)
  {
    GameObject on = Make("SoundOnBtn");
    GameObject off = Make("SoundOffBtn");
    on.AddComponent<Button>().onClick.AddListener(() => { soundOff(); on.SetActive(false); off.SetActive(true); });
    off.AddComponent<Button>().onClick.AddListener(() => { soundOn(); off.SetActive(false); on.SetActive(true); });
    return new[] { on, off };
  }

  /// <summary>
  /// The three control buttons' own images, each showing its unchosen look until Start picks one.
  /// </summary>
  static Image[] Controls(Action steering, Action arrow, Action tilt, Sprite[] looks)
  {
    // Images start on sprites 3 to 5, the off looks, matched by position.
    return new[] { MakeButton("Steering", null, steering), MakeButton("Arrow", null, arrow), MakeButton("Tilt", null, tilt) }
      .Select((button, i) => { Image image = button.gameObject.AddComponent<Image>(); image.sprite = looks[i + 3]; return image; }).ToArray();
  }

  static Sprite[] ControlSprites()
  {
    // The first three are on and the last three off, each triple in the order steering, arrows,
    // tilt, which Controls reaches with i + 3.
    return new[] { "steering-on", "arrows-on", "tilt-on", "steering-off", "arrows-off", "tilt-off" }.Select(n => new Sprite { name = n }).ToArray();
  }

  static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
  {
    // Added to GameObject.all at once, so finds see it without waiting for a frame, though its
    // scripts still wait for Host.Frame to wake.
    GameObject made = new GameObject(name);
    made.tag = tag;
    made.SetActive(active);
    // A null parent tests false, so top-level objects get none.
    if (parent)
    {
      made.transform.parent = parent.transform;
    }
    return made;
  }

  static Button MakeButton(string name, GameObject parent, Action click)
  {
    // Active and untagged; it is reachable only while every parent is active.
    Button button = Make(name, parent).AddComponent<Button>();
    button.onClick.AddListener(click);
    return button;
  }

  static Text MakeText(string name, GameObject parent, string text = "")
  {
    Text label = Make(name, parent).AddComponent<Text>();
    label.text = text;
    return label;
  }
}
