/*
 * Stand-in for the Unity engine (not the engine itself): a transform keeps its place relative to its
 * parent, so a child follows the parent. Scale is not inherited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable {

		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		private Vector3 localPosition;
		private Quaternion localRotation = Quaternion.identity;
		private Transform parentTransform;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : parentTransform.rotation.Inverse() * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse() * value; }
		}

		/// <summary>
		/// Read-only here, unlike Unity, where eulerAngles can also be set.
		/// </summary>
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		// Setting it keeps the world position and rotation, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		/// <summary>
		/// Matches only a direct child by its exact name. Unity's Find also takes a slash-separated
		/// path such as "a/b" and descends through it.
		/// </summary>
		public Transform Find(string name) {
			return children.FirstOrDefault(child => child.name == name);
		}

		public Transform FindChild(string name) {
			return Find(name);
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		public void Rotate(Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void Translate(Vector3 translation, Space relativeTo) {
			position = position + (relativeTo == Space.World ? translation : TransformDirection(translation));
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}

		// Turns forward to the point with no roll, keeping up towards the world's up.
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			double toDegrees = 180 / Math.PI;
			rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees), (float)(Math.Atan2(d.x, d.z) * toDegrees), 0);
		}

		public void LookAt(Transform target) {
			LookAt(target.position);
		}
	}
}
