// Stands in for the Unity engine: the Transform every game object has (hierarchy, local and world pose).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Vector3 localPos, localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		/// <summary>Stored normalized; a zero quaternion becomes the identity.</summary>
		public Quaternion localRotation { get => localRot; set => localRot = value.Normalized(); }
		public Vector3 localScale { get => localScl; set => localScl = value; }
		public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => parentT == null ? localPos : parentT.TransformPoint(localPos);
			set => localPos = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentT == null ? localRot : parentT.rotation * localRot;
			set => localRot = parentT == null ? value.Normalized() : (Quaternion.Inverse(parentT.rotation) * value.Normalized()).Normalized();
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		/// <summary>The world scale, composed through the parents (rotation ignored).</summary>
		internal Vector3 lossyScale => parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPos + localRot * Vector3.Scale(localScl, p);
			return parentT == null ? q : parentT.TransformPoint(q);
		}
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentT != null) p = parentT.InverseTransformPoint(p);
			Vector3 q = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(Div(q.x, localScl.x), Div(q.y, localScl.y), Div(q.z, localScl.z));
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		/// <summary>Setting keeps the world position, rotation and scale, as SetParent(p, true).</summary>
		public Transform parent { get => parentT; set => SetParent(value, true); }
		internal Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count;
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, unlike Unity,
		/// which throws its own out-of-bounds exception.
		/// </summary>
		public Transform GetChild(int index) => children[index];

		internal void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == parentT) return;
			for (Transform t = newParent; t != null; t = t.parentT) if (t == this) return;
			Vector3 p = position, s = lossyScale; Quaternion r = rotation;
			parentT?.children.Remove(this);
			parentT = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = p; rotation = r;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScl = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
			foreach (Component c in Subtree(true).SelectMany(t => t.gameObject.components).ToList()) Runtime.Wake(c);
		}
		internal void Detach() { parentT?.children.Remove(this); parentT = null; }

		/// <summary>The direct child of that name; "a/b" goes down a path.</summary>
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		/// <summary>This transform and its descendants, depth first (inactive branches left out unless asked).</summary>
		internal IEnumerable<Transform> Subtree(bool includeInactive)
		{
			if (!includeInactive && !gameObject.activeInHierarchy) yield break;
			yield return this;
			foreach (Transform c in children.ToList())
				foreach (Transform t in c.Subtree(includeInactive)) yield return t;
		}

		/// <summary>
		/// Only the self-space form exists here; Unity's Rotate also takes a Space argument for
		/// world-space turns.
		/// </summary>
		public void Rotate(Vector3 eulers) => localRotation = localRot * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
		public void LookAt(Transform target) { if (target != null) LookAt(target.position); }
	}
}
