/*
 * Animates the carrier deck and switches its lights in the selected fighter's scene. Start caches
 * the fighter's fighter and mission_manager components and the UniStorm system, may scatter
 * clouds, then puts the takeoff parts and elevators into start poses chosen from @global.Mission
 * and @global.TakeOffPositionIndex. The state methods turn an int from 0 to 3 into animation
 * blends, and Update follows the weather system's hour every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Carrier : MonoBehaviour
	{
		public GameObject Lights;
		private int takeoffLState = 0;
		private int takeoffRState = 0;
		private int elevetor1State = 0;
		private int elevetor2State = 0;
		private UniStormWeatherSystem_JS uniStorm;
		public GameObject[] fighters = new GameObject[4];
		private fighter fighter_script;
		private mission_manager mission_manager_script;
		public virtual void Start()
		{
			// @global.Fighter must be a valid index into fighters, and that slot must be assigned;
			// the Down2Up end handlers use both cached components.
			this.fighter_script = (this.fighters[@global.Fighter].GetComponent("fighter") as fighter);
			this.mission_manager_script = (this.fighters[@global.Fighter].GetComponent("mission_manager") as mission_manager);
			this.uniStorm = (GameObject.Find("UniStormMobile_JavaScript/UniStormSystem").GetComponent("UniStormWeatherSystem_JS") as UniStormWeatherSystem_JS);
			if (@global.WeatherSunRain < 2)
			{
				UnityEngine.Object cloudPrefab = Resources.Load("clouds_grey");
				// Random.Range with ints excludes its maximum, so there are 1 or 2 clouds. Each
				// sits at an x and z from -2000 to 1999 and a height from 400 to 499, with a
				// random yaw. Only WeatherSunRain values 0 and 1 reach this code.
				int cloudCount = (this.uniStorm.weatherForecaster != 7 && this.uniStorm.weatherForecaster != 8) ? UnityEngine.Random.Range(1, 3) : UnityEngine.Random.Range(1, 3);
				for (int i = 0; i < cloudCount; i++)
				{
					UnityEngine.Object.Instantiate(cloudPrefab, new Vector3(UnityEngine.Random.Range(-2000, 2000), UnityEngine.Random.Range(400, 500), UnityEngine.Random.Range(-2000, 2000)), Quaternion.AngleAxis(UnityEngine.Random.Range(0, 360), Vector3.up));
				}
			}
			this.TakeOffLeftState(0);
			this.TakeOffRightState(0);
			// Missions above 0 keep both elevators at state 0. In mission 0, takeoff slots 0 and 1
			// also keep both at 0. Slot 2 plays elevator 1's up2down clip backward, and any other
			// slot does the same for elevator 2.
			if (@global.Mission > 0)
			{
				this.Elevetor1State(0);
				this.Elevetor2State(0);
			}
			else
			{
				int takeOffPositionIndex = @global.TakeOffPositionIndex;
				if (takeOffPositionIndex == 0)
				{
					this.Elevetor1State(0);
					this.Elevetor2State(0);
				}
				else if (takeOffPositionIndex == 1)
				{
					this.Elevetor1State(0);
					this.Elevetor2State(0);
				}
				else if (takeOffPositionIndex == 2)
				{
					this.Elevetor1State(3);
					this.Elevetor2State(0);
				}
				else
				{
					this.Elevetor1State(0);
					this.Elevetor2State(3);
				}
			}
		}
		/// <summary>
		/// States 0 and 2 blend the resting down and up clips. State 3 plays takeoff_l_up2down
		/// forward from time 0. State 1 plays the same clip backward from its end, which needs both
		/// the time set to its length and a speed of -1. Any value is stored, even one outside 0 to
		/// 3.
		/// </summary>
		public virtual void TakeOffLeftState(int state)
		{
			switch (state)
			{
			case 0:
				this.animation.Blend("takeoff_l_down");
				break;
			case 1:
				this.animation["takeoff_l_up2down"].time = this.animation["takeoff_l_up2down"].length;
				this.animation["takeoff_l_up2down"].speed = -1f;
				this.animation.Blend("takeoff_l_up2down");
				break;
			case 2:
				this.animation.Blend("takeoff_l_up");
				break;
			case 3:
				this.animation["takeoff_l_up2down"].time = 0f;
				this.animation["takeoff_l_up2down"].speed = 1f;
				this.animation.Blend("takeoff_l_up2down");
				break;
			}
			this.takeoffLState = state;
		}
		/// <summary>
		/// Uses the same mapping as TakeOffLeftState, for the takeoff_r clips.
		/// </summary>
		public virtual void TakeOffRightState(int state)
		{
			switch (state)
			{
			case 0:
				this.animation.Blend("takeoff_r_down");
				break;
			case 1:
				this.animation["takeoff_r_up2down"].time = this.animation["takeoff_r_up2down"].length;
				this.animation["takeoff_r_up2down"].speed = -1f;
				this.animation.Blend("takeoff_r_up2down");
				break;
			case 2:
				this.animation.Blend("takeoff_r_up");
				break;
			case 3:
				this.animation["takeoff_r_up2down"].time = 0f;
				this.animation["takeoff_r_up2down"].speed = 1f;
				this.animation.Blend("takeoff_r_up2down");
				break;
			}
			this.takeoffRState = state;
		}
		public virtual int getTakeoffLState()
		{
			return this.takeoffLState;
		}
		public virtual int getTakeoffRState()
		{
			return this.takeoffRState;
		}
		public virtual void OnTakeoffLUp2DownEnd()
		{
		}
		/// <summary>
		/// Clears the fighter's demo_state and reports a finished task to the mission manager; the
		/// right-side handler does the same after logging.
		/// </summary>
		public virtual void OnTakeoffLDown2UpEnd()
		{
			this.fighter_script.demo_state = 0;
			this.mission_manager_script.TaskDone();
		}
		public virtual void OnTakeoffRUp2DownEnd()
		{
		}
		public virtual void OnTakeoffRDown2UpEnd()
		{
			Debug.Log("R up ended");
			this.fighter_script.demo_state = 0;
			this.mission_manager_script.TaskDone();
		}
		/// <summary>
		/// This runs the opposite way to takeoff: 0 and 2 blend the resting up and down clips, 1
		/// plays elevetor_1_up2down forward, and 3 plays it backward from its end. The state is not
		/// recorded.
		/// </summary>
		public virtual void Elevetor1State(int state)
		{
			switch (state)
			{
			case 0:
				this.animation.Blend("elevetor_1_up");
				break;
			case 1:
				this.animation["elevetor_1_up2down"].time = 0f;
				this.animation["elevetor_1_up2down"].speed = 1f;
				this.animation.Blend("elevetor_1_up2down");
				break;
			case 2:
				this.animation.Blend("elevetor_1_down");
				break;
			case 3:
				this.animation["elevetor_1_up2down"].time = this.animation["elevetor_1_up2down"].length;
				this.animation["elevetor_1_up2down"].speed = -1f;
				this.animation.Blend("elevetor_1_up2down");
				break;
			}
		}
		public virtual void Elevetor2State(int state)
		{
			switch (state)
			{
			case 0:
				this.animation.Blend("elevetor_2_up");
				break;
			case 1:
				this.animation["elevetor_2_up2down"].time = 0f;
				this.animation["elevetor_2_up2down"].speed = 1f;
				this.animation.Blend("elevetor_2_up2down");
				break;
			case 2:
				this.animation.Blend("elevetor_2_down");
				break;
			case 3:
				this.animation["elevetor_2_up2down"].time = this.animation["elevetor_2_up2down"].length;
				this.animation["elevetor_2_up2down"].speed = -1f;
				this.animation.Blend("elevetor_2_up2down");
				break;
			}
		}
		public virtual void TurnOnOffLights(bool lightsOn)
		{
			this.Lights.SetActiveRecursively(lightsOn);
		}
		public virtual void Update()
		{
			// Lights are on for hours 0 to 5 and from 17 onward, so hour 18 turns them on and hour
			// 12 turns them off. The call repeats every frame, not only when the hour changes.
			if (this.uniStorm.hourCounter < 6 || this.uniStorm.hourCounter >= 17)
			{
				this.TurnOnOffLights(true);
			}
			else
			{
				this.TurnOnOffLights(false);
			}
		}
	}
