/*
 * Spins this object about its Y axis at speed degrees per second, 1.5 by default, but only while
 * the selected fighter's cameraState is MOVING; the fighter is looked up once in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class il78patro : MonoBehaviour {

	public virtual void Awake() {
		fighter_script = (fighters[@global.Fighter].gameObject.GetComponent("fighter") as fighter);
	}

	public virtual void Update() {
		if((fighter_script.cameraState == cameraStates.MOVING)) {
			transform.Rotate(0, (speed * Time.deltaTime), 0);
		}
	}

	public virtual void Main() {
	}

	public float speed;
	public GameObject[] fighters;
	fighter fighter_script;
	public il78patro() {
		speed = 1.5f;
		fighters = new GameObject[4];
	}
}
