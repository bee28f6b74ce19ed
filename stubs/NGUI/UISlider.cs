// Stand-in for NGUI's UISlider: its value is kept in 0..1, as NGUI does.
using UnityEngine;

public class UISlider : MonoBehaviour {
	float value;

	public float sliderValue {
		get { return value; }
		set { this.value = System.Math.Clamp (value, 0f, 1f); }
	}
}
