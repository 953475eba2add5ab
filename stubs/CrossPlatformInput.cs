// Stand-in for the Standard Assets virtual joystick (UnityStandardAssets.CrossPlatformInput): named
// axes that the host sets in place of the on-screen sticks.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		internal static Dictionary<string, float> axes = new();
		public static void SetAxis(string name, float v) => axes[name] = v;
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}
}
