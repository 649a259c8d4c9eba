using UnityEngine;
 
/// <summary>
/// This class is an example of how to create compound controls from the
/// built in controls in Unity. 
/// </summary>
public class CompoundControls : MonoBehaviour {
 
    /// <summary>
    /// The label fills screenRect and the slider sits just right of it at the same size. Callers
    /// must keep the returned value.
    /// </summary>
    public static float LabelSlider(Rect screenRect, float sliderValue, float sliderMaxValue, string labelText) {
        // Create a label in front of the slider
        GUI.Label(screenRect, labelText);
 
		// Move the screenRect to where the slider should be placed
        screenRect.x += screenRect.width;
 
        // Create the actual slider
        sliderValue  = GUI.HorizontalSlider(screenRect, sliderValue, 0.0f, sliderMaxValue);
        return sliderValue;
    }
}
