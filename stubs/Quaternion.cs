// Stand-in for the Unity engine's Quaternion: only the identity turn is used.
namespace UnityEngine
{
	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion ();
	}
}
