// Stand-in for the Control Freak 2 touch-input package: its key query hands on to Unity's Input.
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Input.GetKey(key);
		}
	}
}
