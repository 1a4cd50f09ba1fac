/*
 * Runs the main menu: it restores the sound and control settings, shows the chosen tractor, and
 * lets the player browse, buy and pick one before level selection opens. Ownership of tractor i is
 * kept in the PlayerPrefs key "Tracktor"+i, where 1 means owned, and the chosen index is kept in
 * "Tracktor". Coins go through Preferences, so each change is saved. NextBike and PreviousBike
 * move the shared tracktorNo, Buy spends coins on that tractor, and Play stores it only when it is
 * owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{

  public GameObject[] tracktor;
  public GameObject buyButton;
  public GameObject SoundOnBtn, SoundOffBtn;
  public GameObject tracktorSelection, LevelSelectionMenu;
  public GameObject MoreCash, MoreCash1;
  public Text coinText;
  public int[] price;
  private int tracktorNo;
  public Image[] controlImage;
  public Sprite[] controlSprite;
  private int coin;

  void Start()
  {
    Time.timeScale = 1.0f;
    coin = Preferences.Instance.Coins;
    coinText.text = coin.ToString();
    // Tractor 0 is marked owned on every start, so a fresh install always has a playable choice.
    PlayerPrefs.SetInt("Tracktor" + 0, 1);
    tracktorNo = PlayerPrefs.GetInt("Tracktor");
    tracktor[tracktorNo].SetActive(true);

    // A Sound value of 0 means audio plays; SoundOn and SoundOff write this same key.
    if (PlayerPrefs.GetInt("Sound") == 0)
    {
      SoundOnBtn.SetActive(true);
      SoundOffBtn.SetActive(false);
      AudioListener.pause = false;
    } else
    {
      AudioListener.pause = true;
      SoundOnBtn.SetActive(false);
      SoundOffBtn.SetActive(true);
    }
    // Control values 0, 1 and 2 are written by SteeringBtn, ArrowBtn and TiltBtn. Only the chosen
    // image is set here; the other two keep their scene sprites.
    if (PlayerPrefs.GetInt("Control") == 0)
    {
      controlImage[0].sprite = controlSprite[0];
    } else if (PlayerPrefs.GetInt("Control") == 1)
    {
      controlImage[1].sprite = controlSprite[1];
    } else
    {
      controlImage[2].sprite = controlSprite[2];
    }
  }
  public void RateUS()
  {
    Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
  }
  public void Games()
  {
    Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
  }
  public void SoundOff()
  {
    PlayerPrefs.SetInt("Sound", 1);
    AudioListener.pause = true;
  }
  public void SoundOn()
  {
    PlayerPrefs.SetInt("Sound", 0);
    AudioListener.pause = false;
  }
  /// <summary>
  /// Sprites 0 to 2 are the chosen look for images 0 to 2, and sprites 3, 4 and 5 are their
  /// unchosen look, so each button handler sets all three images.
  /// </summary>
  public void TiltBtn()
  {
    PlayerPrefs.SetInt("Control", 2);
    controlImage[2].sprite = controlSprite[2];
    controlImage[0].sprite = controlSprite[3];
    controlImage[1].sprite = controlSprite[4];
  }
  public void ArrowBtn()
  {
    PlayerPrefs.SetInt("Control", 1);
    controlImage[1].sprite = controlSprite[1];
    controlImage[0].sprite = controlSprite[3];
    controlImage[2].sprite = controlSprite[5];
  }
  public void SteeringBtn()
  {
    PlayerPrefs.SetInt("Control", 0);
    controlImage[0].sprite = controlSprite[0];
    controlImage[2].sprite = controlSprite[5];
    controlImage[1].sprite = controlSprite[4];
  }
  public void FreeCoin()
  {
    // Adding to Coins saves at once; the local copy and the label are then refreshed from the
    // saved value.
    Preferences.Instance.Coins += 100;
    coin = Preferences.Instance.Coins;
    coinText.text = coin.ToString();
    MoreCash.SetActive(false);
  }
  public void RewardVideo()
  {
  }
  public void ExitApp()
  {
    Application.Quit();
  }
  public void NextBike()
  {
    // Wraps around: with 4 tractors, index 3 goes to 0. The loop then shows only the new tractor,
    // and shows the buy button with its price if that tractor is not owned.
    if (tracktorNo < tracktor.Length - 1)
    {
      tracktorNo++;
    } else
    {
      tracktorNo = 0;
    }
    for (int a = 0;a < tracktor.Length;a++)
    {
      if (tracktorNo == a)
      {
        tracktor[a].SetActive(true);
        if (PlayerPrefs.GetInt("Tracktor" + a) != 1)
        {
          buyButton.SetActive(true);
          buyButton.transform.GetChild(0).GetComponent<Text>().text = price[a].ToString();
        } else
        {
          buyButton.SetActive(false);
        }
      } else
      {
        tracktor[a].SetActive(false);
      }
    }
  }


  public void PreviousBike()
  {
    if (tracktorNo > 0)
    {
      tracktorNo--;
    } else
    {
      tracktorNo = tracktor.Length - 1;
    }
    for (int a = 0;a < tracktor.Length;a++)
    {
      if (tracktorNo == a)
      {
        tracktor[a].SetActive(true);
        if (PlayerPrefs.GetInt("Tracktor" + a) != 1)
        {
          buyButton.SetActive(true);
          buyButton.transform.GetChild(0).GetComponent<Text>().text = price[a].ToString();
        } else
        {
          buyButton.SetActive(false);
        }
      } else
      {
        tracktor[a].SetActive(false);
      }
    }
  }


  public void Buy()
  {
    // A price equal to the balance is enough. Otherwise the more-cash panel opens and nothing is
    // spent.
    if (price[tracktorNo] <= coin)
    {
      Preferences.Instance.Coins -= price[tracktorNo];
      coin = Preferences.Instance.Coins;
      coinText.text = coin.ToString();
      PlayerPrefs.SetInt("Tracktor" + tracktorNo, 1);
      buyButton.SetActive(false);
    } else
    {
      MoreCash.SetActive(true);
    }
  }
  public void Play()
  {
    if (PlayerPrefs.GetInt("Tracktor" + tracktorNo) == 1)
    {
      PlayerPrefs.SetInt("Tracktor", tracktorNo);
      tracktorSelection.SetActive(false);
      LevelSelectionMenu.SetActive(true);
    } else
    {
      MoreCash1.SetActive(true);
    }
  }
}
