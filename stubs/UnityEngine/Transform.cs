// Stand-in for the Unity engine: Transform, the hierarchy and the local and world placement of objects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		private Transform m_Parent;
		private Vector3 m_LocalPosition = Vector3.zero;
		private Vector3 m_LocalScale = Vector3.one;
		private Quaternion m_LocalRotation = Quaternion.identity;
		// The angles last set, given back by localEulerAngles as Unity does.
		private Vector3 m_LocalEuler = Vector3.zero;

		internal Transform()
		{
		}

		// ---- hierarchy ----

		/// Re-parenting keeps the world position, rotation and scale, as in Unity.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (value == m_Parent)
					return;
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				SetParentRaw(value);
				Vector3 parentScale = value != null ? value.lossyScale : Vector3.one;
				// A parent scaled to zero has no inverse: the local values are kept then.
				if (parentScale.x != 0f && parentScale.y != 0f && parentScale.z != 0f)
				{
					position = worldPosition;
					Quaternion local = value != null ? Quaternion.Inverse(value.rotation) * worldRotation : worldRotation;
					// The angles set are kept unless the turn really changes.
					if (Math.Abs(local.x * m_LocalRotation.x + local.y * m_LocalRotation.y + local.z * m_LocalRotation.z + local.w * m_LocalRotation.w) < 0.999999f)
						localRotation = local;
					localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
				}
				gameObject.Refresh();
			}
		}

		internal void SetParentRaw(Transform value)
		{
			if (m_Parent != null)
				m_Parent.children.Remove(this);
			m_Parent = value;
			if (value != null)
				value.children.Add(this);
		}

		internal Transform root
		{
			get { return m_Parent == null ? this : m_Parent.root; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public int GetChildCount()
		{
			return children.Count;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		/// Finds a child by name, or a descendant by a path "a/b"; inactive ones too.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform found = null;
				foreach (Transform child in t.children)
				{
					if (child.name == part)
					{
						found = child;
						break;
					}
				}
				if (found == null)
					return null;
				t = found;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		/// A transform goes only with its object, as in Unity.
		internal override void DestroyNow()
		{
			Debug.LogError("Destroying the transform component is not allowed.");
		}

		// ---- local values ----

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		internal Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set
			{
				m_LocalRotation = value;
				m_LocalEuler = value.eulerAngles;
			}
		}

		public Vector3 localEulerAngles
		{
			get { return new Vector3(Mathf.Repeat(m_LocalEuler.x, 360f), Mathf.Repeat(m_LocalEuler.y, 360f), Mathf.Repeat(m_LocalEuler.z, 360f)); }
			set
			{
				m_LocalEuler = value;
				m_LocalRotation = Quaternion.Euler(value);
			}
		}

		internal void CopyLocalTo(Transform t)
		{
			t.m_LocalPosition = m_LocalPosition;
			t.m_LocalScale = m_LocalScale;
			t.m_LocalRotation = m_LocalRotation;
			t.m_LocalEuler = m_LocalEuler;
		}

		// ---- world values ----

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		/// The world scale: the product of the local scales (rotation is not taken into it).
		internal Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		internal Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, point);
			return m_Parent == null ? p : m_Parent.TransformPoint(p);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = (m_Parent == null ? point : m_Parent.InverseTransformPoint(point)) - m_LocalPosition;
			p = Quaternion.Inverse(m_LocalRotation) * p;
			return new Vector3(p.x / m_LocalScale.x, p.y / m_LocalScale.y, p.z / m_LocalScale.z);
		}

		/// Turns the object so that its forward axis points at the point, world up kept up.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 f = worldPosition - position;
			if (f == Vector3.zero)
				return;
			f = f.normalized;
			rotation = Quaternion.Euler((float)-Math.Asin(f.y) * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0f);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
