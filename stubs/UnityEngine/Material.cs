// Stands in for the Unity engine: a blank, named placeholder for the art.
namespace UnityEngine;

public class Material : Object
{
}
