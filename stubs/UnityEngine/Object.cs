// Stand-in for the Unity 4 engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): Unity's fake null, components, activation and messages.
// Written from the game's callers; the frame loop and levels are in Engine.cs.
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

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>
		/// This gives the short type name, as "Player (GameObject)", unlike Unity, which also shows
		/// the namespace, as "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object RawClone() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, position, rotation);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t) found.Add(t);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool isPrefab;
		internal bool keptOnLoad;
		Transform ownTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			Attach(ownTransform);
			Engine.Register(this);
		}

		internal GameObject(Transform cloned) { ownTransform = cloned; }

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!activeFlag || destroyed) return false;
				Transform p = ownTransform.parentTransform;
				return p == null ? !isPrefab : p.gameObject.activeInHierarchy;
			}
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			List<KeyValuePair<GameObject, bool>> before = Engine.ActiveStates(this);
			activeFlag = value;
			Engine.ApplyActivation(before);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type type = Engine.FindType(className);
			return type == null ? null : AddComponent(type);
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return ownTransform;
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Added(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					received |= Engine.Call(c, methodName, value, true);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Only a whole name matches here, so a path such as "Arm/Hand" finds nothing, unlike
		/// Unity, which walks the hierarchy when the name holds a slash.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		/// <summary>Instantiate made this copy: a component holding state objects of its own copies them here.</summary>
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		internal bool awoken;
		internal bool started;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (awoken && owner.activeInHierarchy && !Engine.loading)
					Engine.Call(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
	}

	public sealed class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal object waitingFor;
		internal float resumeAt;
		internal int yieldedFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() { Engine.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
	}
}
