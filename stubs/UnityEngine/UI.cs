// A plain stand-in for the Unity engine: animation and UI parts, holding the values the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, int> ints = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) { ints[name] = value; }

		public int GetInteger (string name) { return ints.TryGetValue (name, out int value) ? value : 0; }
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}
