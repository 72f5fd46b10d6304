// Stand-in for the Unity engine's Color.
namespace UnityEngine
{
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public static readonly Color red = new Color { r = 1, a = 1 };
	}
}
