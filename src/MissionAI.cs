/*
 * Holds per-mission Inspector settings: the crop material, the target transforms and the scale
 * that watered pieces grow to.
 */
using UnityEngine;

public class MissionAI : MonoBehaviour
{
  public int missinNo;
  public GameObject lvlParticles;
  public Material cropedMat;
  public Transform targetMachine;
  public Transform targetField;
  public Mission mission;
  public string info = "Plowing";
  public Vector3 scaleToWatering = new Vector3(100, 60, 100);
}
