// Stand-in for the Unity engine's AsyncOperation: a scene load whose progress rises a quarter a frame.
namespace UnityEngine
{
	public class AsyncOperation
	{
		public bool isDone;
		public float progress;
		internal int sceneIndex;
	}
}
