// Stand-in for the Unity engine's MonoBehaviour: a script whose Awake, Start and Update the engine calls.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.coroutines.Add ((this, routine));
			Engine.Step ((this, routine));
		}
	}
}
