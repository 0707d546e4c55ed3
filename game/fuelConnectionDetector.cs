/*
 * When a collider named fuelConnector enters this trigger, sets the selected fighter's fuelState
 * to 3; that fighter is fetched in Start from fighters at index @global.Fighter.
 */
using System;
using UnityEngine;

[Serializable]
public class fuelConnectionDetector : MonoBehaviour {

	public virtual void Start() {
		fighter_script = (fighters[@global.Fighter].GetComponent("fighter") as fighter);
	}

	public virtual void OnTriggerEnter(Collider fuelConnector) {
		if(fuelConnector.name == "fuelConnector") {
			fighter_script.fuelState = 3;
		}
	}

	public virtual void Main() {
	}

	public GameObject[] fighters;
	fighter fighter_script;
	public fuelConnectionDetector() {
		fighters = new GameObject[4];
	}
}
