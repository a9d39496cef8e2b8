// Stand-in for UnityEngine.Transform and RectTransform: the object tree (parent, children, sibling order,
// Find by path) and positions. Every object's transform is a RectTransform; anchoredPosition is the local x/y,
// world units are screen pixels, rotation only turns positions about z.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }

		public Transform parent => m_Parent;
		internal Transform root { get { var t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_Parent) return;
			Vector3 pos = position, scale = lossyScale, rot = eulerAngles;
			(m_Parent == null ? (gameObject.asset ? null : Engine.roots) : m_Parent.children)?.Remove(this);
			m_Parent = p;
			(p == null ? (gameObject.asset ? null : Engine.roots) : p.children)?.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				var ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				eulerAngles = rot;
			}
			Engine.Refresh(this);
		}

		// Finds a child by name or "a/b" path; a missing child is created (the scene file would have held it).
		public Transform Find(string path)
		{
			var t = this;
			foreach (var part in path.Split('/'))
			{
				var next = t.children.Find(c => c.name == part);
				if (next == null)
				{
					Engine.makingAsset += gameObject.asset ? 1 : 0;
					try { next = new GameObject(part).transform; } finally { Engine.makingAsset -= gameObject.asset ? 1 : 0; }
					next.SetParent(t, false);
				}
				t = next;
			}
			return t;
		}

		public int GetSiblingIndex() => m_Parent == null ? Engine.roots.IndexOf(this) : m_Parent.children.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			var list = m_Parent == null ? Engine.roots : m_Parent.children;
			if (!list.Remove(this)) return;
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
		public void SetAsFirstSibling() => SetSiblingIndex(0);
		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

		static float Div(float a, float b) => b == 0 ? 0 : a / b;
		static Vector3 RotZ(float deg, Vector3 v)
		{
			if (deg == 0) return v;
			double r = deg * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}
		internal Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);
		internal Vector3 TransformPoint(Vector3 p) => position + RotZ(eulerAngles.z, Vector3.Scale(lossyScale, p));
		internal Vector3 InverseTransformPoint(Vector3 w)
		{
			var v = RotZ(-eulerAngles.z, w - position);
			var s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public Vector3 position
		{
			get => m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition);
			set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}
		internal Vector3 eulerAngles
		{
			get => m_Parent == null ? localEulerAngles : m_Parent.eulerAngles + localEulerAngles;
			set => localEulerAngles = m_Parent == null ? value : value - m_Parent.eulerAngles;
		}
		public Quaternion rotation { get => new Quaternion { euler = eulerAngles }; set => eulerAngles = value.euler; }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 anchoredPosition
		{
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
		// The pivot is the centre: the lower left corner moves, the upper right one stays.
		public Vector2 offsetMin
		{
			get => anchoredPosition - sizeDelta / 2;
			set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += d / 2; }
		}
		public Rect rect => new Rect { height = sizeDelta.y };
	}
}
