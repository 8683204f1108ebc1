// Stand-in for the Unity engine (UnityEngine): only the members the project calls, with Unity's
// meaning, run by the frame loop in Engine.RunFrame. Not Unity's code; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject src = original is Component c ? c.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = src.CloneTree(map);
			copy.name = src.name + "(Clone)";
			if (parent != null) copy.transform.SetParent(parent);
			foreach (var pair in map)
			{
				if (pair.Key is Component oc) Engine.CopyFields(oc, (Component)pair.Value, map);
			}
			foreach (var comp in map.Values.OfType<Component>()) comp.gameObject.AwakeIfActive(comp);
			return (T)map[original];
		}
		public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Only Engine.behaviours is searched, so Transforms, Renderers and GameObjects are
			// never returned here, unlike Unity.
			return Engine.behaviours.Where(b => !b.destroyed && b.gameObject.activeInHierarchy).OfType<T>().ToArray();
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { if (obj != null) Engine.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) { if (obj != null) Engine.DestroyNow(obj); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool isAsset;
		internal static List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			all.Add(this);
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.Attach(this);
			components.Add(transform);
			foreach (var t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public GameObject gameObject { get { return this; } }

		// An active object in the scene by name; assets are not in the scene.
		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(go => go.name == name && !go.isAsset && go.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			activeSelfFlag = value;
			// Only Awake is sent here; OnEnable and OnDisable, which Unity sends when activation
			// changes, are never called by this stub.
			if (activeInHierarchy) foreach (var c in GetComponentsInChildren<Component>()) c.gameObject.AwakeIfActive(c);
		}

		internal void AwakeIfActive(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken && activeInHierarchy)
			{
				mb.awoken = true;
				Engine.CallByName(mb, "Awake");
			}
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			if (c is Behaviour) Engine.behaviours.Add(c);
			AwakeIfActive(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				list.AddRange(GetComponents<T>());
				foreach (var child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, activeSelfFlag = activeSelfFlag };
			copy.components.Clear();
			foreach (var c in components.Where(c => !c.destroyed))
			{
				Component cc = c is Transform ? (c is RectTransform ? new RectTransform() : new Transform()) : (Component)Activator.CreateInstance(c.GetType());
				cc.Attach(copy);
				copy.components.Add(cc);
				if (cc is Transform ct) copy.transform = ct;
				else if (cc is Behaviour) Engine.behaviours.Add(cc);
				map[c] = cc;
			}
			map[this] = copy;
			foreach (var child in transform.children.ToList()) child.gameObject.CloneTree(map).transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; private set; }
		internal virtual void Attach(GameObject go) { gameObject = go; name = go.name; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTf;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get { return parentTf; } set { SetParent(value); } }
		public void SetParent(Transform p)
		{
			if (parentTf != null) parentTf.children.Remove(this);
			parentTf = p;
			if (p != null) p.children.Add(this);
		}
		// Rotation and scale move no positions here.
		public Vector3 position
		{
			get { return parentTf == null ? localPosition : parentTf.position + localPosition; }
			set { localPosition = parentTf == null ? value : value - parentTf.position; }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Engine.Step(co);
			return co;
		}
		public void StopCoroutine(Coroutine co) { if (co != null) co.done = true; }
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, at = Time.time + time }); }
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}

	public static class Time
	{
		public static float deltaTime, time, unscaledDeltaTime, realtimeSinceStartup;
		public static float timeScale = 1f;
		public static int frameCount;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
	}

	// Loads blank placeholders under Resources/ beside the build: a GameObject named after a prefab,
	// an AudioClip for a sound.
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object
		{
			string key = typeof(T).Name + ":" + path;
			if (loaded.TryGetValue(key, out var cached)) return (T)cached;
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir) || !Directory.EnumerateFiles(dir, Path.GetFileName(full) + ".*").Any()) return null;
			Object asset;
			if (typeof(T) == typeof(AudioClip)) asset = new AudioClip { name = Path.GetFileName(path) };
			else
			{
				var go = new GameObject(Path.GetFileName(path)) { isAsset = true };
				asset = typeof(T) == typeof(GameObject) ? go : go.GetComponent(typeof(T));
			}
			loaded[key] = asset;
			return (T)asset;
		}
	}

	public class Camera : Behaviour
	{
		// The one plain screen-to-world mapping: a screen pixel is a world unit.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, position.z); }
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			// The camera is ignored and true is returned for every point, unlike Unity, which
			// returns false when the ray misses the rect's plane.
			worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect == null ? 0 : rect.position.z);
			return true;
		}
		// The rect is centred on its position.
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			Vector3 p = rect.position;
			return Math.Abs(screenPoint.x - p.x) <= rect.sizeDelta.x / 2 && Math.Abs(screenPoint.y - p.y) <= rect.sizeDelta.y / 2;
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public class Canvas : Behaviour
	{
		public bool overrideSorting;
		public int sortingOrder;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader, unlike Unity, which returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader = Shader.Find("Sprites/Default");
	}

	public class Renderer : Component
	{
		public int sortingOrder;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
		public float length = 0f;
	}

	// Plays nothing: a clip counts as playing from Play until Stop or until its length has passed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		/// <summary>
		/// Nothing reads this flag, so a clip never starts on Awake as Unity would start it.
		/// </summary>
		public bool playOnAwake = true;
		private bool playing;
		private float startTime;

		public void Play() { playing = true; startTime = Time.time; }
		public void Stop() { playing = false; }
		public bool isPlaying
		{
			// With the default clip length of 0, a clip counts as playing only until Time.time
			// moves past the time Play was called.
			get { return playing && clip != null && Time.time - startTime <= clip.length; }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class DisallowMultipleComponent : Attribute { }

	// The stand-in's own entry, not Unity's: the host runs one frame at a time.
	public static class Engine
	{
		internal static List<Component> behaviours = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Object> destroyQueue = new List<Object>();

		internal class Pending { public MonoBehaviour owner; public string method; public float at; }

		public static void RunFrame(float dt)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = dt;
			// This sums the steps passed to RunFrame rather than reading a wall clock as Unity
			// does.
			Time.realtimeSinceStartup += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Live())
			{
				if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; CallByName(mb, "Start"); }
			}
			// Only Start and Update are sent in the frame; Unity's LateUpdate and FixedUpdate are
			// never called here.
			foreach (MonoBehaviour mb in Live()) if (mb.isActiveAndEnabled && !mb.destroyed) CallByName(mb, "Update");
			foreach (var co in coroutines.ToList())
			{
				// A yielded Coroutine, or any value other than null, WaitForSeconds or
				// WaitForEndOfFrame, never meets these tests, so the routine stalls, unlike Unity,
				// which waits for a nested coroutine to finish.
				if ((co.waitFor == null && co.frame < Time.frameCount) || (co.waitFor is WaitForSeconds && Time.time >= co.resumeAt)) Step(co);
			}
			foreach (var p in invokes.Where(p => p.at <= Time.time).ToList())
			{
				invokes.Remove(p);
				if (!p.owner.destroyed) CallByName(p.owner, p.method);
			}
			foreach (var co in coroutines.ToList()) if (co.waitFor is WaitForEndOfFrame) Step(co);
			foreach (var obj in destroyQueue.ToList()) DestroyNow(obj);
			destroyQueue.Clear();
		}

		static List<MonoBehaviour> Live() { return behaviours.OfType<MonoBehaviour>().Where(b => !b.destroyed && b.awoken).ToList(); }

		internal static void Step(Coroutine co)
		{
			coroutines.Remove(co);
			// Deactivating the owner's GameObject does not stop the routine here, unlike Unity;
			// only StopCoroutine or destroying the owner ends it.
			if (co.done || co.owner.destroyed || !co.routine.MoveNext()) { co.done = true; return; }
			co.waitFor = co.routine.Current;
			co.frame = Time.frameCount;
			co.resumeAt = co.waitFor is WaitForSeconds w ? Time.time + w.seconds : 0;
			coroutines.Add(co);
		}

		internal static void CallByName(object target, string method)
		{
			for (var t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				// A Start that returns IEnumerator is invoked and its result dropped, so none of
				// its body runs, unlike Unity, which starts it as a coroutine.
				var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) continue;
				// As Unity does, an exception in a message is logged and the frame goes on.
				try { m.Invoke(target, null); }
				catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
				return;
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToList()) c.destroyed = true;
				go.transform.SetParent(null);
			}
			else if (obj is Component c) c.gameObject.components.Remove(c);
			// OnDestroy, which Unity sends here, is never called.
			obj.destroyed = true;
			GameObject.all.Remove(obj as GameObject);
			behaviours.RemoveAll(b => b.destroyed);
		}

		// Copies fields as Unity's serialisation does, pointing references inside the tree at the copies.
		internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(Component) || t == typeof(Transform) && (f.Name == "children" || f.Name == "parentTf")) continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
					f.SetValue(to, v);
				}
			}
		}
	}
}
