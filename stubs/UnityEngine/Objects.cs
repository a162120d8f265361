// A plain stand-in for the Unity engine: objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a missing or destroyed object tests false.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		/// <summary>
		/// Compares references only, so a destroyed object is not equal to null here, unlike Unity,
		/// where == treats it as null.
		/// </summary>
		public static bool operator == (Object a, Object b)
		{
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !ReferenceEquals (a, b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static Object Instantiate (Object original)
		{
			return Instantiate (original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		// Clones a one-object prefab into the scene: each component made fresh, then given the
		// original's public and [SerializeField] fields, references to the original's own parts pointed
		// at the copy's.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			var twins = new Dictionary<object, object> { [source] = copy };
			foreach (Component c in source.components)
				twins[c] = c is Transform ? copy.transform : copy.AddComponent (c.GetType ());
			foreach (var pair in twins)
			{
				if (!(pair.Key is Component))
					continue;
				for (Type t = pair.Key.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.IsPublic || f.IsDefined (typeof(SerializeField), false))
						{
							object value = f.GetValue (pair.Key);
							f.SetValue (pair.Value, value != null && twins.TryGetValue (value, out object twin) ? twin : value);
						}
			}
			copy.transform.position = position;
			if (copy.activeInHierarchy)
				Host.Wake (copy);
			return copy;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true, inScene = true, kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		internal IEnumerable<GameObject> Tree ()
		{
			return new[] { this }.Concat (transform.children.SelectMany (c => c.gameObject.Tree ()));
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () where T : class
		{
			return Tree ().Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!inScene || was == activeInHierarchy)
				return;
			if (value)
				Host.Wake (this);
			else
				Host.Sleep (this);
		}

		/// <summary>
		/// Matches the whole name only, unlike Unity, which also takes a path such as
		/// "Parent/Child".
		/// </summary>
		public static GameObject Find (string name)
		{
			return Host.scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag that no object carries gives null here, whereas Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindWithTag (string tag)
		{
			return Host.scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : class
		{
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			Host.invokes.Add (new Host.Later { script = this, method = methodName, at = Time.time + time });
		}

		public void CancelInvoke ()
		{
			Host.invokes.RemoveAll (p => p.script == this);
		}

		public void CancelInvoke (string methodName)
		{
			Host.invokes.RemoveAll (p => p.script == this && p.method == methodName);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Host.Step (new Host.Later { script = this, routine = routine });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public Vector3 localPosition
		{
			// Only the parent's position counts, unlike Unity, which also applies the parent's
			// rotation and scale.
			get { return parent == null ? position : position - parent.position; }
			set { position = parent == null ? value : parent.position + value; }
		}

		public Vector3 forward
		{
			get
			{
				// Only the yaw is used, unlike Unity, where pitch and roll also turn forward.
				float yaw = localEulerAngles.y * Mathf.Deg2Rad;
				return new Vector3 ((float)Math.Sin (yaw), 0f, (float)Math.Cos (yaw));
			}
		}

		/// <summary>
		/// Always world up here, whatever the rotation, unlike Unity.
		/// </summary>
		public Vector3 up { get { return Vector3.up; } }

		public void SetParent (Transform p)
		{
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
