/*
 * Holds an export width and height set in the Inspector, with no logic.
 */
using UnityEngine;

namespace UI.SizeSettings {
public class ExportSize : MonoBehaviour {
  public Vector2 Size;
}
}
