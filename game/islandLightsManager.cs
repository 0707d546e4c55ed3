/*
 * Each frame, turns the Lights object on when the weather system's hourCounter is 6 or less or 17
 * or more, and off otherwise; the weather component is found by scene path in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class islandLightsManager : MonoBehaviour {

	public virtual void Start() {
		uniStorm = (GameObject.Find("UniStormMobile_JavaScript/UniStormSystem").GetComponent("UniStormWeatherSystem_JS") as UniStormWeatherSystem_JS);
	}

	public virtual void Update() {
		if(((uniStorm.hourCounter <= 6) || (uniStorm.hourCounter >= 17))) {
			Lights.active = true;
		} else {
			Lights.active = false;
		}
	}

	public virtual void Main() {
	}

	public GameObject Lights;
	UniStormWeatherSystem_JS uniStorm;
}
