// Stand-in for the Unity engine's Time: every frame moves game time by the same step, so runs repeat exactly.
namespace UnityEngine
{
	public static class Time
	{
		public const float deltaTime = 0.02f;
	}
}
