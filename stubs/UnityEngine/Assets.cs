// Stand-in for Unity's rendering and animation parts (Material, Sprite, Renderer, Animator,
// Canvas), with no drawing: each keeps what it is given. Also the editor attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		Material[] slots = new Material[0];

		public Material material
		{
			get => slots[0];
			set => slots[0] = value;
		}

		/// <summary>Returns a copy, as Unity does, so a change must be assigned back.</summary>
		public Material[] materials
		{
			get => (Material[])slots.Clone();
			set => slots = (Material[])value.Clone();
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Animator : Behaviour
	{
		public readonly List<string> triggers = new List<string>();
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetTrigger(string name) => triggers.Add(name);
		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public class Canvas : Behaviour
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SerializeField : Attribute
	{
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
