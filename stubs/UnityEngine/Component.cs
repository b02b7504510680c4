// Stand-in for Unity's Component: a part of a GameObject, reaching its transform, tag and sibling components.
namespace UnityEngine;

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	/// <summary>
	/// Any string is taken as a tag here, while Unity throws when the tag is not defined in the
	/// project.
	/// </summary>
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

	public bool CompareTag(string t) { return gameObject.CompareTag(t); }
	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

	internal Component Clone() { return (Component)MemberwiseClone(); }
}
