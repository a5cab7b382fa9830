// Stand-in for the Unity 4 engine (UnityEngine): the frame loop and the host's side of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// O que o host (o programa que faz a parte do Unity) chama: um frame, as cenas, os prefabs e o input.
	public static class Engine
	{
		public static float step = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> calls = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static int frameCount;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Um frame de passo fixo, pela ordem do Unity.
		public static void Frame()
		{
			frameCount++;
			// Time advances by a fixed 0.02 s times timeScale each frame, whereas Unity measures
			// the real time that has passed.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && !b.Gone) { b.started = true; Invoke(b, "Start"); }
			Physics.Contacts();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && !b.Gone) Invoke(b, "Update");
			foreach (Coroutine r in routines.ToArray())
				if (r.owner.Gone) routines.Remove(r);
				else if (r.frame < frameCount && Time.time >= r.wakeAt && !Call(() => r.Step())) routines.Remove(r);
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && !b.Gone) Invoke(b, "LateUpdate");
			GUI.Begin();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && !b.Gone) Invoke(b, "OnGUI");
			GUI.End();
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); Remove(d.Key); }
			Application.Load();
			Input.down.Clear();
		}

		// Um prefab: fica fora da cena e não corre até ser instanciado.
		public static void Prefab(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
		}

		public static IList<string> screen { get { return GUI.shown; } }
		public static void Click(int button) { GUI.click = button; }
		public static void Press(string name) { Input.down.Add(name); }
		public static void Hold(string axis, float value) { Input.axes[axis] = value; }

		public static IEnumerable<GUIText> texts
		{
			get { return Live().SelectMany(go => go.components.OfType<GUIText>()).Where(t => !t.destroyed && t.text != ""); }
		}

		// Para os testes: uma cena vazia, sem prefabs, registos nem preferências.
		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Remove(go);
			destroys.Clear();
			routines.Clear();
			calls.Clear();
			PlayerPrefs.values.Clear();
			Input.axes.Clear();
			Input.down.Clear();
			GUI.shown.Clear();
			GUI.click = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Application.LoadLevel(null);
		}

		internal static IEnumerable<GameObject> Live() { return objects.ToArray().Where(go => go.Live); }

		static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Remove(Object obj)
		{
			if (obj.Gone) return;
			var go = obj as GameObject;
			if (go == null) { obj.destroyed = true; return; }
			foreach (Transform child in go.transform) Remove(child.gameObject);
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.SetParent(null, true);
			objects.Remove(go);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			return m;
		}

		internal static void Invoke(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m != null) Call(b, m, null);
		}

		// Como no Unity, uma excepção num script fica no registo e o frame continua.
		internal static object Call(Component target, MethodInfo m, object[] args)
		{
			object result = null;
			Call(() => { result = m.Invoke(target, args); return true; });
			return result;
		}

		static bool Call(Func<bool> action)
		{
			try { return action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException) e = e.InnerException;
				Console.Error.WriteLine(e);
				return false;
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		internal static float time;
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }
		static string pending;

		public static void LoadLevel(string name) { pending = name; }

		// No fim do frame: destrói o que DontDestroyOnLoad não guardou e o host constrói a cena.
		internal static void Load()
		{
			string name = pending;
			pending = null;
			if (name == null) return;
			if (!Engine.scenes.ContainsKey(name)) { Debug.Log("Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.transform.parent == null && !go.kept) Engine.Remove(go);
			loadedLevelName = name;
			Engine.scenes[name]();
		}

		// Não há browser: a chamada fica registada para o host mostrar.
		public static void ExternalCall(string functionName, params object[] args)
		{
			Engine.calls.Add(args.Length == 0 ? functionName : functionName + "(" + string.Join(",", args) + ")");
		}

		public static void ExternalEval(string script) { Engine.calls.Add(script); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 800 by 600 and can be assigned here. Unity's Screen.width
		/// and Screen.height are read-only and report the real window size.
		/// </summary>
		public static int width = 800;
		public static int height = 600;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		/// <summary>
		/// Values live only in memory and are lost when the process ends. Unity keeps PlayerPrefs
		/// on disk between runs.
		/// </summary>
		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> down = new HashSet<string>();
		/// <summary>
		/// This returns the held value at once, with no smoothing. Unity ramps keyboard axes toward
		/// the pressed value over several frames.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// Desenho do editor: não faz nada.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawIcon(Vector3 center, string name) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
	}
}
