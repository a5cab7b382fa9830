// Stand-in for the Unity 4 engine (UnityEngine): plain physics. A collider is an axis-aligned box
// around its transform's position; triggers, raycasts and the character controller work on those boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }

		internal bool Contains(Vector3 p)
		{
			Vector3 a = min, b = max;
			return p.x > a.x && p.x < b.x && p.y > a.y && p.y < b.y && p.z > a.z && p.z < b.z;
		}

		internal bool Overlaps(Collider o)
		{
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x < d.x && b.x > c.x && a.y < d.y && b.y > c.y && a.z < d.z && b.z > c.z;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;
		float fall;

		// Ao descer, pousa no topo de um collider sólido que esteja abaixo do seu centro.
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = false;
			// Only downward motion is stopped, by landing on a top; sideways and upward moves pass
			// through colliders, unlike Unity's CharacterController, which collides in every
			// direction and returns CollisionFlags.
			if (motion.y < 0)
			{
				float bottom = p.y - size.y / 2, top = float.MinValue;
				foreach (Collider c in Physics.Colliders())
				{
					Vector3 a = c.min, b = c.max;
					if (c == this || c.isTrigger || b.y < bottom || b.y > transform.position.y || b.y <= top) continue;
					if (p.x - size.x / 2 < b.x && p.x + size.x / 2 > a.x && p.z - size.z / 2 < b.z && p.z + size.z / 2 > a.z) top = b.y;
				}
				if (top > float.MinValue) { p.y = top + size.y / 2; isGrounded = true; }
			}
			transform.position = p;
		}

		public bool SimpleMove(Vector3 speed)
		{
			fall = (isGrounded ? 0 : fall) - 9.81f * Time.deltaTime;
			Move(new Vector3(speed.x, fall, speed.z) * Time.deltaTime);
			return isGrounded;
		}
	}

	/// <summary>
	/// Only the transform is filled; Unity's RaycastHit also has point, normal, distance and
	/// collider.
	/// </summary>
	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static List<Collider> Colliders()
		{
			return Engine.Live().SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		// O collider mais perto que o raio encontra, mas não aquele onde começa.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = distance;
			foreach (Collider c in Colliders())
			{
				if (c.Contains(origin)) continue;
				float enter = 0, exit = nearest;
				Vector3 a = c.min, b = c.max;
				for (int i = 0; i < 3 && enter <= exit; i++)
				{
					if (Math.Abs(d[i]) < 1e-6f)
					{
						if (origin[i] < a[i] || origin[i] > b[i]) enter = float.MaxValue;
						continue;
					}
					float t1 = (a[i] - origin[i]) / d[i], t2 = (b[i] - origin[i]) / d[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter <= nearest) { nearest = enter; hitInfo.transform = c.transform; }
			}
			return hitInfo.transform != null;
		}

		// Cada frame: OnTriggerEnter, Stay e Exit para os dois objectos de cada par que se toca com um trigger.
		internal static void Contacts()
		{
			List<Collider> all = Colliders();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j]))
						now.Add(Tuple.Create(all[i], all[j]));
			foreach (var pair in touching)
				if (!now.Contains(pair) && !pair.Item1.Gone && !pair.Item2.Gone) Tell("OnTriggerExit", pair);
			foreach (var pair in now)
				Tell(touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", pair);
			touching = now;
		}

		static void Tell(string message, Tuple<Collider, Collider> pair)
		{
			if (!pair.Item1.Gone) pair.Item1.gameObject.Send(message, pair.Item2);
			if (!pair.Item2.Gone) pair.Item2.gameObject.Send(message, pair.Item1);
		}
	}
}
