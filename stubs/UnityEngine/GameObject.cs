// Stands in for the Unity engine: an object of the scene with its components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
  internal static List<GameObject> all = new List<GameObject>();
  internal List<Component> components = new List<Component>();
  public string tag = "Untagged";

  public GameObject(string name)
  {
    this.name = name;
    transform = AddComponent<Transform>();
    all.Add(this);
  }

  public Transform transform { get; }
  public bool activeSelf { get; private set; } = true;

  public bool activeInHierarchy
  {
    get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
  }

  public void SetActive(bool value)
  {
    activeSelf = value;
  }

  public T GetComponent<T>()
  {
    return components.OfType<T>().FirstOrDefault();
  }

  /// <summary>
  /// Unity runs a new script's Awake inside AddComponent when the object is active; here Awake
  /// waits for the next Host.Frame.
  /// </summary>
  public T AddComponent<T>() where T : Component, new()
  {
    T component = new T();
    component.gameObject = this;
    components.Add(component);
    return component;
  }

  /// <summary>
  /// Calls the method of that name on every script of this object, as Unity sends physics messages.
  /// </summary>
  public void SendMessage(string methodName, object value)
  {
    foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
    {
      script.Call(methodName, value);
    }
  }

  public static GameObject Find(string name)
  {
    return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
  }

  public static GameObject[] FindGameObjectsWithTag(string tag)
  {
    // An undefined tag gives an empty array here, while Unity throws.
    return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
  }

  internal override void Remove()
  {
    base.Remove();
    all.Remove(this);
    foreach (Component component in components.ToArray())
    {
      component.Remove();
    }
    for (int i = 0; i < transform.childCount; i++)
    {
      transform.GetChild(i).gameObject.Remove();
    }
  }
}
