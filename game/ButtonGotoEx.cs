/*
 * Handles a click like ButtonGoto, also raising the pressed sprite's depth and, when closing a
 * PilotSelect window, moving the current pilot to the front of the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonGotoEx : MonoBehaviour {

	public Window open;
	public Window close;
	public GameObject btnBackground;
	public GameObject btnPressed;
	public List<Collider> DisableButtons = new List<Collider>();
	public List<Collider> EnableButtons = new List<Collider>();
	void OnClick () {

		foreach (var collider in DisableButtons) {
			collider.enabled = false;
		}
		foreach (var collider in EnableButtons) {
			collider.enabled = true;
		}

		if (btnPressed != null) {
			UISprite btnSprite = btnPressed.GetComponent<UISprite> ();
			btnSprite.depth = 1;
		}
		// Runs only for a non-first pilot: the one at index 3 moves to index 0 and CurrentPilot
		// becomes 0, then both are saved.
		if (close != null && close.name.IndexOf ("PilotSelect") >= 0 && global.CurrentPilot > 0) {
			Pilot currentPilot = global.Pilots [global.CurrentPilot];
			global.Pilots.Remove (currentPilot);
			global.Pilots.Insert (0, currentPilot);
			global.CurrentPilot = 0;
			global.SavePilots ();
			global.SaveCurrentPilot ();
			// Redraws the list and scrolls to its top, where the moved pilot now sits.
			var pilotlist = close.GetComponentInChildren<PilotList> ();
			pilotlist.Refresh ();
			var scrollbar = close.GetComponentInChildren<UIScrollBar> ();
			scrollbar.scrollValue = 0;
		}

		if (open != null)
			open.Open ();
		if (close != null)
			close.Close ();

	}

}
