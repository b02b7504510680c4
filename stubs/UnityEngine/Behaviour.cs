// Stand-in for Unity's Behaviour: a component that can be enabled; a script hears OnEnable and OnDisable.
namespace UnityEngine;

public class Behaviour : Component
{
	bool on = true;

	public bool enabled
	{
		get { return on; }
		set
		{
			if (on == value)
				return;
			on = value;
			if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
				m.Call(value ? "OnEnable" : "OnDisable");
		}
	}
}
