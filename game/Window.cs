/*
 * Shows and hides a GameObject; Open also sends OnRefresh to it, and each enable re-sends hover to
 * the selected UI object.
 */
using UnityEngine;

public class Window : MonoBehaviour
{

	public void Close () {
		if (gameObject.activeInHierarchy) {
			gameObject.SetActive(false);
		}
	}

	public void Open () {
		if (!gameObject.activeInHierarchy) {
			gameObject.SetActive(true);
		}
		// Sent even when already active, so Open also works as a refresh.
		SendMessage("OnRefresh", SendMessageOptions.DontRequireReceiver);
	}

	void OnEnable ()
	{
		GameObject lastObject = UICamera.selectedObject;
		if (lastObject != null)
		{
			lastObject.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
		}
	}

}
