// Stand-in for the Unity engine (UnityEngine): 2D box colliders, overlap queries and a simple
// rigid body that falls, takes forces and is pushed out of other colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1.0f, 1.0f);
		public Vector2 offset;

		/// <summary>
		/// Follows the object's world position and world scale.
		/// </summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 vScale = transform.lossyScale;
				Vector3 vCenter = transform.position + new Vector3(offset.x * vScale.x, offset.y * vScale.y, 0.0f);
				return new Bounds(vCenter, new Vector3(Math.Abs(size.x * vScale.x), Math.Abs(size.y * vScale.y), 0.0f));
			}
		}
	}

	public static class Physics2D
	{
		internal static HashSet<(int, int)> m_setIgnored = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			m_setIgnored.Add((layer1, layer2));
			m_setIgnored.Add((layer2, layer1));
		}

		internal static bool Is_Ignored(int layer1, int layer2)
		{
			return m_setIgnored.Contains((layer1, layer2));
		}

		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			return OverlapArea(point, point, layerMask);
		}

		/// <summary>
		/// The first live collider on a layer of the mask whose bounds touch the area.
		/// </summary>
		public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask)
		{
			Vector2 vMin = new Vector2(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y));
			Vector2 vMax = new Vector2(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y));
			return Engine.Live<Collider2D>().FirstOrDefault(c =>
			{
				Bounds b = c.bounds;
				return (layerMask & (1 << c.gameObject.layer)) != 0 && b.min.x <= vMax.x && b.max.x >= vMin.x && b.min.y <= vMax.y && b.max.y >= vMin.y;
			});
		}
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float mass = 1.0f;
		public float gravityScale = 1.0f;
		public Vector2 velocity;
		Vector2 m_vForce;

		public void AddForce(Vector2 force)
		{
			m_vForce += force;
		}

		/// <summary>
		/// Gravity, the forces added since the last step (over Unity's fixed step of 0.02 s), the
		/// move, then a push out of every overlapped collider along the shorter axis.
		/// </summary>
		internal void Step(float fDelta, List<Collider2D> lstColliders)
		{
			Vector2 vForce = m_vForce;
			m_vForce = new Vector2();
			if (m_bDestroyed || isKinematic || !gameObject.activeInHierarchy)
			{
				return;
			}
			velocity += new Vector2(0.0f, -9.81f * gravityScale * fDelta) + vForce * (0.02f / mass);
			transform.position += (Vector3)(velocity * fDelta);
			BoxCollider2D col = GetComponent<BoxCollider2D>();
			if (col is null)
			{
				return;
			}

			foreach (Collider2D other in lstColliders)
			{
				if (other.gameObject == gameObject || !Engine.IsLive(other) || Physics2D.Is_Ignored(gameObject.layer, other.gameObject.layer))
				{
					continue;
				}
				Bounds a = col.bounds;
				Bounds b = other.bounds;
				float fPushX = Push_Out(a.min.x, a.max.x, b.min.x, b.max.x);
				float fPushY = Push_Out(a.min.y, a.max.y, b.min.y, b.max.y);
				if (fPushX == 0.0f || fPushY == 0.0f)
				{
					continue;
				}
				if (Math.Abs(fPushY) <= Math.Abs(fPushX))
				{
					transform.position += new Vector3(0.0f, fPushY);
					velocity.y = 0.0f;
				}
				else
				{
					transform.position += new Vector3(fPushX, 0.0f);
					velocity.x = 0.0f;
				}
			}
		}

		static float Push_Out(float fMinA, float fMaxA, float fMinB, float fMaxB)
		{
			if (fMaxA <= fMinB || fMinA >= fMaxB)
			{
				return 0.0f;
			}
			float fUp = fMaxB - fMinA;
			float fDown = fMinB - fMaxA;
			return fUp <= -fDown ? fUp : fDown;
		}
	}
}
