/*
 * Shows the button as hovered and scaled up from the start, then on the first key press resets
 * hover and scale and removes itself.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
[RequireComponent(typeof(UIButtonScale))]
public class ButtonKeyStartHover : MonoBehaviour {
	
	private UIButton button;
	private UIButtonScale buttonScale;

	void Start ()
	{
		button = GetComponent<UIButton>();
		buttonScale = GetComponent<UIButtonScale>();
		button.OnHover(true);
		TweenScale.Begin(gameObject, buttonScale.duration, buttonScale.hover);
	}

	void OnKey (KeyCode key)
	{
		button.OnHover(false);
		TweenScale.Begin(gameObject, buttonScale.duration, new Vector3(1,1,1));
		
		// Clearing then restoring the selection makes UICamera treat the object as newly selected.
		if (UICamera.selectedObject == gameObject)
		{
			UICamera.selectedObject = null;
			UICamera.selectedObject = gameObject;
		}

		Destroy(this);
	}
}
