/*
 * Shared visual constants: a fixed 1228 by 760 window size, plus writable DarkValue and FPS
 * settings.
 */
using UnityEngine;

namespace Constants
{
    public static class VisualConstants
    {
        public static readonly Vector2 WindowSize = new Vector2(1228f, 760f);

        public static float DarkValue = .4f;

        public static int FPS = 60;
    }
}
