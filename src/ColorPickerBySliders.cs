/*
 * Rebuilds the public color each frame from the red, green and blue slider values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPickerBySliders : MonoBehaviour {

	public Color color;
	public Slider redSlider;
	public Slider greenSlider;
	public Slider blueSlider;

	
	// Update is called once per frame
	public void Update () {
		color = new Color (redSlider.value, greenSlider.value, blueSlider.value);
	}
}
