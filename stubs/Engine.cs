// Stand-in for the Unity engine's player loop, which the Player drives: scene loading, Awake, Start
// and Update, Invoke, coroutines and deferred Destroy, as Unity runs them. The host registers a
// builder for each scene name and calls RunFrame for each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const double Epsilon = 1e-6;
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Invocation
		{
			internal MonoBehaviour target;
			internal string method;
			internal double due;
		}

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static string pendingScene;
		static double clock;
		static int frame;

		internal static string SceneName = "";
		internal static bool Building;

		public static void Register(string sceneName, Action build)
		{
			scenes[sceneName] = build;
		}

		/// <summary>
		/// Ends the old scene, builds the one registered under the name, then wakes every component
		/// of every active object.
		/// </summary>
		public static void Load(string sceneName)
		{
			EndScene();
			SceneName = sceneName;
			Building = true;
			try
			{
				scenes[sceneName]();
			}
			finally
			{
				Building = false;
			}
			foreach (GameObject root in Roots().ToList())
				WakeTree(root);
		}

		/// <summary>
		/// One frame of the given unscaled length: Start for behaviours that have not started, Update,
		/// due invokes and coroutines, then destroys and a requested scene load.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			List<MonoBehaviour> behaviours = Walk().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours)
			{
				if (!b.started && Runs(b))
				{
					b.started = true;
					CallIfDeclared(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && Runs(b))
					CallIfDeclared(b, "Update");
			}
			foreach (Invocation invocation in invokes.Where(i => clock >= i.due - Epsilon).ToList())
			{
				invokes.Remove(invocation);
				if (invocation.target && !Call(invocation.target, invocation.method, null))
					Debug.LogError("Trying to Invoke method: " + invocation.target.GetType().Name + "." + invocation.method + " couldn't be called.");
			}
			foreach (Coroutine routine in coroutines.ToList())
			{
				if (coroutines.Contains(routine) && routine.frame < frame && clock >= routine.wakeAt - Epsilon)
					Step(routine);
			}
			foreach (KeyValuePair<Object, double> destroy in destroys.Where(d => clock >= d.Value - Epsilon).ToList())
			{
				destroys.Remove(destroy);
				Remove(destroy.Key);
			}
			Input.EndFrame();
			if (pendingScene != null)
				Load(pendingScene);
		}

		/// <summary>
		/// Puts everything back as at start-up, for a test that begins anew.
		/// </summary>
		internal static void Reset()
		{
			EndScene();
			scenes.Clear();
			SceneName = "";
			clock = 0;
			frame = 0;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			QualitySettings.SetQualityLevel(0, true);
			Input.EndFrame();
			Application.Quitting = false;
		}

		/// <summary>
		/// Every object, invoke, coroutine and pending destroy or load of the scene is gone.
		/// </summary>
		static void EndScene()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			pendingScene = null;
		}

		internal static void RequestLoad(string sceneName)
		{
			if (scenes.ContainsKey(sceneName))
				pendingScene = sceneName;
			else
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
		}

		internal static void Add(GameObject g)
		{
			objects.Add(g);
		}

		/// <summary>
		/// Takes an object and its children out of the scene, as a prefab asset that Instantiate copies.
		/// </summary>
		public static void Asset(GameObject g)
		{
			objects.Remove(g);
			foreach (Transform child in g.transform.children)
				Asset(child.gameObject);
		}

		static IEnumerable<GameObject> Roots()
		{
			return objects.Where(g => g.transform.parent == null);
		}

		/// <summary>
		/// Every object of the scene, active or not, roots in creation order and each followed by its
		/// children.
		/// </summary>
		internal static IEnumerable<GameObject> Walk()
		{
			return Roots().ToList().SelectMany(Tree);
		}

		static IEnumerable<GameObject> Tree(GameObject g)
		{
			return new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		/// <summary>
		/// By name or by a path whose last names match an object and its parents; active objects
		/// first, and inactive ones only when asked for.
		/// </summary>
		internal static GameObject Find(string path, bool includeInactive)
		{
			string[] names = path.Trim('/').Split('/');
			List<GameObject> found = Walk().Where(g => Matches(g.transform, names)).ToList();
			return found.FirstOrDefault(g => g.activeInHierarchy) ?? (includeInactive ? found.FirstOrDefault() : null);
		}

		static bool Matches(Transform t, string[] names)
		{
			for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
			{
				if (t == null || t.name != names[i])
					return false;
			}
			return true;
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Wake(Component c)
		{
			if (c.awoken)
				return;
			c.awoken = true;
			if (c is MonoBehaviour)
				CallIfDeclared(c, "Awake");
		}

		static void WakeTree(GameObject g)
		{
			foreach (Component c in g.components.ToList())
			{
				if (g.activeInHierarchy)
					Wake(c);
			}
			foreach (Transform child in g.transform.children.ToList())
			{
				if (child.gameObject.activeInHierarchy)
					WakeTree(child.gameObject);
			}
		}

		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (!nowActive)
				coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
			else if (!Building)
				WakeTree(g);
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj)
				destroys.Add(new KeyValuePair<Object, double>(obj, clock + delay));
		}

		static void Remove(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList())
					Remove(child.gameObject);
				g.components.ToList().ForEach(Remove);
				g.destroyed = true;
				g.transform.parent = null;
				objects.Remove(g);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				invokes.RemoveAll(i => i.target == c);
				coroutines.RemoveAll(r => r.owner == c);
			}
		}

		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Clone(original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy && !Building)
				WakeTree(copy);
			return copy;
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Invocation { target = target, method = method, due = clock + delay });
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(i => i.target == target && i.method == method);
		}

		/// <summary>
		/// Runs the routine at once up to its first yield, as Unity does; an inactive object can start
		/// none.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			coroutines.RemoveAll(c => c.owner == owner);
		}

		static void Step(Coroutine coroutine)
		{
			coroutine.frame = frame;
			bool more;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.wakeAt = wait == null ? clock : clock + wait.seconds;
		}

		internal static IEnumerator Enumerator(MonoBehaviour owner, string method)
		{
			MethodInfo m = owner.GetType().GetMethod(method, AnyInstance, null, Type.EmptyTypes, null);
			return m == null ? null : (IEnumerator)m.Invoke(owner, null);
		}

		static void CallIfDeclared(Component c, string method)
		{
			MethodInfo m = c.GetType().GetMethod(method, AnyInstance, null, Type.EmptyTypes, null);
			if (m != null)
				Call(c, m, null);
		}

		/// <summary>
		/// Calls a method of the behaviour by name, as Invoke and SendMessage do; false when it has
		/// none.
		/// </summary>
		internal static bool Call(MonoBehaviour target, string method, object argument)
		{
			object[] args = argument == null ? new object[0] : new[] { argument };
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				if (m != null)
				{
					Call(target, m, args);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// An exception in a script is logged and the frame goes on, as in Unity.
		/// </summary>
		internal static void Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}
}
