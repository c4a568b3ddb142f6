// Stand-in for the Unity engine: animation, sound, materials and old-style GUI text. There are no
// animation assets, no sound device and no renderer: each records what it was asked to do.
using System;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// The last state played and the last trigger set.
		public string state, trigger;

		public void Play(string stateName) => state = stateName;
		public void SetTrigger(string name) => trigger = name;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		// The last clip played.
		public AudioClip played;

		public void PlayOneShot(AudioClip clip) => played = clip;
	}

	public class Material
	{
		public Color color;
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : EventSystems.UIBehaviour
	{
		public string text = "";
	}

	public class Slider : EventSystems.UIBehaviour
	{
		public float value;
	}
}
