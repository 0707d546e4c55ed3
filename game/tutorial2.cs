/*
 * Shows tutorial panels during flight and moves to the next when the player meets each step's
 * condition. Update exits early once the pilot's rank and the rank below both have
 * landingUnlocked; otherwise it fetches the selected fighter's components once and, only while
 * cameraState is MOVING, runs the case for step. showStep reveals one panel with its buttons and
 * starts an 8-second auto-hide; ContinueGame, StopTutorial and EndTutorial advance step or set it
 * to -1, which no case handles.
 */
using System;
using UnityEngine;

[System.Serializable]
public class tutorial2 : MonoBehaviour
{
	public GameObject[] steps;
	public GameObject bg;
	public GameObject btnStop;
	public GameObject btnContinue;
	public GameObject btnEnd;
	public GameObject[] fighters = new GameObject[4];
	public GameObject ac;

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
		int dist = 0;
		if (global.CurrentPilot >= 0)
		{
			if ((global.Pilots[global.CurrentPilot].rank > 0))
			{
				if ((global.g_RankSettings[global.Pilots[global.CurrentPilot].rank].landingUnlocked && global.g_RankSettings[(global.Pilots[global.CurrentPilot].rank - 1)].landingUnlocked))
				{
					return;
				}
			}
		}
		// When the countdown hides a panel, hasShown stays true: steps 0 and 3 then advance on the
		// next frame, while steps 1 and 2 wait for their condition.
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
					// The distance is truncated to int; the panel appears once the fighter is
					// within 5000 units of ac.
					dist = (int)Vector3.Distance(fighters[global.Fighter].transform.position, ac.transform.position);
					if (!isShowingStep && !hasShown)
					{
						if (dist <= 5000)
						{
							showStep();
						}
					}
					else
					{
						// Once the step has been shown, holding the throttle between 0.4 and 0.6
						// moves on, whether or not the panel is still visible.
						if ((throttle_script.ThrottleValue >= 0.4F && throttle_script.ThrottleValue <= 0.6F))
						{
							ContinueGame();
						}
					}
					break;

				case 2:
					if (!hasShown && !isShowingStep)
					{
						showStep();
					}
					else
					{
						if ((fighter_script.gearIsDown && fighter_script.brakeIsOn))
						{
							ContinueGame();
						}
					}
					break;

				case 3:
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

				// Step 4 is shown but never advanced here; it stays until ContinueGame,
				// StopTutorial or EndTutorial is called.
				case 4:
					if (!hasShown && !isShowingStep)
					{
						showStep();
					}
					break;

				default:
					break;

			}
		}
	}

	public virtual void showStep()
	{
		// The last step shows End instead of Continue; a step past the end sets nothing here, but
		// the loop below still deactivates every panel.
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
		// While paused (timeScale 0) nothing is hidden; deltaTime is 0 then as well, so the
		// countdown also holds.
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
