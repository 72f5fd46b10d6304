// Stand-in for the Unity engine's player loop, with the scene and prefab builders that the start registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new ();
		public static Dictionary<int, Action> scenes = new ();
		public static Dictionary<string, Func<GameObject>> prefabs = new ();
		public static float time;
		internal static bool listing = true;
		internal static int levelToLoad = -1;
		internal static AsyncOperation loading;
		internal static List<GameObject> toDestroy = new ();
		internal static List<(MonoBehaviour owner, string method, float time)> invokes = new ();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new ();
		static int frame;

		/// <summary>
		/// Builds an object that no scene holds, as a prefab is.
		/// </summary>
		public static GameObject Asset (Func<GameObject> build)
		{
			listing = false;
			GameObject asset = build ();
			listing = true;
			return asset;
		}

		public static void Frame ()
		{
			var running = coroutines.ToArray ();
			time = ++frame * Time.deltaTime;
			Awaken ();
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.enabled && !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.enabled && b.started)) {
				Call (behaviour, "Update");
			}
			for (var due = NextInvoke (); due.owner is not null; due = NextInvoke ()) {
				invokes.Remove (due);
				if (due.owner != null) {
					Call (due.owner, due.method);
				}
			}
			foreach (var coroutine in running.Where (coroutines.Contains)) {
				Step (coroutine);
			}
			// Progress rises by a quarter each frame and the scene loads on the fourth frame,
			// unlike Unity, where progress follows the real load.
			if (loading != null && (loading.progress += 0.25f) >= 1f) {
				loading.isDone = true;
				levelToLoad = loading.sceneIndex;
				loading = null;
			}
			toDestroy.ForEach (Kill);
			toDestroy.Clear ();
			if (levelToLoad >= 0) {
				LoadLevel ();
			}
		}

		public static void Run (float seconds)
		{
			for (float end = time + seconds - Time.deltaTime / 2; time < end;) {
				Frame ();
			}
		}

		/// <summary>
		/// Runs frames until no scene waits to load, every script has started, no tween plays and no
		/// Invoke is due within a second; ten seconds at most.
		/// </summary>
		public static void Settle ()
		{
			float end = time + 10f;
			do {
				Frame ();
			} while (time < end && (levelToLoad >= 0 || Behaviours ().Any (b => b.enabled && (!b.started || b is TweenPosition))
				|| invokes.Any (i => i.owner != null && i.time < time + 1f)));
		}

		public static void Reset ()
		{
			objects.ToList ().ForEach (Kill);
			invokes.Clear ();
			coroutines.Clear ();
			toDestroy.Clear ();
			PlayerPrefs.values.Clear ();
			levelToLoad = -1;
			loading = null;
			frame = 0;
			time = 0;
		}

		internal static void Awaken ()
		{
			// Awake runs only here, at the start of a frame or after a scene is built. Unity
			// instead calls it as soon as a script is added to an active object.
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.awoken)) {
				behaviour.awoken = true;
				Call (behaviour, "Awake");
			}
		}

		internal static void Step ((MonoBehaviour owner, IEnumerator routine) coroutine)
		{
			if (coroutine.routine.Current is AsyncOperation operation && !operation.isDone) {
				return;
			}
			if (coroutine.owner == null || !coroutine.routine.MoveNext ()) {
				coroutines.Remove (coroutine);
			}
		}

		static (MonoBehaviour owner, string method, float time) NextInvoke ()
		{
			return invokes.Where (i => i.time <= time + 0.0001f).OrderBy (i => i.time).FirstOrDefault ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Call (MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				info?.Invoke (behaviour, null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}

		static void Kill (GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove (gameObject);
			gameObject.components.ForEach (c => c.destroyed = true);
			gameObject.transform.children.ToList ().ForEach (child => Kill (child.gameObject));
			gameObject.transform.parent = null;
		}

		static bool Kept (GameObject gameObject)
		{
			return gameObject.keep || gameObject.transform.parent != null && Kept (gameObject.transform.parent.gameObject);
		}

		static void LoadLevel ()
		{
			int index = levelToLoad;
			levelToLoad = -1;
			objects.Where (o => !Kept (o)).ToList ().ForEach (Kill);
			Application.loadedLevel = index;
			Action build;
			if (scenes.TryGetValue (index, out build)) {
				build ();
			}
			Awaken ();
		}
	}
}
