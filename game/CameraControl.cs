/*
 * Moves a chase camera toward a point offset from the target aircraft and runs the camera-state
 * steps that open each mission. Follow eases position and rotation toward that point, using other
 * offsets on the ground or near il78. UpdateCamera branches on fighter_script.cameraState: INIT
 * eases in, then enters state 2 (missions 1 and 2) or, once within 2 units, MOVING; state 2
 * watches the target until it turns away or 9 seconds pass; LOCKED counts down a global timer;
 * other states just follow. Each switch to MOVING shows the HUD, resets controls and snapshots
 * start values into global.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour
{
	public Transform target;
	/// <summary>
	/// Applied as the local z offset -distance * factor: the default -20 with factor 0.8 gives +16,
	/// and the grounded factor 1.5 gives +30.
	/// </summary>
	public float distance = -20f;
	public float height = 8f;
	public float damping = 3f;
	/// <summary>
	/// Near il78 these replace height and distance without any factor, so -5 gives local z +5 at
	/// height 2.
	/// </summary>
	public float distanceRefuel = -5f;
	public float heightRefuel = 2f;
	public float dampingRefuel = 1f;
	public bool smoothRotation = true;
	public float rotationDamping = 8f;
	public GameObject il78;

	fighter fighter_script;
	GameObject hud;
	GameObject hud_timer;
	ui_receiver hud_script;

	UniStormWeatherSystem_JS uniStorm;
	AudioSource oceanSound;
	Vector3 flyByStartForward;
	/// <summary>
	/// Seconds spent in camera state 2; compared against 9 and reset when that state ends.
	/// </summary>
	float sumFlyingPerformanceTime;

	public virtual void Start()
	{
		global.Initialize();
		fighter_script = this.target.gameObject.GetComponent("fighter") as fighter;
		hud = GameObject.Find("HUD_NGUI/UI Root (2D)/Camera/Anchor/Panel/hud");
		hud_timer = GameObject.Find("HUD_NGUI/UI Root (2D)/Camera/Anchor/Panel/hud/InfoPanel/Timer");
		hud.SetActive(false);
		uniStorm = GameObject.Find("UniStormMobile_JavaScript/UniStormSystem").GetComponent("UniStormWeatherSystem_JS") as UniStormWeatherSystem_JS;
		oceanSound = this.GetComponent(typeof(AudioSource)) as AudioSource;
	}

	public virtual void Update()
	{
		oceanSound.volume = global.g_SoundVolume * 0.5f;
	}

	public virtual Vector3 Follow()
	{
		float factor = 0;
		float temp_damping = 0;
		bool closeToTankAircraft = false;
		// INIT uses damping 1, so at 0.02 s per frame the camera closes only 2% of the remaining
		// gap each frame.
		temp_damping = ((this.fighter_script.cameraState != cameraStates.INIT)) ? (this.damping) : (1f);
		if (this.fighter_script.grounded)
		{
			factor = 1.5f;
		}
		else if ((this.il78 != null))
		{
			Vector3 dis = this.il78.transform.position - this.target.gameObject.transform.position;
			float dist = dis.sqrMagnitude;
			// 250000 is 500 squared, so the refuel framing applies within 500 units without taking
			// a square root.
			if ((dist <= 250000f))
			{
				temp_damping = this.dampingRefuel;
				closeToTankAircraft = true;
			}
			else
			{
				factor = 0.8f;
			}
		}
		else
		{
			factor = 0.8f;
		}
		// Set on each Follow call, so it clears once the target leaves that range.
		this.fighter_script.closeToTankAircraft = closeToTankAircraft;
		// The clamp caps the Lerp fraction at 1 on long frames; e.g. 0.02 s * damping 3 = 0.06 of
		// the remaining gap.
		float currentLerpRate = Mathf.Clamp((Time.deltaTime * temp_damping), 0, 1);
		Vector3 retPos = default(Vector3);
		if (closeToTankAircraft)
		{
			retPos = this.target.TransformPoint(0f, this.heightRefuel, (-this.distanceRefuel));
		}
		else
		{
			retPos = this.target.TransformPoint(0f, this.height, (-this.distance * factor));
		}
		this.transform.position = Vector3.Lerp(this.transform.position, retPos, currentLerpRate);
		if (this.smoothRotation)
		{
			// Using target.up as the up vector makes the camera roll with the aircraft.
			Quaternion rotation = Quaternion.LookRotation(this.target.position - this.transform.position, this.target.up);
			float currentLerpRate1 = Mathf.Clamp((Time.deltaTime * this.rotationDamping), 0, 1);
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, currentLerpRate1);
		}
		else
		{
			this.transform.LookAt(this.target, this.target.up);
		}
		// Returns the target point rather than the eased position, so UpdateCamera can test how
		// far the camera still has to go.
		return retPos;
	}

	public virtual void UpdateCamera()
	{
		if (this.fighter_script.cameraState == cameraStates.INIT)
		{
			Vector3 pos = Follow();
			// Missions 1 and 2 leave INIT on its first frame without waiting for the camera to
			// arrive.
			if ((global.Mission == 1 || global.Mission == 2))
			{
				this.fighter_script.cameraState = 2;
				Component[] auds = this.GetComponents(typeof(AudioSource));
				// Needs at least two AudioSource components on this object; the second one is
				// played.
				AudioSource aud = auds[1] as AudioSource;
				aud.pitch = 0.9f;
				aud.Play();
				this.flyByStartForward = this.transform.TransformDirection(Vector3.forward);
			}
			else if ((Vector3.Distance(this.transform.position, pos) < 2f))
			{
				this.fighter_script.cameraState = cameraStates.MOVING;
				this.hud.SetActive(true);
				this.hud_timer.SetActive((global.Mission == 0));
				this.hud_script = GameObject.Find("HUD_NGUI").GetComponent("ui_receiver") as ui_receiver;
				this.hud_script.LeftPedalUp();
				this.hud_script.RightPedalUp();
				this.fighter_script.BrakeOnOff();
				this.fighter_script.GearUpDown(true);
				this.fighter_script.HookUpDown(true);
				// With no pilot selected, pilots are loaded and index 0 chosen before the rank
				// lookup below uses it.
				if (global.CurrentPilot < 0)
				{
					global.LoadPilots();
					global.CurrentPilot = 0;
				}
				switch (global.Mission)
				{
					case 0:
						this.fighter_script.timer = global.g_RankSettings[global.Pilots[global.CurrentPilot].rank].takeOffTimeLimit;
						break;

					case 1:
						this.fighter_script.timer = 0;
						break;

					default:
						this.fighter_script.timer = 0;
						break;

				}
				global.RealFlightSeconds = (int)this.fighter_script.timer;
				global.LandedFuelLeft = 0;
				global.RefueledFuelLeft = 0;
				global.LandedWithinHookArea = false;
				global.SavedDay = this.uniStorm.dayCounter;
				global.SavedHour = this.uniStorm.hourCounter;
				global.SavedMinute = this.uniStorm.minuteCounter;
			}
		}
		else if (this.fighter_script.cameraState == 2)
		{
			this.transform.LookAt(this.target);
			// A dot product below -0.12 means the view has swung about 97 degrees from the
			// direction saved on entering state 2.
			if ((Vector3.Dot(this.flyByStartForward, this.transform.TransformDirection(Vector3.forward)) < -0.12f || this.sumFlyingPerformanceTime >= 9f))
			{
				sumFlyingPerformanceTime = 0;
				this.fighter_script.cameraState = cameraStates.MOVING;
				this.target.gameObject.rigidbody.useGravity = true;
				this.hud.SetActive(true);
				this.hud_timer.SetActive(false);
				this.hud_script = GameObject.Find("HUD_NGUI").GetComponent("ui_receiver") as ui_receiver;
				this.hud_script.LeftPedalUp();
				this.hud_script.RightPedalUp();
				this.fighter_script.BrakeOnOff();
				this.fighter_script.GearUpDown(false);
				this.fighter_script.HookUpDown(false);
				if (global.CurrentPilot < 0)
				{
					global.LoadPilots();
					global.CurrentPilot = 0;
				}
				global.RealFlightSeconds = (int)this.fighter_script.timer;
				global.LandedFuelLeft = 0;
				global.RefueledFuelLeft = 0;
				global.LandedWithinHookArea = false;
				global.SavedDay = this.uniStorm.dayCounter;
				global.SavedHour = this.uniStorm.hourCounter;
				global.SavedMinute = this.uniStorm.minuteCounter;
			}
			sumFlyingPerformanceTime += Time.deltaTime;
		}
		else if (this.fighter_script.cameraState == cameraStates.LOCKED)
		{
			global.MissionCompletedCountingDown -= Time.deltaTime;
			if (global.MissionCompletedCountingDown <= 0)
			{
				global.MissionCompletedCountingDown = 0;
				this.fighter_script.cameraState = cameraStates.MOVING;
			}
		}
		else
		{
			Follow();
		}
	}

	public virtual void Main()
	{
	}
}
