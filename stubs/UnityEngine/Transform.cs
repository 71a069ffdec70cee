// Stand-in for the Unity engine, not the engine itself: where an object is, and the objects it holds.
// A child moves and turns with its parent; scale is the object's own and does not pass to children.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting it keeps the local position and rotation.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		/// <summary>Turns about the object's own axes, by degrees.</summary>
		public void Rotate(float x, float y, float z) {
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}

		/// <summary>Turns the object so that its forward axis points at the target, its top upward.</summary>
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			if (d.x == 0 && d.y == 0 && d.z == 0)
				return;
			float toDegrees = 180 / MathF.PI;
			rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees, MathF.Atan2(d.x, d.z) * toDegrees, 0);
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
