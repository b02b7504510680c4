// Stand-in for Unity's MonoBehaviour: a script whose messages (Awake, Start, Update, ...) are found by name, with Invoke and coroutines on scaled time.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	internal bool awoken, started;

	internal void Call(string method, object arg = null)
	{
		if (destroyed)
			return;
		MethodInfo m = Find(GetType(), method);
		if (m == null)
			return;
		try
		{
			m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}
		catch (Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " in " + GetType().Name + "." + method);
		}
	}

	static MethodInfo Find(Type type, string method)
	{
		if (!methods.TryGetValue((type, method), out MethodInfo found))
		{
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == method);
			methods[(type, method)] = found;
		}
		return found;
	}

	public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
	public void InvokeRepeating(string methodName, float time, float repeatRate)
	{
		Engine.jobs.Add(new Engine.Job { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
	}
	public void CancelInvoke(string methodName)
	{
		foreach (Engine.Job j in Engine.jobs.Where(j => j.owner == this && j.method == methodName))
			j.dead = true;
	}

	public Coroutine StartCoroutine(IEnumerator routine)
	{
		Engine.Job job = new Engine.Job { owner = this, routine = routine };
		// On an inactive object the routine never runs and a handle is still returned, while Unity
		// logs an error and returns null.
		if (gameObject.activeInHierarchy && Engine.Step(job))
			Engine.jobs.Add(job);
		return new Coroutine();
	}
}
