// The player's scene kit: the calls its scene builders share, in place of Unity's editor, and the characters' prefabs.
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>
	/// The character count is the length of the shop's price list, six entries, so the scenes build
	/// one runner prefab, shop button and cheat toggle per price. The first use of Build constructs
	/// MinimanMarket, which reads PlayerPrefs.
	/// </summary>
	public static readonly int characterCount = MinimanMarket.Instance.prices.Length;

	/// <summary>
	/// Every node gets a RectTransform, so UI and world objects are made the same way. Parenting
	/// comes before the position is set, so x and y are local to the parent. With a null parent the
	/// node sits at the scene root.
	/// </summary>
	public static GameObject Node(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.tag = tag;
		go.transform.SetParent(parent?.transform);
		go.transform.localPosition = new Vector3(x, y);
		go.SetActive(active);
		return go;
	}

	public static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		Text label = Node(name, parent, active: active).AddComponent<Text>();
		label.text = text;
		return label;
	}

	public static GameObject Button(string name, GameObject parent, Action press, bool active = true)
	{
		GameObject go = Node(name, parent, active: active);
		go.AddComponent<Button>().onClick.AddListener(press);
		return go;
	}

	/// <summary>
	/// The offset moves the collider off the node's origin. For a circle, width is the diameter and
	/// height is unused: width 1 gives radius 0.5.
	/// </summary>
	public static T Box<T>(GameObject go, float width, float height, bool trigger = false, float offsetX = 0, float offsetY = 0) where T : Collider2D
	{
		T box = go.AddComponent<T>();
		box.isTrigger = trigger;
		box.offset = new Vector2(offsetX, offsetY);
		if (box is BoxCollider2D b)
			b.size = new Vector2(width, height);
		if (box is CircleCollider2D c)
			c.radius = width / 2;
		return box;
	}

	public static Rigidbody2D Body(GameObject go, bool kinematic = false)
	{
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		rb.isKinematic = kinematic;
		return rb;
	}

	/// <summary>
	/// The clip only carries a name, which is enough to fill the sound arrays the scripts pick
	/// from.
	/// </summary>
	public static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>The runner prefabs in character index order: root with MinimanDeath, the ball that runs and jumps, its shadow that follows.</summary>
	public static GameObject[] Minimans()
	{
		// Builds one prefab per character index, in the order MinimanMarket's prices use. All of
		// them share the same parts and values; only the root's name differs.
		return Enumerable.Range(0, characterCount).Select(i =>
		{
			GameObject root = Node("Miniman" + i);
			root.AddComponent<MinimanDeath>().deathSound = new[] { Clip("death") };
			// The "Miniman" tag is what Coin and Hazard test for. GroundTrigger instead looks for
			// MinimanDeath in the parents, so the root's component is found from either child.
			GameObject ball = Node("Ball", root, tag: "Miniman");
			Body(ball, true);
			Box<BoxCollider2D>(ball, 1, 3);
			jumping run = ball.AddComponent<jumping>();
			run.speed = 10;
			run.move = 10;
			Jump jump = ball.AddComponent<Jump>();
			jump.jumpforse = 8;
			jump.jumpSounds = new[] { Clip("jump") };
			ball.AddComponent<SpriteRenderer>();
			ball.AddComponent<AudioSource>();
			GameObject shadow = Node("Shadow", root, 0, -1.6f);
			following follow = shadow.AddComponent<following>();
			follow.ball = ball.transform;
			// The offset of -1.6 matches the shadow's starting local y, so the shadow stays 1.6
			// below the ball as it follows.
			follow.y_corr = -1.6f;
			Box<BoxCollider2D>(shadow, 0.5f, 0.5f, true);
			shadow.AddComponent<destroyer_secret>();
			return Engine.Prefab(root);
		}).ToArray();
	}

	/// <summary>
	/// Each call builds a fresh set of runner prefabs. Creator.Start then instantiates the one at
	/// PrefsManager.MinimanIndex.
	/// </summary>
	public static Creator Creator(float x, float y)
	{
		Creator creator = Node("Creator").AddComponent<Creator>();
		creator.minimans = Minimans();
		creator.startPoint = Node("StartPoint", null, x, y).transform;
		return creator;
	}
}
