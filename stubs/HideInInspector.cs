// Stand-in for the Unity engine's HideInInspector attribute.
namespace UnityEngine
{
	public class HideInInspector : System.Attribute
	{
	}
}
