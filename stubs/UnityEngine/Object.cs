// Stand-in for the Unity 4 engine (UnityEngine): objects, game objects and their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Gone { get { return destroyed; } }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.Gone; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : IsNull(this) && other == null; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		// Copia o GameObject inteiro (componentes e filhos), coloca-o e corre o Awake.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject root = CopyTree(source, map);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = position;
			root.transform.localRotation = rotation;
			foreach (object c in map.Values)
				if (c is Component) Remap(c, map);
			root.Wake();
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// Every field, including private ones, is copied shallowly here, so lists and
				// other non-array references stay shared with the original. Unity copies only
				// serialized fields, by value.
				var cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				cc.Copied();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform)
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		// As referências para dentro do original passam a apontar para a cópia; os arrays são copiados.
		static void Remap(object c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Array a)
					{
						a = (Array)a.Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) != null && map.ContainsKey(a.GetValue(i))) a.SetValue(map[a.GetValue(i)], i);
						f.SetValue(c, a);
					}
					else if (v is Object && map.ContainsKey(v)) f.SetValue(c, map[v]);
				}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool kept, asset, active = true;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		// Vivo na cena: nem prefab, nem destruído, e activo com todos os pais.
		internal bool Live { get { return !destroyed && !asset && active && (transform.parent == null || transform.parent.gameObject.Live); } }

		public void SetActive(bool value)
		{
			// Only Awake runs here when an object becomes active. OnEnable and OnDisable, which
			// Unity calls on each change, are never called in this stub.
			active = value;
			Wake();
		}

		/// <summary>
		/// Any string is accepted here, whereas Unity reports an error when the tag is not defined
		/// in the project.
		/// </summary>
		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			components.Add(c);
			if (Live) Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver) Debug.Log("BroadcastMessage " + methodName + " has no receiver!");
		}

		// Chama o método com esse nome (privado ou não) em cada MonoBehaviour; um IEnumerator corre como coroutine.
		internal bool Send(string methodName, object parameter)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour && !c.Gone ? Engine.Method(c.GetType(), methodName) : null;
				if (m == null) continue;
				received = true;
				object result = Engine.Call(c, m, m.GetParameters().Length == 1 ? new[] { parameter } : null);
				if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
			}
			return received;
		}

		bool Broadcast(string methodName, object parameter)
		{
			bool received = Send(methodName, parameter);
			foreach (Transform child in transform)
				received |= child.gameObject.Broadcast(methodName, parameter);
			return received;
		}

		internal void Wake()
		{
			if (!Live) return;
			foreach (Component c in components.ToArray()) Awake(c);
			foreach (Transform child in transform) child.gameObject.Wake();
		}

		static void Awake(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Engine.Invoke(b, "Awake");
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.Live && go.tag == tag) return go;
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.Live && go.name == name) return go;
			return null;
		}
	}
}
