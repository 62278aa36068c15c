// Stand-in for the Unity engine (UnityEngine): scene objects, their components and hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool m_bDestroyed;

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool bNullA = a is null || a.m_bDestroyed;
			bool bNullB = b is null || b.m_bDestroyed;
			if (bNullA || bNullB)
			{
				return bNullA && bNullB;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			Engine.Req_Destroy(obj, -1.0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.Req_Destroy(obj, t);
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Engine.Clone(original);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is taken as a tag in this stub, unlike Unity, which throws when a tag is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		internal bool m_bActive = true;
		internal List<Component> m_lstComponents = new List<Component>();

		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			m_lstComponents.Add(c);
			Engine.Register(c);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in m_lstComponents)
			{
				if (c is T t && !c.m_bDestroyed)
				{
					return t;
				}
			}
			return null;
		}

		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable call reaches the components, as Unity makes
		/// when activity changes.
		/// </summary>
		public void SetActive(bool value)
		{
			m_bActive = value;
		}

		public bool activeSelf
		{
			get { return m_bActive; }
		}

		public bool activeInHierarchy
		{
			get { return m_bActive && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_bAwake;
		internal bool m_bStarted;

		public void Invoke(string methodName, float time)
		{
			Engine.Req_Invoke(this, methodName, time, -1.0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Req_Invoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Engine.Req_CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.Req_CancelInvoke(this, methodName);
		}
	}

	/// <summary>
	/// No rotation: world position = parent's world position + parent's world scale × localPosition.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);
		internal Transform m_tParent;
		internal List<Transform> m_lstChildren = new List<Transform>();

		public Transform parent
		{
			get { return m_tParent; }
			set
			{
				// The world position and scale are kept.
				Vector3 vPos = position;
				Vector3 vScale = lossyScale;
				m_tParent?.m_lstChildren.Remove(this);
				m_tParent = value;
				m_tParent?.m_lstChildren.Add(this);
				position = vPos;
				localScale = Vector3.Div(vScale, ParentScale);
			}
		}

		public int childCount
		{
			get { return m_lstChildren.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_lstChildren[index];
		}

		internal Vector3 ParentScale
		{
			get { return m_tParent is null ? new Vector3(1.0f, 1.0f, 1.0f) : m_tParent.lossyScale; }
		}

		internal Vector3 lossyScale
		{
			get { return Vector3.Mul(ParentScale, localScale); }
		}

		public Vector3 position
		{
			get { return m_tParent is null ? localPosition : m_tParent.position + Vector3.Mul(ParentScale, localPosition); }
			set { localPosition = m_tParent is null ? value : Vector3.Div(value - m_tParent.position, ParentScale); }
		}
	}
}
