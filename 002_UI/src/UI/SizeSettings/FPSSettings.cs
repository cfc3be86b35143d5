/*
 * Holds a frame rate value set in the Inspector, with no logic.
 */
using UnityEngine;

namespace UI.SizeSettings {
public class FPSSettings : MonoBehaviour {
  public int FPS;
}
}
