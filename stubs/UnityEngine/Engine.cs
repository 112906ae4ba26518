// Stand-in for the Unity player itself: the frame loop (Start, FixedUpdate, Update, invokes,
// coroutines, end-of-frame destruction), messages found by exact name, levels built from the
// game's level list with the scene-loading placeholder fill, Instantiate and the host's hooks
// (frames, collisions, input). Not Unity API: only the host, the tests and the levels call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each Frame passes this same step to Time.Advance, unlike the Unity player, whose frames
		/// last as long as the device takes to draw them.
		/// </summary>
		public const float FrameTime = 1f / 60f;

		/// <summary>The game's level list (Unity's build settings), set from src/Scenes.</summary>
		public static Action[] Levels;

		internal static bool loading;
		internal static int frameCount;
		internal static int loadedLevel;
		internal static bool quitRequested;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Action> later = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Action> resets = new List<Action>();
		static int pendingLevel = -1;
		static AsyncOperation pendingLoad;
		static float fixedTimeLeft;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		public static bool QuitRequested { get { return quitRequested; } }

		/// <summary>Every live root object, level and kept ones, in creation order.</summary>
		public static IEnumerable<GameObject> Roots
		{
			get { return objects.Where(o => !o.destroyed && !o.isPrefab && o.transform.parentTransform == null).ToList(); }
		}

		/// <summary>A prefab: an object of the level's assets, not in the scene; Instantiate clones it.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isPrefab = true;
			return go;
		}

		/// <summary>Makes an object loadable with Resources.Load(path).</summary>
		public static void AddResource(string path, Object asset) { resources[path] = asset; }

		internal static Object LoadResource(string path)
		{
			Object found;
			return resources.TryGetValue(path, out found) && found != null ? found : null;
		}

		/// <summary>Empties the world: every object, invoke and coroutine goes, time starts again, and the
		/// plug-in and server stand-ins start afresh (a new phone).</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go, false);
			objects.Clear(); behaviours.Clear(); toDestroy.Clear(); invokes.Clear(); routines.Clear(); resources.Clear(); later.Clear();
			pendingLevel = -1; pendingLoad = null; fixedTimeLeft = 0f; quitRequested = false; loading = false;
			Time.Restart();
			Input.Clear();
			foreach (Action reset in resets.ToArray()) reset();
		}

		/// <summary>For the plug-in and server stand-ins: how to forget their state when the world is emptied.</summary>
		internal static void OnReset(Action reset) { resets.Add(reset); }

		/// <summary>Loads a level at once (the player's first level, or a test's).</summary>
		public static void LoadLevel(int index) { ChangeLevel(index); }

		/// <summary>Runs frames for that much time at 60 frames a second.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.Advance(FrameTime);
			foreach (Behaviour b in behaviours.ToArray())
				if (!b.started && b.awoken && Live(b))
				{
					b.started = true;
					object result = Call(b, "Start", null, false, true);
					if (result is IEnumerator e) StartCoroutine((MonoBehaviour)b, e);
				}
			fixedTimeLeft += Time.deltaTime;
			while (fixedTimeLeft >= Time.fixedDeltaTime)
			{
				fixedTimeLeft -= Time.fixedDeltaTime;
				Time.InFixedStep(true);
				foreach (Behaviour b in behaviours.ToArray()) if (b.started && Live(b)) Call(b, "FixedUpdate", null, false);
				Time.InFixedStep(false);
			}
			foreach (Behaviour b in behaviours.ToArray()) if (b.started && Live(b)) Call(b, "Update", null, false);
			RunInvokes();
			RunCoroutines();
			RunLater();
			foreach (Behaviour b in behaviours.ToArray()) if (b.started && Live(b)) Call(b, "LateUpdate", null, false);
			Input.EndFrame();
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				Object[] batch = toDestroy.ToArray();
				toDestroy.Clear();
				foreach (Object o in batch) if (!o.destroyed) Kill(o, true);
			}
			if (pendingLoad != null && pendingLoad.Ready)
			{
				AsyncOperation op = pendingLoad;
				pendingLoad = null;
				ChangeLevel(op.level);
				op.Finish();
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				ChangeLevel(level);
			}
			PlayerPrefs.Flush();
		}

		static bool Live(Behaviour b) { return !b.destroyed && b.enabled && b.owner.activeInHierarchy; }

		// ---- levels ----

		internal static void RequestLevel(int index) { pendingLevel = index; }

		internal static AsyncOperation RequestLevelAsync(int index)
		{
			pendingLoad = new AsyncOperation(index);
			return pendingLoad;
		}

		static void ChangeLevel(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTransform == null && !go.keptOnLoad) Kill(go, true);
			loadedLevel = index;
			int first = objects.Count;
			loading = true;
			try
			{
				Levels[index]();
				FillPlaceholders(objects.Skip(first).ToList());
			}
			finally { loading = false; }
			foreach (GameObject go in objects.Skip(first).ToArray())
				if (go.activeInHierarchy) Wake(go);
		}

		/// <summary>
		/// Each public GameObject or component field that the level left null is filled. For types
		/// outside this assembly, it takes the level's only component of that type when there is
		/// exactly one. Otherwise it gets a new child object made for it, which starts inactive
		/// when the field is a GameObject. Unity leaves an unassigned reference null.
		/// </summary>
		static void FillPlaceholders(List<GameObject> level)
		{
			Queue<Component> queue = new Queue<Component>(level.SelectMany(g => g.components));
			while (queue.Count > 0)
			{
				Component c = queue.Dequeue();
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					Type t = f.FieldType;
					if (f.DeclaringType.Assembly == typeof(Engine).Assembly) continue;
					if (!(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) || !ReferenceEquals(f.GetValue(c), null)) continue;
					if (t.IsAbstract || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) continue;
					if (t.Assembly != typeof(Engine).Assembly)
					{
						Component[] same = level.SelectMany(g => g.components).Where(x => t.IsInstanceOfType(x)).ToArray();
						if (same.Length == 1) { f.SetValue(c, same[0]); continue; }
					}
					GameObject go = new GameObject(f.Name);
					go.transform.parent = c.transform;
					go.transform.localPosition = Vector3.zero;
					level.Add(go);
					// A blank part starts hidden, as a scene keeps the parts the code switches on.
					if (t == typeof(GameObject)) { go.SetActive(false); f.SetValue(c, go); continue; }
					Component added = go.AddComponent(t);
					f.SetValue(c, added);
					foreach (Component n in go.components) queue.Enqueue(n);
				}
			}
		}

		// ---- objects ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.transform.root.gameObject.isPrefab) yield return go;
		}

		internal static void Added(Component c)
		{
			if (c is Behaviour b)
			{
				behaviours.Add(b);
				if (!loading && c.owner.activeInHierarchy) WakeBehaviour(b);
			}
		}

		static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && !b.destroyed) WakeBehaviour(b);
		}

		static void WakeBehaviour(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null, false);
			}
			if (b.enabled && b.owner.activeInHierarchy && !b.destroyed) Call(b, "OnEnable", null, false);
		}

		internal static List<KeyValuePair<GameObject, bool>> ActiveStates(GameObject root)
		{
			List<KeyValuePair<GameObject, bool>> states = new List<KeyValuePair<GameObject, bool>>();
			Collect(root.transform, states);
			return states;
		}

		static void Collect(Transform t, List<KeyValuePair<GameObject, bool>> states)
		{
			states.Add(new KeyValuePair<GameObject, bool>(t.gameObject, t.gameObject.activeInHierarchy));
			foreach (Transform child in t.children) Collect(child, states);
		}

		// What the activations under way have told each object: an OnEnable that activates a child tells it at once, not twice.
		static readonly Dictionary<GameObject, bool> told = new Dictionary<GameObject, bool>();
		static int activating;

		internal static void ApplyActivation(List<KeyValuePair<GameObject, bool>> before)
		{
			if (loading) return;
			activating++;
			foreach (KeyValuePair<GameObject, bool> state in before)
			{
				GameObject go = state.Key;
				bool now = go.activeInHierarchy, was;
				if (!told.TryGetValue(go, out was)) was = state.Value;
				if (now == was || go.destroyed) continue;
				told[go] = now;
				if (now) Wake(go);
				else
				{
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour b && b.awoken && b.enabled) Call(b, "OnDisable", null, false);
					foreach (Coroutine r in routines) if (r.owner.owner == go) r.done = true;
				}
			}
			if (--activating == 0) told.Clear();
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !obj.destroyed && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void Kill(Object obj, bool messages)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject, messages);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) KillComponent(c, messages, active);
				Transform p = go.transform.parentTransform;
				if (p != null) p.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Component comp = (Component)obj;
			if (comp is Transform) { Kill(comp.owner, messages); return; }
			KillComponent(comp, messages, comp.owner.activeInHierarchy);
			comp.owner.components.Remove(comp);
		}

		static void KillComponent(Component c, bool messages, bool active)
		{
			Behaviour b = c as Behaviour;
			if (b != null && messages && b.awoken)
			{
				if (active && b.enabled) Call(b, "OnDisable", null, false);
				Call(b, "OnDestroy", null, false);
			}
			c.destroyed = true;
			if (b != null)
			{
				behaviours.Remove(b);
				if (b is MonoBehaviour m) { CancelInvokes(m, null); StopCoroutines(m); }
			}
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).owner;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
			GameObject clone = CloneTree(source, map);
			foreach (Object copy in map.Values) if (copy is Component c) Remap(c, map);
			Transform t = clone.transform;
			t.parentTransform = null;
			if (position.HasValue) t.localPosition = position.Value; else t.localPosition = source.transform.position;
			if (rotation.HasValue) t.localRotation = rotation.Value; else t.localRotation = source.transform.rotation;
			clone.isPrefab = false;
			clone.keptOnLoad = false;
			clone.name = source.name + "(Clone)";
			if (!loading && clone.activeInHierarchy) WakeTree(clone.transform);
			return original is GameObject ? (Object)clone : map[original];
		}

		static void WakeTree(Transform t)
		{
			if (!t.gameObject.activeInHierarchy) return;
			Wake(t.gameObject);
			foreach (Transform child in t.children.ToArray()) WakeTree(child);
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			Transform tc = (Transform)source.transform.RawClone();
			GameObject go = new GameObject(tc);
			CopyObject(source, go);
			map[source] = go;
			foreach (Component c in source.components)
			{
				Component copy = c == source.transform ? tc : (Component)c.RawClone();
				copy.destroyed = false;
				copy.Cloned();
				go.Attach(copy);
				map[c] = copy;
				if (copy is Behaviour b) { b.awoken = false; b.started = false; behaviours.Add(b); }
			}
			objects.Add(go);
			tc.children = new List<Transform>();
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parentTransform = tc;
				tc.children.Add(childCopy.transform);
			}
			return go;
		}

		static void CopyObject(GameObject from, GameObject to)
		{
			to.name = from.name;
			to.tag = from.tag;
			to.layer = from.layer;
			to.activeFlag = from.activeFlag;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "children" && t == typeof(Transform) || f.Name == "parentTransform") continue;
					object v = f.GetValue(c);
					if (v is Object o) { Object m; if (map.TryGetValue(o, out m)) f.SetValue(c, m); }
					else if (v is Array a && f.FieldType.IsArray)
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							Object m;
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out m)) copy.SetValue(m, i);
						}
						f.SetValue(c, copy);
					}
					else if (v is IList list && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					{
						IList copy = (IList)Activator.CreateInstance(f.FieldType);
						foreach (object e in list)
						{
							Object m;
							copy.Add(e is Object eo && map.TryGetValue(eo, out m) ? m : e);
						}
						f.SetValue(c, copy);
					}
				}
		}

		sealed class ReferenceComparer : IEqualityComparer<Object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();
			public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methods[(type, name)] = found;
			return found;
		}

		internal static bool Call(Component c, string name, object arg, bool report)
		{
			return Call(c, name, arg, report, false) != null;
		}

		static readonly object Called = new object();

		static object Call(Component c, string name, object arg, bool report, bool wantResult)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg)) return null;
			try
			{
				object result = m.Invoke(c, ps.Length == 0 ? null : new[] { arg });
				return wantResult && result != null ? result : Called;
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException, c.name + "." + name);
				return Called;
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invokes.Any(i => i.owner == owner && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > Time.time || !invokes.Contains(i)) continue;
				if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method, null, false);
			}
		}

		/// <summary>For the plug-in stand-ins: runs an action on the next frame, after Update (a service's answer arriving).</summary>
		internal static void Later(Action action) { later.Add(action); }

		static void RunLater()
		{
			Action[] due = later.ToArray();
			later.Clear();
			foreach (Action a in due)
			{
				try { a(); }
				catch (Exception ex) { Debug.LogException(ex, "a plug-in callback"); }
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine r = new Coroutine { owner = owner };
			// Unity also runs nothing for an inactive object, but it logs an error. Here the call
			// silently gives back a coroutine that is already marked done.
			if (routine == null || !owner.owner.activeInHierarchy)
			{
				r.done = true;
				return r;
			}
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return r;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine r in routines) if (r.owner == owner) r.done = true;
		}

		static void Step(Coroutine r)
		{
			while (!r.done)
			{
				IEnumerator top = r.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception ex)
				{
					Debug.LogException(ex, r.owner.name + " coroutine");
					r.done = true;
					return;
				}
				if (!moved)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) r.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.waitingFor = y;
				r.yieldedFrame = frameCount;
				if (y is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
				return;
			}
		}

		static bool Ready(Coroutine r)
		{
			object y = r.waitingFor;
			if (y is WaitForSeconds) return Time.time >= r.resumeAt;
			if (y is WWW www) return www.isDone;
			if (y is AsyncOperation op) return op.isDone;
			if (y is Coroutine other) return other.done;
			return frameCount > r.yieldedFrame;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine r in routines.ToArray())
			{
				if (!r.done && (r.owner.destroyed || !r.owner.owner.activeInHierarchy)) r.done = true;
				if (!r.done && Ready(r)) Step(r);
			}
			routines.RemoveAll(r => r.done);
		}

		// ---- the host's hooks ----

		/// <summary>Two objects collide: OnCollisionEnter and OnTriggerEnter on both.</summary>
		public static void Collide(GameObject a, GameObject b)
		{
			Deliver(a, b);
			Deliver(b, a);
		}

		static void Deliver(GameObject self, GameObject other)
		{
			if (self.destroyed || other.destroyed || !self.activeInHierarchy) return;
			Collision hit = new Collision(self, other);
			foreach (Component c in self.components.ToArray())
				if (c is MonoBehaviour && Live((Behaviour)c))
				{
					Call(c, "OnCollisionEnter", hit, false);
					// Both messages go to each live script of the object whenever the other object
					// has a collider, with no physics involved. Unity sends OnTriggerEnter only
					// when a trigger collider takes part, and OnCollisionEnter only when none
					// does.
					if (other.collider != null) Call(c, "OnTriggerEnter", other.collider, false);
				}
		}
	}
}
