// Stand-in for the Unity engine's Transform: position, scale and turn; Translate moves along the world's axes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;
		internal List<Transform> children = new ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		/// <summary>
		/// Unlike Unity, the world position here just adds up the parents' positions, ignoring
		/// their scale and rotation.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Rotate (Vector3 eulers)
		{
			eulerAngles = eulerAngles + eulers;
		}

		public void Translate (Vector3 translation)
		{
			position = position + translation;
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			double degrees = 180 / Math.PI;
			eulerAngles = new Vector3 ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * degrees), (float)(Math.Atan2 (d.x, d.z) * degrees), 0);
		}
	}
}
