// Stand-in for Unity's player loop: the scene, the lifecycle messages, frames, Invoke, coroutines,
// deferred Destroy, Instantiate and scene loads. StandIn is the host's hook (not a Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's hook into the engine stand-in; not a Unity API.</summary>
	public static class StandIn
	{
		public static readonly Dictionary<string, Action> SceneLoaders = new Dictionary<string, Action>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> InstalledPackages = new List<string>();
		/// <summary>Exceptions thrown by lifecycle messages, Invokes and coroutines (Unity logs and goes on).</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		public static void Frame() { Engine.Frame(0.02f); }
		public static void Run(float seconds) { for (float t = 0; t < seconds - 0.0001f; t += 0.02f) Engine.Frame(0.02f); }
		internal static void NextFrame(Action action) { Engine.nextFrame.Add(action); }
		public static void BindFields(GameObject root) { Resources.Bind(root); }
		/// <summary>Places a view given in the text prefab format in the scene: built and bound as a prefab, then woken.</summary>
		public static void Place(string name, string[] lines) { Engine.Place(Resources.BuildPrefab(name, lines)); }
		public static List<GameObject> Roots
		{
			get { return Engine.Live().FindAll(go => go.transform.parent == null); }
		}

		public static void Reset()
		{
			Engine.Reset();
			SceneLoaders.Clear();
			OpenedUrls.Clear();
			InstalledPackages.Clear();
			Errors.Clear();
			PlayerPrefs.ResetMemory();
			Resources.ClearCache();
			Input.Reset();
			Application.Reset();
			Advertisements.Advertisement.Reset();
			Analytics.Analytics.sentEvents.Clear();
			Purchasing.Store.SetPaysForTest(false);
			Random.InitState(0);
		}
	}

	internal static class Engine
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Component> pendingStart = new List<Component>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		static string pendingScene;

		class Invocation { public MonoBehaviour target; public string method; public float due; }

		internal static void Reset()
		{
			foreach (GameObject go in scene) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			scene.Clear(); pendingStart.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); nextFrame.Clear();
			pendingScene = null;
			Time.Reset();
		}

		internal static List<GameObject> Live() { return scene.FindAll(go => !go.destroyed); }
		internal static void Register(GameObject go) { go.inScene = true; scene.Add(go); }

		// ---- lifecycle ----
		internal static Component AddComponent(GameObject go, Type type, bool awaken)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			if (awaken && go.activeInHierarchy) Awaken(c);
			return c;
		}

		static void Awaken(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Call(c, "Awake");
			if (c.destroyed || !c.go.activeInHierarchy) return;
			if (c.isEnabled) { c.onEnabledCalled = true; Call(c, "OnEnable"); }
			pendingStart.Add(c);
		}

		static IEnumerable<GameObject> Subtree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject go in Subtree(child.gameObject)) yield return go;
		}

		internal static void Activated(GameObject root)
		{
			if (!root.inScene) return;
			foreach (GameObject go in Subtree(root))
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (!c.awoken) Awaken(c);
					else if (c.isEnabled && !c.onEnabledCalled) { c.onEnabledCalled = true; Call(c, "OnEnable"); }
				}
			}
		}

		internal static void Deactivating(GameObject root)
		{
			if (!root.inScene) return;
			foreach (GameObject go in Subtree(root))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) Disable(c);
		}

		static void Disable(Component c)
		{
			if (c is MonoBehaviour mb) StopCoroutines(mb);
			if (!c.onEnabledCalled) return;
			c.onEnabledCalled = false;
			Call(c, "OnDisable");
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!b.go.inScene || !b.go.activeInHierarchy) return;
			if (!b.awoken) Awaken(b);
			else if (b.isEnabled && !b.onEnabledCalled) { b.onEnabledCalled = true; Call(b, "OnEnable"); }
			else if (!b.isEnabled && b.onEnabledCalled) { b.onEnabledCalled = false; Call(b, "OnDisable"); }
		}

		// ---- destroy ----
		internal static void Destroy(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if ((go != null && !go.inScene) || (comp != null && !comp.go.inScene) || (go == null && comp == null))
			{
				DestroyNow(obj);
				return;
			}
			if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> all = new List<GameObject>(Subtree(go));
				foreach (GameObject g in all) foreach (Component c in g.components.ToArray()) if (g.activeInHierarchy) Disable(c);
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
					{
						if (c.awoken && !(c is Transform)) Call(c, "OnDestroy");
						Forget(c);
					}
				foreach (GameObject g in all) g.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				scene.RemoveAll(g => g.destroyed);
			}
			else if (obj is Component c)
			{
				// Destroying a Transform is silently ignored here; Unity refuses it too, but logs
				// an error.
				if (c is Transform) return;
				Disable(c);
				if (c.awoken) Call(c, "OnDestroy");
				Forget(c);
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			pendingStart.Remove(c);
			invokes.RemoveAll(i => i.target == c);
			coroutines.RemoveAll(r => r.owner == c);
		}

		// ---- instantiate ----
		internal static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return original.CloneAsset();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			Place(clone);
			return map[original];
		}

		internal static void Place(GameObject root)
		{
			foreach (GameObject go in Subtree(root)) Register(go);
			Activated(root);
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false);
			go.tag = source.tag;
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = AddComponent(go, c.GetType(), false);
				if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		// Unity copies the serialized (public) fields; engine components copy their state.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Here private fields of game scripts are never copied, even with Unity's
			// SerializeField attribute, and public fields are copied even when marked
			// NonSerialized. Remap clones only arrays, so a List or a serializable class object
			// ends up shared by the original and the clone, whereas Unity serializes and copies
			// them.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t.Assembly != engineAssembly && !f.IsPublic) continue;
					if (f.IsInitOnly) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return !ReferenceEquals(o, null) && map.TryGetValue(o, out Object m) ? m : value;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == 0) found = m;
			methods[(type, name)] = found;
			return found;
		}

		static bool Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return false;
			Run(() => m.Invoke(c, null));
			return true;
		}

		static void Run(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				StandIn.Errors.Add(inner);
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
			}
		}

		internal static void SendMessage(GameObject go, string name)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MethodInfo m = FindMethod(c.GetType(), name);
				if (m == null) continue;
				received = true;
				Run(() => m.Invoke(c, null));
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- invoke and coroutines ----
		internal static void AddInvoke(MonoBehaviour target, string method, float time)
		{
			invokes.Add(new Invocation { target = target, method = method, due = Time.time + time });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			co.Step();
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.FindAll(r => r.owner == owner)) co.done = true;
			coroutines.RemoveAll(r => r.owner == owner);
		}

		// ---- frames ----
		internal static void Frame(float dt)
		{
			Time.Advance(dt);
			while (pendingStart.Count > 0)
			{
				List<Component> ready = pendingStart.FindAll(c => c.isEnabled && c.go.activeInHierarchy);
				if (ready.Count == 0) break;
				foreach (Component c in ready)
				{
					pendingStart.Remove(c);
					if (c.destroyed || c.started) continue;
					c.started = true;
					Call(c, "Start");
				}
			}
			// FixedUpdate runs exactly once per frame here, whereas Unity runs it as many times as
			// its fixed step fits the elapsed time. StandIn's frames always advance 0.02 s,
			// Unity's default fixed step, so the counts agree.
			Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (Invocation inv in invokes.FindAll(i => i.due <= Time.time + 0.00001f))
			{
				invokes.Remove(inv);
				if (!inv.target.destroyed)
				{
					MethodInfo m = FindMethod(inv.target.GetType(), inv.method);
					if (m == null) Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
					else Run(() => m.Invoke(inv.target, null));
				}
			}
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.startFrame < Time.frameCount && co.Ready()) Run(co.Step);
			coroutines.RemoveAll(r => r.done);
			foreach (Action action in nextFrame.ToArray()) { nextFrame.Remove(action); Run(action); }
			Broadcast("LateUpdate");
			while (destroyQueue.Count > 0)
			{
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
			Input.EndFrame();
			if (pendingScene != null) LoadScene();
		}

		static void Broadcast(string message)
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c.started && !c.destroyed && c.isEnabled && go.activeInHierarchy) Call(c, message);
		}

		// ---- scenes ----
		internal static void RequestScene(string name) { pendingScene = name; }

		static void LoadScene()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject root in StandIn.Roots) if (!root.dontDestroy) DestroyNow(root);
			Application.loadedLevelName = name;
			if (StandIn.SceneLoaders.TryGetValue(name, out Action loader)) loader();
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int startFrame = Time.frameCount;
		object waiting;
		float resumeAt;

		internal bool Ready()
		{
			if (waiting is CustomYieldInstruction cy) return !cy.keepWaiting;
			return Time.time + 0.00001f >= resumeAt;
		}

		internal void Step()
		{
			if (!routine.MoveNext()) { done = true; return; }
			waiting = routine.Current;
			// A yielded Coroutine is neither a CustomYieldInstruction nor a WaitForSeconds, so
			// resumeAt becomes 0 and the caller resumes on the next frame, whereas Unity waits
			// until the yielded coroutine has finished.
			resumeAt = waiting is WaitForSeconds w ? Time.time + w.seconds : 0;
			startFrame = Time.frameCount;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Unlike Unity's CustomYieldInstruction, this one is not an IEnumerator, so only the
	/// Coroutine.Ready check in this stub honours keepWaiting.
	/// </summary>
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}
}
