// Stand-in for Unity Standard Assets' CrossPlatformInputManager: named virtual axes that the host's
// part (the on-screen joystick or a player's keyboard) sets and the scripts read.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new();

        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0;
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
