/*
 * Sets up a carrier scene and runs it until a result panel appears. Awake picks the weather,
 * places the carrier at one of ACStartPoints 0 to 4, and puts the active fighter at one of four
 * start slots. It stores that slot for Carrier.Start, and sets brake and fuel by mission.
 * FixedUpdate then sails the carrier around ACStartPoints while the fighter's camera is MOVING.
 * Update waits for @global.MissionCompleted and its countdown, then freezes time and shows the
 * win, timeout or crash panel once.
 */
using System;
using UnityEngine;

[Serializable]
public class CarrierCruise : MonoBehaviour
	{
		public float CruiseSpeed = 0f;
		public float TurnSpeed = 1.5f;
		public GameObject[] fighters = new GameObject[4];
		public GameObject[] start_points = new GameObject[4];
		public GameObject[] start_rots = new GameObject[4];
		public GameObject[] start_cameras = new GameObject[4];
		public GameObject player_group;
		public GameObject il78;
		public GameObject[] ACStartPoints = new GameObject[5];
		/// <summary>
		/// This is a squared distance, so 90000 means within 300 units of the waypoint, measured in
		/// 3D.
		/// </summary>
		public float sqrReachWayPointDist = 90000f;
		public GameObject gameHUD;
		public GameObject gameWinResult;
		public GameObject gameCrashResult;
		public GameObject gameTimeOutResult;
		private ui_receiver hud_script;
		private UniStormWeatherSystem_JS uniStorm;
		private fighter fighter_script;
		private throttle_control throttle_control_script;
		/// <summary>
		/// Index of the ACStartPoints entry the carrier is steering toward; it wraps to 0 at the
		/// end of the array.
		/// </summary>
		private int waypoint;
		public virtual void Awake()
		{
			@global.LandedWithinHookArea = false;
			this.fighter_script = (this.fighters[@global.Fighter].GetComponent("fighter") as fighter);
			this.hud_script = (GameObject.Find("HUD_NGUI").GetComponent("ui_receiver") as ui_receiver);
			this.throttle_control_script = (GameObject.Find("HUD_NGUI").GetComponent("throttle_control") as throttle_control);
			this.uniStorm = (GameObject.Find("UniStormMobile_JavaScript/UniStormSystem").GetComponent("UniStormWeatherSystem_JS") as UniStormWeatherSystem_JS);
			this.uniStorm.startTimeNumber = @global.WeatherDayNight + 1;
			// Int Random.Range excludes the maximum, so the month is 1 to 12.
			this.uniStorm.monthCounter = UnityEngine.Random.Range(1, 13);
			this.uniStorm.weatherForecaster = 0;
			// WeatherSunRain 0 picks forecaster 7 or 8. A value of 1 picks one of 4, 5, 6, 9 and
			// 11 with equal odds. A value of 2 gives 1, and any other value picks one of 2, 3 and
			// 12. Only that last case picks WeatherClearFog at random, as 0 or 1.
			switch (@global.WeatherSunRain)
			{
			case 0:
				this.uniStorm.weatherForecaster = UnityEngine.Random.Range(7, 9);
				@global.WeatherClearFog = 0;
				break;
			case 1:
			{
				int pick = UnityEngine.Random.Range(0, 5);
				if (pick == 0)
				{
					this.uniStorm.weatherForecaster = 4;
				}
				else if (pick == 1)
				{
					this.uniStorm.weatherForecaster = 5;
				}
				else if (pick == 2)
				{
					this.uniStorm.weatherForecaster = 6;
				}
				else if (pick == 3)
				{
					this.uniStorm.weatherForecaster = 9;
				}
				else
				{
					this.uniStorm.weatherForecaster = 11;
				}
				@global.WeatherClearFog = 0;
				break;
			}
			case 2:
				this.uniStorm.weatherForecaster = 1;
				@global.WeatherClearFog = 2;
				break;
			default:
			{
				int pick = UnityEngine.Random.Range(0, 3);
				if (pick == 0)
				{
					this.uniStorm.weatherForecaster = 2;
				}
				else if (pick == 1)
				{
					this.uniStorm.weatherForecaster = 3;
				}
				else
				{
					this.uniStorm.weatherForecaster = 12;
				}
				@global.WeatherClearFog = UnityEngine.Random.Range(0, 2);
				break;
			}
			}
			// The carrier spawns at point 0 to 4, then steers to the next point, wrapping. For
			// example, spawning at 4 with five points steers toward 0.
			this.waypoint = UnityEngine.Random.Range(0, 5);
			base.transform.position = this.ACStartPoints[this.waypoint].transform.position;
			base.transform.rotation = this.ACStartPoints[this.waypoint].transform.rotation;
			this.waypoint++;
			if (this.waypoint >= this.ACStartPoints.Length)
			{
				this.waypoint = 0;
			}
			this.fighters[@global.Fighter].SetActiveRecursively(true);
			if (this.il78 != null)
			{
				this.il78.transform.Rotate(0f, UnityEngine.Random.Range(0, 360), 0f);
			}
			// The slot, 0 to 3, is shared through @global.TakeOffPositionIndex so that
			// Carrier.Start can pose the elevators to match.
			int startIndex = UnityEngine.Random.Range(0, 4);
			@global.TakeOffPositionIndex = startIndex;
			// Position is copied out, changed and written back one axis at a time, so an axis not
			// set here keeps the fighter's own value. Missions 1 and 2 also take the start point's
			// height; the others keep the fighter's own height.
			Vector3 position = this.fighters[@global.Fighter].transform.position;
			position.x = this.start_points[startIndex].transform.position.x;
			this.fighters[@global.Fighter].transform.position = position;
			if (@global.Mission == 1 || @global.Mission == 2)
			{
				position = this.fighters[@global.Fighter].transform.position;
				position.y = this.start_points[startIndex].transform.position.y;
				this.fighters[@global.Fighter].transform.position = position;
				// Missions 1 and 2 start airborne: gravity is off and the fighter already moves at
				// 100 units per second against the start point's forward axis, turned into world
				// space by TransformDirection.
				this.fighters[@global.Fighter].rigidbody.useGravity = false;
				this.fighters[@global.Fighter].rigidbody.velocity = this.start_points[startIndex].transform.TransformDirection(Vector3.forward * -100f);
			}
			position = this.fighters[@global.Fighter].transform.position;
			position.z = this.start_points[startIndex].transform.position.z;
			this.fighters[@global.Fighter].transform.position = position;
			this.fighters[@global.Fighter].transform.rotation = this.start_rots[startIndex].transform.rotation;
			this.player_group.transform.position = this.start_cameras[startIndex].transform.position;
			this.player_group.transform.rotation = this.start_cameras[startIndex].transform.rotation;
			// The hook starts up, and the brake is set only for mission 0, before BrakeOnOff is
			// called.
			this.hud_script.IsHookDown = false;
			this.hud_script.IsBrakeOn = (@global.Mission == 0);
			this.fighter_script.BrakeOnOff();
			// Fuel is full in mission 0. Missions 1 and 2 take landingFuel or refuelFuel from the
			// current pilot's rank settings, and fall back to 0.3 when that value is 0 or less.
			// Other missions leave fuel unchanged.
			int mission = @global.Mission;
			if (mission == 0)
			{
				this.fighter_script.fuel = 1f;
			}
			else if (mission == 1)
			{
				this.fighter_script.fuel = @global.g_RankSettings[@global.Pilots[@global.CurrentPilot].rank].landingFuel;
				if (this.fighter_script.fuel <= 0)
				{
					this.fighter_script.fuel = 0.3f;
				}
			}
			else if (mission == 2)
			{
				this.fighter_script.fuel = @global.g_RankSettings[@global.Pilots[@global.CurrentPilot].rank].refuelFuel;
				if (this.fighter_script.fuel <= 0)
				{
					this.fighter_script.fuel = 0.3f;
				}
			}
		}
		public virtual void Start()
		{
		}
		public virtual void saveFlightHours()
		{
			// Whole hours since the saved day and hour, then partial minutes round up: 1 to 30
			// minutes adds 0.5, over 30 adds 1; fewer minutes than saved borrow an hour. Example:
			// 2 days, 3 hours, 40 minutes gives 48 + 3 + 1 = 52.
			@global.FlightHours = (this.uniStorm.dayCounter - @global.SavedDay) * 24 + (this.uniStorm.hourCounter - @global.SavedHour);
			int minutes = this.uniStorm.minuteCounter - @global.SavedMinute;
			// Borrow example: saved at 10:50 and now 12:20 on the same day gives 2 hours and -30
			// minutes. That becomes 1 hour and 30 minutes, so the total is 1.5.
			if (minutes < 0)
			{
				@global.FlightHours -= 1f;
				minutes += 60;
			}
			if (minutes > 0 && minutes <= 30)
			{
				@global.FlightHours += 0.5f;
			}
			else if (minutes > 30)
			{
				@global.FlightHours += 1f;
			}
			// Truncates the fighter's timer to whole seconds.
			@global.RealFlightSeconds = (int)this.fighter_script.timer;
		}
		public virtual void Update()
		{
			GameObject go = null;
			// Nothing happens until @global.MissionCompleted holds a nonzero result.
			if (@global.MissionCompleted == 0)
			{
				return;
			}
			// The countdown runs in scaled time; once it reaches 0 or below, it is clamped to 0
			// and the result is handled.
			if (@global.MissionCompletedCountingDown > 0)
			{
				@global.MissionCompletedCountingDown -= Time.deltaTime;
			}
			else
			{
				@global.MissionCompletedCountingDown = 0;
				AudioSource audioSource = null;
				int missionCompleted = @global.MissionCompleted;
				// 1 shows the win panel, the TIMEOUT value shows the timeout panel, and -2 and -3
				// show the crash panel. Each acts only once the fighter's camera is MOVING,
				// retrying every frame until then. Setting -4 makes the save, panel and music
				// happen once; -4 and unlisted values do nothing.
				switch (missionCompleted)
				{
				case 1:
					if (this.fighter_script.cameraState == cameraStates.MOVING)
					{
						// Time scale 0 freezes the scene behind the panel; music plays only if a
						// "UIPanel (Window)" object is found.
						Time.timeScale = 0f;
						this.saveFlightHours();
						this.gameHUD.SetActiveRecursively(false);
						this.gameWinResult.SetActiveRecursively(true);
						go = GameObject.Find("UIPanel (Window)");
						if (go != null)
						{
							audioSource = ((AudioSource)go.GetComponent(typeof(AudioSource)));
							audioSource.volume = @global.g_MusicVolume;
							audioSource.Play();
						}
						@global.MissionCompleted = -4;
					}
					break;
				case (int)currentMissionState.TIMEOUT:
					if (this.fighter_script.cameraState == cameraStates.MOVING)
					{
						Time.timeScale = 0f;
						this.saveFlightHours();
						this.gameHUD.SetActiveRecursively(false);
						this.gameTimeOutResult.SetActiveRecursively(true);
						go = GameObject.Find("UIPanel (Window)");
						if (go != null)
						{
							audioSource = ((AudioSource)go.GetComponent(typeof(AudioSource)));
							audioSource.volume = @global.g_MusicVolume;
							audioSource.Play();
						}
						@global.MissionCompleted = -4;
					}
					break;
				case -2:
				case -3:
					if (this.fighter_script.cameraState == cameraStates.MOVING)
					{
						Time.timeScale = 0f;
						this.saveFlightHours();
						this.gameHUD.SetActiveRecursively(false);
						this.gameCrashResult.SetActiveRecursively(true);
						go = GameObject.Find("UIPanel (Window)");
						if (go != null)
						{
							audioSource = ((AudioSource)go.GetComponent(typeof(AudioSource)));
							audioSource.volume = @global.g_MusicVolume;
							audioSource.Play();
						}
						@global.MissionCompleted = -4;
					}
					break;
				case -4:
					return;
				}
			}
		}
		public virtual void FixedUpdate()
		{
			// The carrier moves CruiseSpeed units per physics step, with no deltaTime, along
			// -forward, so a positive speed sails it backward along its own axis and the default 0
			// leaves it still.
			if (this.fighter_script.cameraState == cameraStates.MOVING)
			{
				Vector3 heading = base.transform.forward * -this.CruiseSpeed;
				base.transform.position += heading;
				// Steering uses the horizontal plane only: both the heading and the vector to the
				// waypoint have y set to 0.
				heading.y = 0f;
				Vector3 toWaypoint = default(Vector3);
				toWaypoint.x = this.ACStartPoints[this.waypoint].transform.position.x - base.transform.position.x;
				toWaypoint.y = 0f;
				toWaypoint.z = this.ACStartPoints[this.waypoint].transform.position.z - base.transform.position.z;
				float angle = Vector3.Angle(heading, toWaypoint);
				// In Unity's left-handed axes, a positive cross.y means the waypoint is clockwise
				// from the heading seen from above, so a positive yaw turns toward it. A waypoint
				// straight behind gives a zero cross product and an angle of 180, so it is sent to
				// the positive turn. With TurnSpeed 1.5 and a 0.02 second step, each step turns
				// 0.03 degrees.
				Vector3 cross = Vector3.Cross(heading, toWaypoint);
				if (cross.y > 0f || angle == 180f)
				{
					base.transform.Rotate(0f, this.TurnSpeed * Time.deltaTime, 0f);
				}
				else if (cross.y < 0f)
				{
					base.transform.Rotate(0f, -this.TurnSpeed * Time.deltaTime, 0f);
				}
				// On arrival the index moves to the next point and wraps to 0, so the carrier
				// loops around ACStartPoints.
				if ((base.transform.position - this.ACStartPoints[this.waypoint].transform.position).sqrMagnitude <= this.sqrReachWayPointDist)
				{
					this.waypoint++;
					if (this.waypoint >= this.ACStartPoints.Length)
					{
						this.waypoint = 0;
					}
				}
			}
		}
	}
