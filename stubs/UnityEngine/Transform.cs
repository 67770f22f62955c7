// Stand-in for the Unity engine: where an object stands, turns and hangs in the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition = Vector3.zero;
		internal Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		internal void Take(Transform old)
		{
			parentTransform = old.parentTransform;
			if (parentTransform != null)
				parentTransform.children[parentTransform.children.IndexOf(old)] = this;
			children.AddRange(old.children);
			foreach (Transform child in children)
				child.parentTransform = this;
			localPosition = old.localPosition;
			localRotation = old.localRotation;
			localScale = old.localScale;
		}

		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		/// <summary>
		/// A new parent keeps the object where it stands in the world.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
					return localPosition;
				Vector3 s = parentTransform.lossyScale;
				Vector3 scaled = new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
				return parentTransform.position + parentTransform.rotation * scaled;
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 p = parentTransform.rotation.inverse * (value - parentTransform.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : parentTransform.rotation.inverse * value; }
		}

		/// <summary>
		/// Only a setter here, so reading the angles back does not compile, unlike Unity, where
		/// localEulerAngles can also be read.
		/// </summary>
		public Vector3 localEulerAngles
		{
			set { localRotation = Quaternion.Euler(value); }
		}

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Turns by the given degrees about the object's own axes.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Only stored in this stub and never moves position, unlike Unity, where the anchored
		/// position places the object relative to its anchors.
		/// </summary>
		public Vector3 anchoredPosition3D;

		public Vector2 anchoredPosition
		{
			get { return anchoredPosition3D; }
			set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
		}
	}
}
