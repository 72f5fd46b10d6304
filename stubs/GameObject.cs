// Stand-in for the Unity engine's GameObject: a named, tagged object holding components and child objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new ();
		internal bool keep;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			if (Engine.listing) {
				Engine.objects.Add (this);
			}
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Camera camera {
			get { return GetComponent<Camera> (); }
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			if (!activeSelf) {
				return new T[0];
			}
			return components.OfType<T> ().Concat (transform.children.SelectMany (child => child.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public void SetActive (bool value)
		{
			// Only sets the flag; Unity also sends OnEnable or OnDisable to the object's enabled
			// scripts.
			activeSelf = value;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		internal void CopyTree (Dictionary<Object, Object> copies)
		{
			copies [this] = Copy ();
			foreach (Component component in components) {
				copies [component] = component.Copy ();
			}
			foreach (Transform child in transform.children) {
				child.gameObject.CopyTree (copies);
			}
		}
	}
}
