// Stand-in for the Unity player loop: the host side (frames, lifecycle, coroutines, invokes, destroy, scene loads, prefabs, input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public double due; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Action> later = new List<Action>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static string pendingScene;
		internal static double time;
		internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();
		internal static HashSet<int> downNext = new HashSet<int>(), downNow = new HashSet<int>(), upNext = new HashSet<int>(), upNow = new HashSet<int>();

		public static List<string> Log = new List<string>();
		public static Vector3 mousePosition;
		public static List<Touch> touches = new List<Touch>();
		public static string LastOpenedURL;

		public static void Reset()
		{
			// The old scene is torn down as Unity unloads one (OnDisable, OnDestroy), so static events lose its subscribers.
			foreach (var b in objects.SelectMany(g => g.components).OfType<Behaviour>().ToArray()) DestroyComponent(b);
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			objects.Clear(); toDestroy.Clear(); invokes.Clear(); coroutines.Clear(); later.Clear(); prefabs.Clear();
			pendingScene = null; SceneManager.Reset();
			time = 0; Time.timeScale = 1; Time.deltaTime = 0; Time.frameCount = 0;
			keysNext.Clear(); keysNow.Clear(); downNext.Clear(); downNow.Clear(); upNext.Clear(); upNow.Clear();
			mousePosition = Vector3.zero; touches.Clear(); Log.Clear(); LastOpenedURL = null;
			Application.Reset(); AudioListener.pause = false; Physics.gravity = new Vector3(0, -9.81f, 0);
			StubReset.All();
		}

		public static void KeyDown(KeyCode k) { keysNext.Add(k); }
		public static void MouseDown(int b) { downNext.Add(b); }
		public static void MouseUp(int b) { upNext.Add(b); }
		public static void RaiseLowMemory() { Application.RaiseLowMemory(); }
		internal static void Later(Action a) { later.Add(a); }

		public static void RegisterPrefab(GameObject go)
		{
			go.transform.SetParent(null);
			Unregister(go);
			prefabs[go.name] = go;
		}
		static void Unregister(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			coroutines.RemoveAll(c => c.owner.go == go);
			invokes.RemoveAll(i => i.target.go == go);
			foreach (var c in go.transform.children) Unregister(c.go);
		}

		public static void Run(float seconds, float dt = 1 / 30f)
		{
			for (int n = (int)Math.Ceiling(seconds / dt - 1e-4); n > 0; n--) Frame(dt);
		}

		public static void Frame(float dt = 1 / 30f)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			(keysNow, keysNext) = (keysNext, keysNow); keysNext.Clear();
			(downNow, downNext) = (downNext, downNow); downNext.Clear();
			(upNow, upNext) = (upNext, upNow); upNext.Clear();
			var actions = later.ToArray(); later.Clear();
			foreach (var a in actions) a();

			foreach (var b in Live<MonoBehaviour>())
				if (b.isActiveAndEnabled && b.awoken && !b.started) { b.started = true; CallMethod(b, "Start", new object[0], false); }
			foreach (var c in Live<Component>())
			{
				if (c is MonoBehaviour m) { if (m.started && m.isActiveAndEnabled) CallMethod(m, "Update", new object[0], false); }
				else if (c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabledField)) c.EngineUpdate();
			}
			foreach (var i in invokes.ToArray())
				if (i.due <= time + 1e-5 && invokes.Remove(i) && i.target) CallMethod(i.target, i.method, new object[0], false);
			StepCoroutines(false);
			foreach (var b in Live<MonoBehaviour>())
				if (b.started && b.isActiveAndEnabled) CallMethod(b, "LateUpdate", new object[0], false);
			StepCoroutines(true);
			while (toDestroy.Count > 0)
			{
				var o = toDestroy[0]; toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingScene != null) LoadNow();
			keysNow.Clear(); downNow.Clear(); upNow.Clear();
		}

		static IEnumerable<T> Live<T>() where T : Component
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray().Where(c => !c.destroyed);
		}

		static void LoadNow()
		{
			var name = pendingScene; pendingScene = null;
			foreach (var g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray()) DestroyNow(g);
			SceneManager.active = new Scene { name = name };
			SceneManager.RaiseLoaded();
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (var c in g.transform.children.ToArray()) DestroyNow(c.go);
				foreach (var c in g.components.ToArray()) DestroyComponent(c);
				g.transform.parentField?.children.Remove(g.transform);
				g.destroyed = true;
				objects.Remove(g);
			}
			else if (o is Component c && !(c is Transform))
			{
				c.go.components.Remove(c);
				DestroyComponent(c);
			}
		}
		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b)
			{
				if (b.onEnableCalled) { b.onEnableCalled = false; CallMethod(b, "OnDisable", new object[0], false); }
				if (b.awoken) CallMethod(b, "OnDestroy", new object[0], false);
			}
			c.destroyed = true;
			coroutines.RemoveAll(x => x.owner == c);
			invokes.RemoveAll(x => x.target == c);
		}

		internal static void SyncTree(GameObject g)
		{
			foreach (var c in g.components.ToArray()) if (c is Behaviour b) Sync(b);
			foreach (var t in g.transform.children.ToArray()) SyncTree(t.go);
		}

		internal static void Sync(Behaviour b)
		{
			if (b.destroyed || b.go.destroyed) return;
			bool active = b.go.activeInHierarchy;
			if (active && !b.awoken) { b.awoken = true; CallMethod(b, "Awake", new object[0], false); }
			bool on = b.go.activeInHierarchy && b.enabledField;
			if (on && !b.onEnableCalled) { b.onEnableCalled = true; CallMethod(b, "OnEnable", new object[0], false); }
			else if (!on && b.onEnableCalled) { b.onEnableCalled = false; CallMethod(b, "OnDisable", new object[0], false); }
			if (!b.go.activeInHierarchy) coroutines.RemoveAll(c => c.owner == b);
		}

		static Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		internal static object CallMethod(Component target, string name, object[] args, bool required)
		{
			var key = (target.GetType(), name, args.Length);
			if (!methodCache.TryGetValue(key, out var m))
			{
				for (var t = target.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methodCache[key] = m;
			}
			if (m == null)
			{
				if (args.Length == 1) return CallMethod(target, name, new object[0], required);
				if (required) throw new MissingMethodException(target.GetType().Name, name);
				return null;
			}
			// An exception from the called method propagates out, so inside Frame it skips the
			// rest of that frame, whereas Unity logs an exception thrown by a message such as
			// Update and goes on with the other objects.
			return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.go.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(Predicate<Coroutine> which)
		{
			foreach (var c in coroutines.Where(c => which(c))) c.done = true;
			coroutines.RemoveAll(which);
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			// An exception from the routine still ends the coroutine but then propagates to the
			// caller, whereas Unity logs it, ends that coroutine and keeps running.
			try { more = c.routine.MoveNext(); }
			finally { if (!more) { c.done = true; coroutines.Remove(c); } }
			if (!more) return;
			c.wait = c.routine.Current; c.frame = Time.frameCount;
			if (c.wait is WaitForSeconds w) c.until = time + w.seconds;
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (var c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (!c.owner || !c.owner.go.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				bool ready;
				switch (c.wait)
				{
					case WaitForEndOfFrame _: ready = endOfFrame; break;
					case WWW www: ready = www.Wait(); break;
					case WaitForSeconds _: ready = !endOfFrame && c.frame < Time.frameCount && c.until <= time + 1e-5; break;
					default: ready = !endOfFrame && c.frame < Time.frameCount; break;
				}
				if (ready) Step(c);
			}
		}

		// A copy under parent wakes only if the parent is active, as in Unity.
		internal static GameObject Clone(GameObject src, Vector3? position, Quaternion? rotation, Transform parent = null)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			var copy = CopyTree(src, map, pairs);
			foreach (var (s, d) in pairs) CopyFields(s, d, map);
			copy.name = src.name + "(Clone)";
			// Position and rotation are set as local values, so when a parent is given they are
			// offsets from it, whereas Unity's Instantiate takes them in world space.
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.localRotation = rotation ?? src.transform.rotation;
			copy.transform.localScale = src.transform.lossyScale;
			if (parent != null) { copy.transform.parentField = parent; parent.children.Add(copy.transform); }
			Place(copy);
			SyncTree(copy);
			return copy;
		}

		static void Place(GameObject g)
		{
			g.inScene = true;
			objects.Add(g);
			foreach (var c in g.transform.children) Place(c.go);
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			var g = new GameObject(src.name, false) { tag = src.tag, activeField = src.activeField };
			if (src.transform is RectTransform) g.ReplaceTransform(new RectTransform());
			map[src] = g;
			map[src.transform] = g.transform;
			pairs.Add((src.transform, g.transform));
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (var c in src.components.Where(c => !(c is Transform)))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				if (n is Behaviour b) b.enabledField = ((Behaviour)c).enabledField;
				g.components.Add(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (var t in src.transform.children)
			{
				var child = CopyTree(t.go, map, pairs);
				child.transform.parentField = g.transform;
				g.transform.children.Add(child.transform);
			}
			return g;
		}

		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };
		/// <summary>
		/// Every instance field declared below the engine base classes is copied, private and
		/// non-serialized ones included, whereas Unity's Instantiate copies only serialized fields
		/// and leaves the rest at their defaults.
		/// </summary>
		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (var t = src.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
			if (map.TryGetValue(v, out var r)) return r;
			var t = v.GetType();
			if (v is Array a)
			{
				var na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				foreach (var x in (IList)v) nl.Add(CopyValue(x, map));
				return nl;
			}
			// Any other reference, such as a plain [Serializable] class object, is shared with the
			// source, whereas Unity gives the copy its own instance of such a field.
			return v;
		}
	}
}
