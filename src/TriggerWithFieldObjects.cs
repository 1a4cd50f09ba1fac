/*
 * Counts the field pieces the machine touches and marks the field done when few remain. Start
 * takes a one-time count of each tagged group and finds the MissionAI, the arrow, and whichever of
 * the level's front or behind attachment is active. OnTriggerEnter then handles each contact only
 * while that attachment's activator is on. Each field type has its own counter. The first counter
 * to reach 5 or fewer while the done flag is clear points the arrow at the mission's machine, sets
 * the flag on both attachments, shows their completion panels and schedules a hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class TriggerWithFieldObjects : MonoBehaviour
{
  private GameObject[] sand;
  private GameObject[] planePlow;
  private GameObject[] wheats;
  private GameObject[] seeds;
  private GameObject[] watering;
  public int remainSands;
  public int remainPlow;
  public int remainWheat;
  public int remainSeed;
  public int remainWater;
  public Transform target;
  public GameObject levelChkd;
  private MissionAI missionAI;

  void Start()
  {
    // The counts are taken once here, so pieces added to the scene later are never counted.
    sand = GameObject.FindGameObjectsWithTag("sand");
    remainSands = sand.Length;
    planePlow = GameObject.FindGameObjectsWithTag("Plowing");
    remainPlow = planePlow.Length;
    seeds = GameObject.FindGameObjectsWithTag("seeds");
    remainSeed = seeds.Length;
    watering = GameObject.FindGameObjectsWithTag("watering");
    remainWater = watering.Length;
    wheats = GameObject.FindGameObjectsWithTag("wheat");
    remainWheat = wheats.Length;
    missionAI = GameObject.FindObjectOfType<MissionAI>();
    target = GameObject.Find("ArrowDirection").transform;
    // front wins when it is active; otherwise behind is used, even if it is inactive too.
    if (LevelManager.Instance.front.activeInHierarchy)
    {
      levelChkd = LevelManager.Instance.front;
    } else
    {
      levelChkd = LevelManager.Instance.behind;
    }
  }
  void OnTriggerEnter(Collider other)
  {
    // Contacts while the activator is off are ignored entirely, so nothing is counted or changed.
    if (levelChkd.GetComponent<AttachedDttached>().activator.isOn)
    {
      if (other.gameObject.tag == "sand")
      {
        Destroy(other.gameObject);
        remainSands--;
        // With 40 sand tiles, this fires after the 35th contact, once: the flag it sets keeps later
        // contacts out until the machine is detached. A field with 5 or fewer tiles fires on the
        // first contact.
        if (remainSands <= 5 && !levelChkd.GetComponent<AttachedDttached>().chkDttached)
        {
          // The piece was only queued for destruction above, and that happens at the end of the
          // frame, so its renderer can still be set here.
          other.gameObject.GetComponent<Renderer>().material = missionAI.cropedMat;
          target.gameObject.GetComponent<LookAtTarget>().target = missionAI.targetMachine.transform;
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.front.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          LevelManager.Instance.front.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          StartCoroutine(HideFieldCompleteLater());
        }
      }
      if (other.gameObject.tag == "Plowing")
      {
        // Unlike sand, these pieces stay in the scene: the material marks them as done, and
        // disabling the collider stops the same piece from being counted twice.
        other.gameObject.GetComponent<Renderer>().material = missionAI.cropedMat;
        other.gameObject.GetComponent<BoxCollider>().enabled = false;
        remainPlow--;
        if (remainPlow <= 5 && !levelChkd.GetComponent<AttachedDttached>().chkDttached)
        {
          target.gameObject.GetComponent<LookAtTarget>().target = missionAI.targetMachine.transform;
          // Setting the flag on both attachments stops completion from firing again, whichever of
          // them is the checked one.
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.front.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          LevelManager.Instance.front.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          StartCoroutine(HideFieldCompleteLater());
        }
      }
      if (other.gameObject.tag == "seeds")
      {
        other.gameObject.GetComponent<Renderer>().material = missionAI.cropedMat;
        other.gameObject.GetComponent<BoxCollider>().enabled = false;
        remainSeed--;
        if (remainSeed <= 5 && !levelChkd.GetComponent<AttachedDttached>().chkDttached)
        {
          target.gameObject.GetComponent<LookAtTarget>().target = missionAI.targetMachine.transform;
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.front.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          LevelManager.Instance.front.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          StartCoroutine(HideFieldCompleteLater());
        }
      }
      if (other.gameObject.tag == "watering")
      {
        // Watered pieces also grow to the mission's scaleToWatering over 2 seconds through iTween.
        iTween.ScaleTo(other.gameObject, iTween.Hash("scale", missionAI.scaleToWatering, "time", 2.0f));
        other.gameObject.GetComponent<Renderer>().material = missionAI.cropedMat;
        other.gameObject.GetComponent<BoxCollider>().enabled = false;
        remainWater--;
        if (remainWater <= 5 && !levelChkd.GetComponent<AttachedDttached>().chkDttached)
        {
          target.gameObject.GetComponent<LookAtTarget>().target = missionAI.targetMachine.transform;
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.front.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          LevelManager.Instance.front.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          StartCoroutine(HideFieldCompleteLater());
        }
      }
      // Wheat is counted before it is destroyed, and because the whole object is removed it cannot
      // trigger again.
      if (other.gameObject.tag == "wheat")
      {
        remainWheat--;
        if (remainWheat <= 5 && !levelChkd.GetComponent<AttachedDttached>().chkDttached)
        {
          target.gameObject.GetComponent<LookAtTarget>().target = missionAI.targetMachine.transform;
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.front.GetComponent<AttachedDttached>().chkDttached = true;
          LevelManager.Instance.behind.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          LevelManager.Instance.front.GetComponent<AttachedDttached>().fieldComplete.SetActive(true);
          StartCoroutine(HideFieldCompleteLater());
        }
        Destroy(other.gameObject);
      }
    }
  }
  /// <summary>
  /// Hides only the checked attachment's panel, 3 seconds after completion.
  /// </summary>
  IEnumerator HideFieldCompleteLater()
  {
    yield return new WaitForSeconds(3.0f);
    levelChkd.GetComponent<AttachedDttached>().fieldComplete.SetActive(false);
  }
}
