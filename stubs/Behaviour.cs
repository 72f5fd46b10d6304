// Stand-in for the Unity engine's Behaviour: a component that can be turned off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
}
