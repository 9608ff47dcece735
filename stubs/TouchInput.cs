// Stands in for the touch-controls packages that the scripts read input through:
// ControlFreak2.CF2Input and UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.
// Both hand on to UnityEngine.Input, which the host feeds.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key) => Input.GetKey(key);
        public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key);
        public static bool GetKeyUp(KeyCode key) => Input.GetKeyUp(key);
        public static bool GetButton(string buttonName) => Input.GetButton(buttonName);
        public static float GetAxis(string axisName) => Input.GetAxis(axisName);
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
    }
}
