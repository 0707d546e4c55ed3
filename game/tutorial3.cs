/*
 * Runs the same tutorial panel sequence for refuelling, driven by fighter and mission state
 * instead of landing controls. Update exits early under the rank check below, fetches the selected
 * fighter's components once and, only while cameraState is MOVING, runs the case for step;
 * showStep, hideTutorial, ContinueGame, StopTutorial and EndTutorial share the step,
 * isShowingStep, hasShown and countdown bookkeeping, with -1 meaning finished.
 */
using System;
using UnityEngine;

[System.Serializable]
public class tutorial3 : MonoBehaviour
{
    public GameObject[] steps;
    public GameObject bg;
    public GameObject btnStop;
    public GameObject btnContinue;
    public GameObject btnEnd;
    public GameObject[] fighters = new GameObject[4];

    int step;
    bool isShowingStep;
    bool hasShown;

    fighter fighter_script;
    throttle_control throttle_script;
    mission_manager mission_manager_script;

    int Duration = 8;
    float CountingDown;

	public virtual void Start()
	{
		step = 0;
	}

	public virtual void Update()
	{
		if (global.CurrentPilot >= 0)
		{
			if ((global.Pilots[global.CurrentPilot].rank > 0))
			{
				// Same rank check on refuelUnlocked: both this rank and the previous one must have
				// it.
				if (global.g_RankSettings[global.Pilots[global.CurrentPilot].rank].refuelUnlocked && global.g_RankSettings[(global.Pilots[global.CurrentPilot].rank - 1)].refuelUnlocked)
				{
					return;
				}
			}
		}
		if (bg.active && CountingDown > 0F)
		{
			CountingDown -= Time.deltaTime;
			if (CountingDown <= 0F)
			{
				hideTutorial();
			}
		}
		if (fighter_script == null)
		{
			fighter_script = (fighter)fighters[global.Fighter].GetComponent("fighter");
		}
		if (throttle_script == null)
		{
			throttle_script = (throttle_control)fighters[global.Fighter].GetComponent("throttle_control");
		}
		if (mission_manager_script == null)
		{
			mission_manager_script = (mission_manager)fighters[global.Fighter].GetComponent("mission_manager");
		}
		if (fighter_script.cameraState == cameraStates.MOVING)
		{
			switch (step)
			{
				case 0:
					if (!isShowingStep)
					{
						if (hasShown)
						{
							ContinueGame();
						}
						else
						{
							showStep();
						}
					}
					break;

				case 1:
					// The panel appears once closeToTankAircraft is set, which
					// CameraControl.Follow does within 500 units of il78.
					if (fighter_script.closeToTankAircraft && !isShowingStep && !hasShown)
					{
						showStep();
					}
					// These checks advance even if the panel was never shown; each true check
					// calls ContinueGame, so two true checks in one frame skip a step.
					if (fighter_script.fuelState == fuelStates.LOCK_ELEVETOR_DOWN)
					{
						ContinueGame();
					}
					if ((fighter_script.fuelState == 3 || mission_manager_script.GetTaskFlag(2, 1)))
					{
						ContinueGame();
					}
					break;

				case 2:
					if (!hasShown && !isShowingStep)
					{
						showStep();
					}
					// If the condition already holds, the panel is shown and hidden again in the
					// same frame.
					if ((fighter_script.fuelState == 3 || mission_manager_script.GetTaskFlag(2, 1)))
					{
						ContinueGame();
					}
					break;

				case 3:
					if (!hasShown && !isShowingStep)
					{
						showStep();
					}
					// Advances on mission 2 task flag (2,2), whether or not the panel is still up.
					if (mission_manager_script.GetTaskFlag(2, 2))
					{
						ContinueGame();
					}
					break;

				case 4:
					// Like step 0, step 4 advances on the frame after its panel is hidden; if it
					// is the last index, ContinueGame sets step to -1.
					if (!isShowingStep)
					{
						if (hasShown)
						{
							ContinueGame();
						}
						else
						{
							showStep();
						}
					}
					break;

				default:
					break;

			}
		}
	}

	public virtual void showStep()
	{
		// The last index gets End instead of Continue; both branches restart the 8-second
		// countdown.
		if (step == steps.Length - 1)
		{
			CountingDown = Duration;
			bg.active = true;
			btnContinue.active = false;
			btnEnd.active = true;
			btnStop.active = true;
			isShowingStep = true;
			hasShown = true;
		}
		else if (step < steps.Length - 1)
		{
			CountingDown = Duration;
			bg.active = true;
			btnContinue.active = true;
			btnEnd.active = false;
			btnStop.active = true;
			isShowingStep = true;
			hasShown = true;
		}
		for (int i = 0; i < steps.Length; i++)
		{
			steps[i].SetActiveRecursively((i == step));
		}
	}

	public virtual void hideTutorial()
	{
		// Paused (timeScale 0) calls return without hiding; deltaTime is 0 then, so the countdown
		// in Update also holds.
		if (Time.timeScale == 0)
		{
			return;
		}
		for (int i = 0; i < steps.Length; i++)
		{
			steps[i].SetActiveRecursively((false));
		}
		bg.active = false;
		btnContinue.active = false;
		btnEnd.active = false;
		btnStop.active = false;
		isShowingStep = false;
	}

	public virtual void StopTutorial()
	{
		if (Time.timeScale == 0)
		{
			return;
		}
		step = -1;
		hideTutorial();
		hasShown = false;
	}

	public virtual void ContinueGame()
	{
		if (Time.timeScale == 0)
		{
			return;
		}
		step += 1;
		if (step > steps.Length - 1)
		{
			// Stepping past the last panel sets -1, which no case handles, so Update does nothing
			// further.
			step = -1;
		}
		hideTutorial();
		hasShown = false;
	}

	public virtual void EndTutorial()
	{
		if (Time.timeScale == 0)
		{
			return;
		}
		step = -1;
		hideTutorial();
		hasShown = false;
	}

	public virtual void Main()
	{
	}
}
