// Stands in for the Unity engine's UI: a plain stand-in with the members the scripts and the start use.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Toggle : Component
	{
		public bool isOn;
	}

	public class Button : Component
	{
		// What a click calls; the start wires it.
		public Action onClick;
	}
}
