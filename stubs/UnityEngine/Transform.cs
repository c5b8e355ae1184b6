// Stand-in for the Unity engine: position, rotation, scale and parenting.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// World position and rotation are composed from the parent's; the parent's scale is ignored.
	/// </summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		internal Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
		}

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>
		/// Moves this transform under another, keeping its world position and rotation.
		/// </summary>
		public void SetParent (Transform newParent) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Attach(newParent);
			position = worldPosition;
			rotation = worldRotation;
		}

		internal void Attach (Transform newParent) {
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		/// <summary>
		/// Turns by the given degrees about this transform's own axes.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		/// <summary>
		/// Points the forward (z) axis at the target, keeping world up as near up as it can.
		/// </summary>
		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}
}
