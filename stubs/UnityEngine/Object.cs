// Stand-in for Unity's object model: Object, GameObject, Component, MonoBehaviour and Transform.
// Objects live in the scene that PlayerLoop runs; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and tests false, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && this == null; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Copies a GameObject with its children and components into the scene. Fields are copied, and
		/// references to objects inside the copied hierarchy point at the copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone((GameObject)original, null, map);
			foreach (var pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform)
					continue;
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(pair.Key);
						if (value is Object o && map.TryGetValue(o, out Object mapped))
							value = mapped;
						field.SetValue(pair.Value, value);
					}
			}
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			PlayerLoop.Add(copy);
			return copy;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			go.transform.Attach(parent);
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>Removes the object at the end of this frame, or after that many seconds.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if ((object)obj != null)
				PlayerLoop.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>The components of that type on active objects in the scene.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			return PlayerLoop.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components)
				.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray<Object>();
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool inScene;
		public string tag = "Untagged";

		/// <summary>A new object stays out of the scene, as a prefab does, until PlayerLoop.Load or Instantiate puts it there.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }

		/// <summary>Setting it runs OnEnable or OnDisable on the components below that change.</summary>
		public bool active
		{
			get { return activeInHierarchy; }
			set
			{
				if (activeSelf == value)
					return;
				activeSelf = value;
				PlayerLoop.Refresh(this);
			}
		}

		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(c => !c.destroyed); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			PlayerLoop.Refresh(this);
			return c;
		}

		/// <summary>Calls the method of that name, private or public, on each component.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				PlayerLoop.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		// The player loop's bookkeeping: Awake ran, enabled now, Start ran.
		internal bool awoken, live, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
	}

	/// <summary>World position is the parent's position plus the parent's rotation applied to localPosition.</summary>
	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// The world position and rotation stay as they were.
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
				PlayerLoop.Refresh(gameObject);
			}
		}

		internal void Attach(Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 local) { return position + rotation * local; }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
	}
}
