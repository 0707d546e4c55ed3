/*
 * On click, disables then enables the listed button colliders, then opens one Window and closes
 * another.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonGoto : MonoBehaviour {

	public Window open;
	public Window close;
	public List<Collider> DisableButtons = new List<Collider>();
	public List<Collider> EnableButtons = new List<Collider>();
	void OnClick() 
	{
		foreach (var collider in DisableButtons)
		{
			collider.enabled = false;
		}
		foreach (var collider in EnableButtons)
		{
			collider.enabled = true;
		}
		// Open precedes Close, so naming one Window in both fields leaves it inactive.
		if (open != null) open.Open();
		if (close != null) close.Close();
	}

}
