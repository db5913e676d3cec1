// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour, as the
// game's scripts use them. Not the engine: no editor, no serialization, no drawing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Object.cs: The stub marks the root of a child's hierarchy persistent, where Unity applies
	/// DontDestroyOnLoad only to root objects.
	/// </summary>
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal virtual void Kill() { destroyed = true; }

		// Destroys now, or after t seconds of scaled time; null and destroyed objects are ignored.
		public static void Destroy(Object obj, float t = 0)
		{
			if (!obj) return;
			// With t of zero the stub kills the object at once, while Unity destroys it only after
			// the current Update loop.
			if (t > 0) EngineLoop.Later(t, () => Destroy(obj));
			else obj.Kill();
		}

		// Copies the object's whole hierarchy as NAME(Clone); references inside it point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.Clone(null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component c) c.Remap(map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values)
				if (o is Component c && c.gameObject.activeInHierarchy) EngineLoop.Awake(c);
			return map.TryGetValue(original, out Object result) ? result : copy;
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Component
		{
			var found = new List<T>();
			foreach (GameObject o in EngineLoop.objects)
				if (includeInactive || o.activeInHierarchy) found.AddRange(o.components.OfType<T>());
			return found.ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.persistent = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool persistent;
		internal bool asset;

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineLoop.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// Only sets the flag; unlike Unity, this method calls no OnEnable or OnDisable on the
		/// components.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (!EngineLoop.building && !asset && activeInHierarchy) EngineLoop.Awake(c);
			return c;
		}

		// Calls the method of that name on every component that has one.
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= EngineLoop.Call(c, methodName, out _);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// Matches whole names only, while Unity's GameObject.Find also takes a path with
			// slashes.
			return EngineLoop.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return EngineLoop.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		internal override void Kill()
		{
			if (transform.parent) transform.parent.children.Remove(transform);
			MarkDead();
		}

		void MarkDead()
		{
			destroyed = true;
			EngineLoop.objects.Remove(this);
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children) child.gameObject.MarkDead();
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parentTransform = parent;
			if (parent) parent.children.Add(copy.transform);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component k = c.Copy(copy);
				map[c] = k;
				copy.components.Add(k);
			}
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.components.OfType<T>().ToArray(); }

		// The engine's own work on this component each frame.
		internal virtual void Tick() { }

		internal override void Kill()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}

		internal Component Copy(GameObject owner)
		{
			var k = (Component)MemberwiseClone();
			k.gameObject = owner;
			k.awoken = k.started = false;
			k.Copied();
			return k;
		}

		// Gives a copy its own collections.
		internal virtual void Copied() { }

		internal void Remap(Dictionary<Object, Object> map)
		{
			for (System.Type t = GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object to)) f.SetValue(this, to);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so setting it calls no OnEnable or OnDisable as Unity's property
		/// does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { EngineLoop.StartCoroutine(this, routine); }

		public void Invoke(string methodName, float time) { EngineLoop.Schedule(this, methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.Schedule(this, methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { EngineLoop.timers.RemoveAll(t => t.owner == this && t.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
