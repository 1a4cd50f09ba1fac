/*
 * Shows which levels can be played and loads the gameplay scene for the chosen one. Start locks
 * every button at or past the saved unlock count. A button's handler calls LevelsCommon, which
 * stores the level, shows the platform spinner and the loading panel, then runs a coroutine that
 * fills a bar while scene 1 loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelSelection : MonoBehaviour
{
  private float progress;
  public List<Button> selectionButtons = new List<Button>();
  public Sprite lockSprite;
  public Sprite unlockSprite;
  private GameObject selectedCrop;
  public GameObject loadingObj;
  public Image Loadingstatus;
  /// <summary>
  /// With LevelUnlock 3, buttons 0 to 2 get the unlock sprite and stay clickable; the rest are
  /// disabled and their first child is hidden.
  /// </summary>
  private void Start()
  {
    for (int i = 0; i < selectionButtons.Count; i++)
    {
      if (i < Preferences.Instance.LevelUnlock)
      {
        selectionButtons[i].enabled = true;
        selectionButtons[i].gameObject.GetComponent<Image>().sprite = unlockSprite;
      } else
      {
        selectionButtons[i].enabled = false;
        selectionButtons[i].gameObject.GetComponent<Image>().sprite = lockSprite;
        selectionButtons[i].transform.GetChild(0).gameObject.SetActive(false);
      }
    }
  }

  public void LevelsCommon(int LevelNumber)
  {
    Preferences.Instance.Level = LevelNumber;
    startDialog();
    loadingObj.SetActive(true);
    StartCoroutine(LoadYourAsyncScene());
  }

  IEnumerator LoadYourAsyncScene()
  {
    yield return null;

    AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(1);
    // Activation is held back so the check below decides when to switch; Unity keeps progress at
    // 0.9 until this becomes true.
    asyncOperation.allowSceneActivation = false;
    while (!asyncOperation.isDone)
    {
      // The bar grows by 0.01 per frame rather than with real load progress: after 50 frames it
      // reads 0.5.
      progress = progress + 0.01f;
      if (asyncOperation.progress < 1f)
      {
        Loadingstatus.fillAmount = progress;
      } else
      {
        Loadingstatus.fillAmount = asyncOperation.progress;
      }
      if (asyncOperation.progress >= 0.9f)
      {
        asyncOperation.allowSceneActivation = true;
      }
      yield return null;
    }
  }
  public static void startDialog()
  {
    Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
    Handheld.StartActivityIndicator();
  }
  public static void hideDialog()
  {
    Handheld.StopActivityIndicator();
  }
}
