/*
 * Keeps game progress, coins and tractor values in one lazily created instance backed by
 * PlayerPrefs. The constructor loads every key once. Each setter stores its field, and Save then
 * writes all fields and flushes, so setting one property also writes back the cached values of all
 * the others.
 */
using UnityEngine;

public class Preferences
{
  private static Preferences _instance;

  private Preferences()
  { Load(); }

  public static Preferences Instance
  {
    get
    {
      if (_instance == null)
        _instance = new Preferences();
      return _instance;
    }
  }

  private int _level = 1;
  private int _level2 = 1;
  private int _score;
  private int _rateUs;
  private int _levelUnlock = 1;
  private int _levelUnlock2 = 1;
  private int selected_Level;
  private int tractor_No;
  private int coins;
  private int price;
  private int tractor2;
  private int tractor3;
  private int tractor4;
  private int tractor1;

  private void Load()
  {
    // Defaults apply on a first run: the level and unlock counts start at 1, tractor1 starts at 1,
    // and the other values start at 0.
    _level = PlayerPrefs.GetInt("level", 1);
    _level2 = PlayerPrefs.GetInt("level2", 1);
    _score = PlayerPrefs.GetInt("score", 0);
    _rateUs = PlayerPrefs.GetInt("rateUs", 0);
    _levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);
    _levelUnlock2 = PlayerPrefs.GetInt("levelUnlock2", 1);
    selected_Level = PlayerPrefs.GetInt("Selected_Level");
    tractor_No = PlayerPrefs.GetInt("Tractor", 0);
    coins = PlayerPrefs.GetInt("Coins", 0);
    price = PlayerPrefs.GetInt("Price", 0);
    tractor1 = PlayerPrefs.GetInt("Tractor1", 1);
    tractor2 = PlayerPrefs.GetInt("Tractor2", 0);
    tractor3 = PlayerPrefs.GetInt("Tractor3", 0);
    tractor4 = PlayerPrefs.GetInt("Tractor4", 0);
  }

  private void Save()
  {
    PlayerPrefs.SetInt("level", _level);
    PlayerPrefs.SetInt("level2", _level2);
    PlayerPrefs.SetInt("rateUs", _rateUs);
    PlayerPrefs.SetInt("levelUnlock", _levelUnlock);
    PlayerPrefs.SetInt("levelUnlock2", _levelUnlock2);
    PlayerPrefs.SetInt("score", _score);
    PlayerPrefs.SetInt("Selected_Level", selected_Level);
    PlayerPrefs.SetInt("Tractor", tractor_No);
    PlayerPrefs.SetInt("Coins", coins);
    PlayerPrefs.SetInt("Price", price);
    PlayerPrefs.SetInt("Tractor1", tractor1);
    PlayerPrefs.SetInt("Tractor2", tractor2);
    PlayerPrefs.SetInt("Tractor3", tractor3);
    PlayerPrefs.SetInt("Tractor4", tractor4);
    PlayerPrefs.Save();
  }

  /// <summary>
  /// Unlike the other getters, Level and Level2 reload every key before returning. They therefore
  /// see values written straight to PlayerPrefs since the last load, and the reload also refreshes
  /// every other cached field.
  /// </summary>
  public int Level
  {
    get { Load(); return _level; }
    set { _level = value; Save(); }
  }
  public int Level2
  {
    get { Load(); return _level2; }
    set { _level2 = value; Save(); }
  }
  public int Score
  {
    get { return _score; }
    set { _score = value; Save(); }
  }
  /// <summary>
  /// Deletes every PlayerPrefs key, including the sound, control and tractor-ownership keys the
  /// menu uses, then reloads so the fields return to their defaults.
  /// </summary>
  public void Reset()
  {
    PlayerPrefs.DeleteAll();
    PlayerPrefs.Save();
    Load();
  }
  public int RateUs
  {
    get { return _rateUs; }
    set { _rateUs = value; Save(); }
  }
  public int LevelUnlock
  {
    get { return _levelUnlock; }
    set { _levelUnlock = value; Save(); }
  }
  public int LevelUnlock2
  {
    get { return _levelUnlock2; }
    set { _levelUnlock2 = value; Save(); }
  }
  public int Selected_Level
  {
    get { return selected_Level; }
    set { selected_Level = value; Save(); }
  }
  public int Tractor_No
  {
    get { return tractor_No; }
    set { tractor_No = value; Save(); }
  }
  /// <summary>
  /// Coins has no lower bound here; the menu's Buy checks the price before it subtracts.
  /// </summary>
  public int Coins
  {
    get { return coins; }
    set { coins = value; Save(); }
  }
  public int Price
  {
    get { return price; }
    set { price = value; Save(); }
  }
  public int Tractor2
  {
    get { return tractor2; }
    set { tractor2 = value; Save(); }
  }
  public int Tractor3
  {
    get { return tractor3; }
    set { tractor3 = value; Save(); }
  }
  public int Tractor4
  {
    get { return tractor4; }
    set { tractor4 = value; Save(); }
  }
  public int Tractor1
  {
    get { return tractor1; }
    set { tractor1 = value; Save(); }
  }
}
