// Stand-in for Unity's GameObject: a named, tagged node with components, active or not; live in the scene unless made a prefab.
namespace UnityEngine;

public class GameObject : Object
{
	internal List<Component> components = new List<Component>();
	internal bool live = true, persistent;
	bool active = true;

	public string tag = "Untagged";
	public Transform transform { get; private set; }

	/// <summary>
	/// Builds the object without Awake or OnEnable, where Unity runs them at once; here they wait
	/// for the scene load that builds it, or for it to be switched off and on again.
	/// </summary>
	public GameObject(string name = "GameObject", params Type[] types)
	{
		this.name = name;
		transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
		transform.gameObject = this;
		components.Add(transform);
		foreach (Type t in types.Where(t => t != typeof(RectTransform)))
			AddComponent(t);
		Engine.objects.Add(this);
	}

	public bool activeSelf { get { return active; } }
	public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

	public void SetActive(bool value)
	{
		if (active == value)
			return;
		bool was = activeInHierarchy;
		active = value;
		if (live && was != activeInHierarchy)
			Engine.Switch(this, value);
	}

	public bool CompareTag(string t) { return tag == t; }

	internal GameObject Clone(Dictionary<Object, Object> map)
	{
		GameObject go = (GameObject)MemberwiseClone();
		go.components = new List<Component>();
		go.live = true;
		go.persistent = false;
		map[this] = go;
		foreach (Component c in components)
		{
			Component k = c.Clone();
			k.gameObject = go;
			go.components.Add(k);
			map[c] = k;
			if (k is MonoBehaviour m)
				m.awoken = m.started = false;
		}
		go.transform = (Transform)map[transform];
		go.transform.children = new List<Transform>();
		go.transform.parentTransform = null;
		Engine.objects.Add(go);
		foreach (Transform t in transform.children)
			go.transform.children.Add(t.gameObject.Clone(map).transform);
		foreach (Transform t in go.transform.children)
			t.parentTransform = go.transform;
		return go;
	}

	/// <summary>
	/// Runs no Awake or OnEnable, where Unity runs them at once on an active object.
	/// </summary>
	public Component AddComponent(Type t)
	{
		Component c = (Component)Activator.CreateInstance(t);
		c.gameObject = this;
		components.Add(c);
		return c;
	}
	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
	public T[] GetComponentsInChildren<T>(bool includeInactive = false)
	{
		if (!includeInactive && !activeInHierarchy)
			return new T[0];
		return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
	}
	public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
	public T GetComponentInParent<T>()
	{
		for (Transform t = transform; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (found != null)
				return found;
		}
		return default(T);
	}

	public static GameObject FindGameObjectWithTag(string tag)
	{
		return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
	}
}
