using UnityEngine;
using System.Collections.Generic;

public class PilotList : MonoBehaviour {

	public List<string> entries = new List<string>();

	// One entry a pilot, in the order of global.Pilots, showing name and rank.
	public void Refresh () {
		entries.Clear ();
		foreach (var pilot in global.Pilots) {
			entries.Add (pilot.name + " (rank " + pilot.rank + ")");
		}
	}

	// Window.Open sends this to the window it shows.
	void OnRefresh () {
		Refresh ();
	}

}
