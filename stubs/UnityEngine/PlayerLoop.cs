// Stand-in for Unity's player loop, driven by the host: it loads a scene, runs frames, passes on
// application pause and quit, and unloads everything so a run can start afresh.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Set once the application has quit; the host then ends the run.</summary>
		public static bool hasQuit { get; private set; }

		/// <summary>Puts the objects in the scene: Awake and OnEnable now, Start before their first Update.</summary>
		public static void Load(params GameObject[] roots)
		{
			foreach (GameObject root in roots)
				Add(root);
		}

		internal static void Add(GameObject root)
		{
			foreach (GameObject go in Tree(root))
			{
				go.inScene = true;
				scene.Add(go);
			}
			Refresh(root);
		}

		static List<GameObject> Tree(GameObject root)
		{
			var list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				list.AddRange(list[i].transform.children.Select(t => t.gameObject));
			return list;
		}

		/// <summary>Runs Awake, OnEnable and OnDisable for the components below root whose state changed.</summary>
		internal static void Refresh(GameObject root)
		{
			if (!root.inScene)
				return;
			foreach (GameObject go in Tree(root))
				foreach (Component c in go.components.ToArray())
				{
					bool live = go.inScene && !c.destroyed && go.activeInHierarchy;
					if (live == c.live)
						continue;
					if (live && !c.awoken)
					{
						c.awoken = true;
						Call(c, "Awake");
					}
					c.live = live;
					Call(c, live ? "OnEnable" : "OnDisable");
				}
		}

		/// <summary>One frame: Start where due, Update, rigidbodies moved, LateUpdate, timed Destroys.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Component> all = Live();
			foreach (Component c in all.Where(c => c.live && !c.started))
			{
				c.started = true;
				Call(c, "Start");
			}
			Send(all, "Update");
			foreach (Rigidbody body in all.OfType<Rigidbody>().Where(b => b.live))
				body.Step(Time.deltaTime);
			Send(all, "LateUpdate");
			foreach (var entry in doomed.Where(e => e.Value <= Time.time).ToList())
			{
				doomed.Remove(entry);
				DestroyNow(entry.Key);
			}
			Input.EndFrame();
		}

		static List<Component> Live()
		{
			return scene.SelectMany(go => go.components).Where(c => c.live).ToList();
		}

		static void Send(List<Component> components, string message, object value = null)
		{
			foreach (Component c in components)
				if (c.live)
					Call(c, message, value);
		}

		public static void Pause(bool paused)
		{
			Send(Live(), "OnApplicationPause", paused);
		}

		/// <summary>OnApplicationQuit to every behaviour, then PlayerPrefs saved.</summary>
		public static void Quit()
		{
			if (hasQuit)
				return;
			hasQuit = true;
			Send(Live(), "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		/// <summary>Destroys every object in the scene and resets the clock and the input.</summary>
		public static void Unload()
		{
			foreach (GameObject go in scene.Where(go => go.transform.parent == null).ToList())
				DestroyNow(go);
			doomed.Clear();
			hasQuit = false;
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.Reset();
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is Component c)
			{
				c.destroyed = true;
				Refresh(c.gameObject);
				c.gameObject.components.Remove(c);
				return;
			}
			var root = (GameObject)obj;
			List<GameObject> tree = Tree(root);
			foreach (GameObject go in tree)
				foreach (Component part in go.components)
					part.destroyed = true;
			Refresh(root);
			foreach (GameObject go in tree)
			{
				go.destroyed = true;
				scene.Remove(go);
			}
			root.transform.Attach(null);
		}

		/// <summary>Calls a message by name, private or public, as Unity does; a behaviour without it is passed over.</summary>
		internal static void Call(Component c, string name, object value = null)
		{
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = c.GetType(); method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method != null)
				method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
