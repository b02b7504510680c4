// Stand-in for the Unity engine's own loop (no Unity type): scenes registered by name and built whole before their Awake,
// frames of 0.02 s with fixed steps, Start/Update/LateUpdate, invokes and coroutines on scaled time, taps, copies and destroys.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
	internal class Job
	{
		public MonoBehaviour owner;
		public string method;
		public IEnumerator routine;
		public double due;
		public float repeat;
		public int frame;
		public bool dead;
	}

	public const float frameTime = 0.02f;
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Job> jobs = new List<Job>();
	static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
	internal static double now;
	static double fixedTime;
	static int frame;
	static bool loading, tapped;
	internal static int? pending;
	internal static int loadedLevel = -1;

	public static IEnumerable<GameObject> Objects { get { return objects; } }
	public static string loadedLevelName { get { return loadedLevel < 0 ? null : scenes[loadedLevel].name; } }

	/// <summary>Registers the builder that makes up the scene of this name, as a scene file would.</summary>
	public static void Register(string name, Action build)
	{
		scenes.RemoveAll(s => s.name == name);
		scenes.Add((name, build));
	}

	internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }

	/// <summary>Takes a GameObject out of the scene: it is never live and never found, only copied.</summary>
	public static GameObject Prefab(GameObject go)
	{
		go.live = false;
		objects.Remove(go);
		foreach (Transform t in go.transform.children)
			Prefab(t.gameObject);
		return go;
	}

	public static void Tap() { tapped = true; }

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / frameTime); i++)
			Frame();
	}

	public static void Frame()
	{
		LoadPending();
		double dt = frameTime * Time.timeScale;
		now += dt;
		frame++;
		while (fixedTime + Time.fixedDeltaTime <= now + 1e-6)
		{
			fixedTime += Time.fixedDeltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			Broadcast("FixedUpdate");
			Physics2D.Simulate(Time.fixedDeltaTime);
		}
		Time.deltaTime = (float)dt;
		Input.down = tapped;
		tapped = false;
		Broadcast("Start");
		Broadcast("Update");
		RunJobs();
		Broadcast("LateUpdate");
		Input.down = false;
		LoadPending();
	}

	static void Broadcast(string message)
	{
		foreach (GameObject go in objects.ToArray())
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour m && m.enabled && m.awoken && !go.destroyed && go.activeInHierarchy && m.started != (message == "Start"))
				{
					m.started = true;
					m.Call(message);
				}
	}

	static void RunJobs()
	{
		foreach (Job j in jobs.ToArray())
		{
			if (j.routine != null)
			{
				if (!j.dead && (j.due < 0 ? frame > j.frame : now >= j.due - 1e-6) && !Step(j))
					j.dead = true;
				continue;
			}
			while (!j.dead && now >= j.due - 1e-6)
			{
				if (j.repeat > 0)
					j.due += j.repeat;
				else
					j.dead = true;
				j.owner.Call(j.method);
			}
		}
		jobs.RemoveAll(j => j.dead);
	}

	/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
	internal static bool Step(Job j)
	{
		try
		{
			if (!j.routine.MoveNext())
				return false;
		}
		catch (Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " in a coroutine of " + j.owner.GetType().Name);
			return false;
		}
		WaitForSeconds wait = j.routine.Current as WaitForSeconds;
		j.due = wait == null ? -1 : now + wait.seconds;
		j.frame = frame;
		return true;
	}

	/// <summary>Awake and OnEnable (on) or OnDisable (off) for a GameObject and its active children; deactivation ends their invokes and coroutines.</summary>
	internal static void Switch(GameObject go, bool on)
	{
		if (loading)
			return;
		foreach (Component c in go.components.ToArray())
		{
			if (!(c is MonoBehaviour m) || go.destroyed)
				continue;
			if (on)
			{
				if (!m.awoken)
				{
					m.awoken = true;
					m.Call("Awake");
				}
				if (m.enabled && go.activeInHierarchy)
					m.Call("OnEnable");
			}
			else
			{
				if (m.awoken && m.enabled)
					m.Call("OnDisable");
				foreach (Job j in jobs.Where(j => j.owner == m))
					j.dead = true;
			}
		}
		foreach (Transform t in go.transform.children.ToArray())
			if (t.gameObject.activeSelf && (!on || go.activeInHierarchy))
				Switch(t.gameObject, on);
	}

	internal static GameObject Copy(GameObject original, Vector3? position)
	{
		Dictionary<Object, Object> map = new Dictionary<Object, Object>();
		GameObject clone = original.Clone(map);
		foreach (Component c in map.Values.OfType<Component>())
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object inside))
						f.SetValue(c, inside);
		if (position.HasValue)
			clone.transform.position = position.Value;
		if (clone.activeSelf)
			Switch(clone, true);
		return clone;
	}

	internal static void Destroy(GameObject go)
	{
		if (!go || !go.live)
			return;
		if (go.activeInHierarchy)
			Switch(go, false);
		go.transform.parentTransform?.children.Remove(go.transform);
		End(go);
	}

	static void End(GameObject go)
	{
		foreach (Component c in go.components)
		{
			if (c is MonoBehaviour m && m.awoken)
				m.Call("OnDestroy");
			c.destroyed = true;
		}
		go.destroyed = true;
		objects.Remove(go);
		foreach (Transform t in go.transform.children)
			End(t.gameObject);
	}

	/// <summary>Ends every object but those kept by DontDestroyOnLoad, then builds the pending scene whole and wakes it.</summary>
	public static bool LoadPending()
	{
		if (pending == null)
			return false;
		loadedLevel = pending.Value;
		pending = null;
		foreach (GameObject go in objects.ToArray())
			if (go.transform.parent == null && !go.persistent)
				Destroy(go);
		int first = objects.Count;
		loading = true;
		try
		{
			scenes[loadedLevel].build();
		}
		finally
		{
			loading = false;
		}
		foreach (GameObject go in objects.Skip(first).ToArray())
			if (go.transform.parent == null && go.activeSelf && !go.destroyed)
				Switch(go, true);
		return true;
	}

	/// <summary>Ends every object, kept ones too, and starts time afresh.</summary>
	public static void Reset()
	{
		foreach (GameObject go in objects.ToArray())
			if (go.transform.parent == null)
				Destroy(go);
		jobs.Clear();
		now = fixedTime = 0;
		frame = 0;
		tapped = false;
		pending = null;
		loadedLevel = -1;
		Time.timeScale = 1;
		Physics2D.overlaps.Clear();
	}
}
