// Stand-in for the Unity engine's Texture2D: the picture's bytes, not drawn.
namespace UnityEngine
{
	public class Texture2D : Object
	{
		public byte[] data;
	}
}
