// Stand-in for the Unity engine's AudioClip: a blank placeholder with a name.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
