// Stand-in for the Unity engine's Resources: a prefab is built by the builder the start registered under its name.
using System;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load (string path, Type systemTypeInstance)
		{
			return Engine.Asset (Engine.prefabs [path]);
		}
	}
}
