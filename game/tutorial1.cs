/*
 * Runs a step-by-step tutorial for rank-0 pilots while the fighter's camera is MOVING. Update
 * checks the current step, shows its panel once through showStep, and calls ContinueGame when the
 * player has done what the step asks. A shown panel also hides itself after Duration seconds. Step
 * -1 matches no case, so stopping, ending or continuing past the last panel ends the tutorial.
 * hideTutorial, StopTutorial, ContinueGame and EndTutorial return at once while the time scale is
 * 0.
 */
using System;
using UnityEngine;

[Serializable]
public class tutorial1 : MonoBehaviour
	{
		public GameObject[] steps;
		public GameObject bg;
		public GameObject btnStop;
		public GameObject btnContinue;
		public GameObject btnEnd;
		public GameObject[] fighters = new GameObject[4];
		private int step;
		private bool isShowingStep;
		private bool hasShown;
		private fighter fighter_script;
		private throttle_control throttle_script;
		private mission_manager mission_manager_script;
		private int Duration = 8;
		private float CountingDown;
		public virtual void Start()
		{
			this.step = 0;
		}
		public virtual void Update()
		{
			// A pilot above rank 0 skips the tutorial; with no pilot selected (an index below 0),
			// it still runs.
			if (@global.CurrentPilot >= 0)
			{
				if (@global.Pilots[@global.CurrentPilot].rank > 0)
				{
					return;
				}
			}
			if (this.bg.active && this.CountingDown > 0)
			{
				this.CountingDown -= Time.deltaTime;
				if (this.CountingDown <= 0)
				{
					this.hideTutorial();
				}
			}
			// Components are looked up on the active fighter the first time, and again while a
			// lookup returns null.
			if (this.fighter_script == null)
			{
				this.fighter_script = (fighter)this.fighters[@global.Fighter].GetComponent("fighter");
			}
			if (this.throttle_script == null)
			{
				this.throttle_script = (throttle_control)this.fighters[@global.Fighter].GetComponent("throttle_control");
			}
			if (this.mission_manager_script == null)
			{
				this.mission_manager_script = (mission_manager)this.fighters[@global.Fighter].GetComponent("mission_manager");
			}
			if (this.fighter_script.cameraState == cameraStates.MOVING)
			{
				switch (this.step)
				{
				// A step can advance without its panel showing; for example, step 0 moves on at
				// once if the throttle is already above 0. hasShown stops a hidden panel from
				// coming back before the step changes.
				case 0:
					if (this.throttle_script.ThrottleValue <= 0 && !this.isShowingStep && !this.hasShown)
					{
						this.showStep();
					}
					if (this.throttle_script.ThrottleValue > 0)
					{
						this.ContinueGame();
					}
					break;
				case 1:
					if (this.fighter_script.brakeIsOn && !this.isShowingStep && !this.hasShown)
					{
						this.showStep();
					}
					if (!this.fighter_script.brakeIsOn)
					{
						this.ContinueGame();
					}
					break;
				case 2:
					if (!this.hasShown && !this.isShowingStep)
					{
						this.showStep();
					}
					if (this.mission_manager_script.GetTaskFlag(0, 0))
					{
						this.ContinueGame();
					}
					break;
				case 3:
					if (!this.hasShown && !this.isShowingStep)
					{
						this.showStep();
					}
					if (this.mission_manager_script.GetTaskFlag(0, 1))
					{
						this.ContinueGame();
					}
					break;
				case 4:
					if (!this.hasShown && !this.isShowingStep)
					{
						this.showStep();
					}
					// Step 4 also needs the throttle at 0.9 or more.
					if (this.mission_manager_script.GetTaskFlag(0, 2) && this.throttle_script.ThrottleValue >= 0.9f)
					{
						this.ContinueGame();
					}
					break;
				case 5:
					if (!this.isShowingStep && !this.hasShown && this.fighter_script.brakeIsOn)
					{
						this.showStep();
					}
					if (!this.fighter_script.brakeIsOn)
					{
						this.ContinueGame();
					}
					break;
				case 6:
					if (!this.hasShown && !this.isShowingStep)
					{
						this.showStep();
					}
					if (this.mission_manager_script.GetTaskFlag(0, 3))
					{
						this.ContinueGame();
					}
					break;
				}
			}
		}
		public virtual void showStep()
		{
			// The last panel shows End in place of Continue; either branch restarts the Duration
			// countdown and marks the step as shown.
			if (this.step == this.steps.Length - 1)
			{
				this.CountingDown = this.Duration;
				this.bg.active = true;
				this.btnContinue.active = false;
				this.btnEnd.active = true;
				this.btnStop.active = true;
				this.isShowingStep = true;
				this.hasShown = true;
			}
			else if (this.step < this.steps.Length - 1)
			{
				this.CountingDown = this.Duration;
				this.bg.active = true;
				this.btnContinue.active = true;
				this.btnEnd.active = false;
				this.btnStop.active = true;
				this.isShowingStep = true;
				this.hasShown = true;
			}
			for (int i = 0; i < this.steps.Length; i++)
			{
				this.steps[i].SetActiveRecursively(i == this.step);
			}
		}
		public virtual void hideTutorial()
		{
			// Does nothing while paused, so the panels stay up. hasShown is left set, so the same
			// step is not shown again.
			if (Time.timeScale == 0)
			{
				return;
			}
			for (int i = 0; i < this.steps.Length; i++)
			{
				this.steps[i].SetActiveRecursively(false);
			}
			this.bg.active = false;
			this.btnContinue.active = false;
			this.btnEnd.active = false;
			this.btnStop.active = false;
			this.isShowingStep = false;
		}
		public virtual void StopTutorial()
		{
			if (Time.timeScale == 0)
			{
				return;
			}
			// StopTutorial and EndTutorial end the tutorial in the same way.
			this.step = -1;
			this.hideTutorial();
			this.hasShown = false;
		}
		public virtual void ContinueGame()
		{
			if (Time.timeScale == 0)
			{
				return;
			}
			this.step++;
			// Past the last panel, step becomes -1. For example, with seven panels, continuing
			// from step 6 gives 7 and ends the tutorial. Clearing hasShown lets the next step show
			// its panel.
			if (this.step > this.steps.Length - 1)
			{
				this.step = -1;
			}
			this.hideTutorial();
			this.hasShown = false;
		}
		public virtual void EndTutorial()
		{
			if (Time.timeScale == 0)
			{
				return;
			}
			this.step = -1;
			this.hideTutorial();
			this.hasShown = false;
		}
	}
