// Stand-in for Unity's UI kit (UnityEngine.UI): Text and Button.
using System;

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
		/// <summary>The method the button is wired to; the host example presses it.</summary>
		public Action onClick;
	}
}
