/*
 * Receives cockpit UI callbacks and keeps the resulting control state: pedal presses swap paired
 * up and down panel objects, toggles flip gear, brake and hook flags, throttle is accepted only in
 * some fuel states, and SetFuelBar scales a bar. Gear changes are forwarded to the selected
 * fighter, found in Start from fighters by @global.Fighter.
 */
using System;
using UnityEngine;

[Serializable]
public class ui_receiver : MonoBehaviour {

	public virtual void LeftPedalDown() {
		IsLeftPedalDown = true;
		LPanelUp.active = false;
		LPanelDown.active = true;
	}

	public virtual void LeftPedalUp() {
		IsLeftPedalDown = false;
		LPanelUp.active = true;
		LPanelDown.active = false;
	}

	public virtual void RightPedalDown() {
		IsRightPedalDown = true;
		RPanelUp.active = false;
		RPanelDown.active = true;
	}

	public virtual void RightPedalUp() {
		IsRightPedalDown = false;
		RPanelUp.active = true;
		RPanelDown.active = false;
	}

	public virtual void GearUpDown() {
		// Gear only toggles while the fighter is not grounded; on the ground the call changes
		// nothing, so the flag and the fighter's colliders stay in step.
		if(!fighter_script.grounded) {
			IsGearDown = (!IsGearDown);
			fighter_script.SetGearColliderState(IsGearDown);
		}
	}

	public virtual void BrakeOnOff() {
		IsBrakeOn = (!IsBrakeOn);
	}

	public virtual void HookUpDown() {
		IsHookDown = (!IsHookDown);
	}

	public virtual void OnThrottleChange(float value) {
		// Throttle is taken only when fuelState equals NOT_IN_FUEL or exceeds 4; otherwise the old
		// value is kept.
		if(((fighter_script.fuelState == fuelStates.NOT_IN_FUEL) || (fighter_script.fuelState > 4))) {
			Throttle = value;
		}
	}

	public virtual void Start() {
		fighter_script = (fighters[@global.Fighter].GetComponent("fighter") as fighter);
	}

	public virtual void SetFuelBar(float fuel) {
		// The bar's Y scale is 200 times fuel, so 0.5 gives 100.
		float barHeight = (200f * fuel);
		Vector3 localScale = FeulBar.transform.localScale;
		localScale.y = barHeight;
		FeulBar.transform.localScale = localScale;
	}

	public virtual void Main() {
	}

	public bool IsGearDown;
	public bool IsBrakeOn;
	public bool IsLeftPedalDown;
	public bool IsRightPedalDown;
	public bool IsHookDown;
	public float Throttle;
	public GameObject LPanelUp;
	public GameObject LPanelDown;
	public GameObject RPanelUp;
	public GameObject RPanelDown;
	public GameObject FeulBar;
	public GameObject[] fighters;
	fighter fighter_script;
	public ui_receiver() {
		// The gear starts down and the brake on.
		IsGearDown = true;
		IsBrakeOn = true;
		fighters = new GameObject[4];
	}
}
