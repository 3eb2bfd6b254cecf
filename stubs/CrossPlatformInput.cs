// Stand-in for Standard Assets' cross-platform input: the host sets the on-screen sticks' axes.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
