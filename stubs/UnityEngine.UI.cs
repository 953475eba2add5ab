// Stand-in for Unity's UI (UnityEngine.UI): the slider, text and button parts that the scripts use.
using System;

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		float v;
		public float minValue, maxValue = 1;
		/// <summary>What the scene wires to the slider's change.</summary>
		public Action onValueChanged;
		public float value
		{
			get => v;
			set
			{
				float n = Mathf.Clamp(value, minValue, maxValue);
				if (n == v) return;
				v = n;
				onValueChanged?.Invoke();
			}
		}
	}

	public class Text : Behaviour { public string text = ""; }
	public class Button : Behaviour { public bool interactable = true; }
}
