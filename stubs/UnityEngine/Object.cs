// Stand-in for the Unity engine: objects, components and the transform hierarchy, as far as the
// game's scripts use them. No rendering: an object is its name, tag, place and components.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool alive => !destroyed;

		// A destroyed object compares equal to null and converts to false, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = a is null || !a.alive, bGone = b is null || !b.alive;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (var c in original.components.Skip(1))
			{
				copy.components.Add(c.CopyTo(copy));
			}
			Engine.Wake(copy);
			return copy;
		}

		// The object goes at the end of the frame.
		public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.up is null || transform.up.activeInHierarchy);

		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = Attach(new T());
			// A UI component makes its object's transform a RectTransform.
			if (c is EventSystems.UIBehaviour && !(transform is RectTransform))
			{
				components[0] = transform = new RectTransform { gameObject = this, up = transform.up, local = transform.local, rotation = transform.rotation, localScale = transform.localScale };
			}
			return c;
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		internal override bool alive => !destroyed && gameObject.alive;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component CopyTo(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<IEnumerator> routines = new List<IEnumerator>();

		// Runs to its first yield now, then one step a frame; "yield return null" waits one frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add(routine);
			}
		}

		internal override Component CopyTo(GameObject owner)
		{
			var c = (MonoBehaviour)base.CopyTo(owner);
			c.awoken = c.started = false;
			c.routines = new List<IEnumerator>();
			return c;
		}
	}

	// Children move with their parent; rotation and scale are kept but not inherited.
	public class Transform : Component
	{
		internal GameObject up;
		internal Vector3 local;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => up?.transform;
			set => up = value?.gameObject;
		}

		public Vector3 position
		{
			get => up is null ? local : up.transform.position + local;
			set => local = up is null ? value : value - up.transform.position;
		}

		// A path of child names, "a/b"; inactive children are found too.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var step in path.Split('/'))
			{
				t = Engine.objects.FirstOrDefault(o => o.transform.up == t.gameObject && o.name == step)?.transform;
				if (t is null)
				{
					return null;
				}
			}
			return t;
		}
	}

	public class RectTransform : Transform
	{
	}
}
