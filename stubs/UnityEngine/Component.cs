// Stand-in for the Unity 4 engine (UnityEngine): components, behaviours and the transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectRef;

		public GameObject gameObject { get { return gameObjectRef; } internal set { gameObjectRef = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		internal override bool Gone { get { return destroyed || gameObject.destroyed; } }

		internal virtual void Copied() { }

		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, parameter, options); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override void Copied() { awoken = started = false; }

		// Corre até ao primeiro yield; o resto corre na fase das coroutines.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Coroutine { owner = this, routine = routine };
			if (r.Step()) Engine.routines.Add(r);
			return r;
		}
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 local;
		Quaternion localRot = Quaternion.identity;
		Transform parentRef;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }
		internal Quaternion localRotation { get { return localRot; } set { localRot = value; } }

		public Vector3 position
		{
			// This stub has no scale: in Unity a parent's scale also scales the child's offset,
			// but here only the parent's position and rotation apply.
			get { return parentRef == null ? local : parentRef.position + parentRef.rotation * local; }
			set { local = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * (value - parentRef.position); }
		}

		public Quaternion rotation
		{
			get { return parentRef == null ? localRot : parentRef.rotation * localRot; }
			set { localRot = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Os filhos mexem-se e rodam com o pai; mudar de pai mantém a posição no mundo.
		public Transform parent { get { return parentRef; } set { SetParent(value, true); } }

		internal void SetParent(Transform value, bool keepWorld)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentRef != null) parentRef.children.Remove(this);
			parentRef = value;
			if (value != null) value.children.Add(this);
			if (keepWorld) { position = p; rotation = r; }
		}

		public IEnumerator GetEnumerator()
		{
			return children.FindAll(c => !c.Gone).GetEnumerator();
		}

		public Transform Find(string name)
		{
			foreach (Transform c in this)
				if (c.name == name) return c;
			return null;
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformDirection(float x, float y, float z) { return TransformDirection(new Vector3(x, y, z)); }

		public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }
	/// <summary>
	/// Only Escape is defined in this stub, whereas Unity's KeyCode has a value for every key.
	/// </summary>
	public enum KeyCode { Escape }

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal int frame;

		// Avança até ao próximo yield; false quando acabou.
		internal bool Step()
		{
			if (!routine.MoveNext()) return false;
			var wait = routine.Current as WaitForSeconds;
			wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
			frame = Engine.frameCount;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
