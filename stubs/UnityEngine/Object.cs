// Stand-in for Unity's UnityEngine.Object: a name, null-like once destroyed, and the engine's copy, find and destroy calls.
namespace UnityEngine;

public class Object
{
	internal bool destroyed;
	string objectName;

	public virtual string name { get { return objectName; } set { objectName = value; } }

	public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
	public static bool operator ==(Object a, Object b) { return (bool)a || (bool)b ? ReferenceEquals(a, b) : true; }
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public override string ToString() { return name + " (" + GetType().FullName + ")"; }

	/// <summary>
	/// Only GameObjects copy here; Unity also accepts a component.
	/// </summary>
	public static Object Instantiate(Object original) { return Engine.Copy((GameObject)original, null); }
	/// <summary>
	/// The rotation is ignored.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Copy((GameObject)original, position); }
	public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Copy(original as GameObject, null); }

	/// <summary>
	/// Ends the object at once; Unity waits until the frame ends.
	/// </summary>
	public static void Destroy(Object obj) { Engine.Destroy((GameObject)obj); }
	public static void DestroyImmediate(Object obj) { Engine.Destroy((GameObject)obj); }
	public static void DontDestroyOnLoad(Object obj) { ((obj as Component)?.gameObject ?? (GameObject)obj).persistent = true; }

	public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
	public static T[] FindObjectsOfType<T>() where T : Object
	{
		return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
	}
}
