// Stand-in for the Unity engine's Object: a destroyed one equals null; Instantiate copies a tree and its references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static bool operator == (Object a, Object b)
		{
			return ReferenceEquals (a, b) || ((object)a == null || a.destroyed) && ((object)b == null || b.destroyed);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Unlike Unity, which applies the given rotation to the copy, this stub ignores rotation
		/// and sets only the position.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate (original);
			(copy as GameObject ?? ((Component)copy).gameObject).transform.position = position;
			return copy;
		}

		public static Object Instantiate (Object original)
		{
			Dictionary<Object, Object> copies = new ();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			source.CopyTree (copies);
			foreach (Object copy in copies.Values) {
				copy.PointAt (copies);
				if (copy is MonoBehaviour behaviour) {
					behaviour.awoken = behaviour.started = false;
				}
			}
			Engine.objects.AddRange (copies.Values.OfType<GameObject> ());
			((GameObject)copies [source]).transform.parent = null;
			Engine.Awaken ();
			return copies [original];
		}

		/// <summary>
		/// Unity's Destroy also accepts a component and removes only it, but this stub casts to
		/// GameObject, so passing a component throws.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.toDestroy.Add ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).keep = true;
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		internal Object Copy ()
		{
			return (Object)MemberwiseClone ();
		}

		void PointAt (Dictionary<Object, Object> copies)
		{
			for (Type type = GetType (); type != typeof(object); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					field.SetValue (this, Copied (field.GetValue (this), copies));
				}
			}
		}

		static object Copied (object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			if (value is Object o && copies.TryGetValue (o, out copy)) {
				return copy;
			}
			if (value is Delegate d && d.Target is Object target && copies.TryGetValue (target, out copy)) {
				return Delegate.CreateDelegate (d.GetType (), copy, d.Method);
			}
			if (value is Array array) {
				array = (Array)array.Clone ();
				for (int i = 0; i < array.Length; i++) {
					array.SetValue (Copied (array.GetValue (i), copies), i);
				}
				return array;
			}
			if (value is IList list) {
				IList copied = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) {
					copied.Add (Copied (item, copies));
				}
				return copied;
			}
			return value;
		}
	}
}
