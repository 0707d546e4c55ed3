/*
 * Turns the player aircraft's contacts and trigger volumes into crashes, mission task flags,
 * carrier takeoff states and the start of refuelling. Start caches the mission_manager and fighter
 * components of this object plus a carrier component and scene objects found by name. Collision
 * callbacks check which collider of this aircraft touched which named object; trigger callbacks
 * branch on global.Mission and the trigger name. While touching the listed deck objects, this
 * object and the Player object are parented to them so they move with the deck.
 */
using System;
using UnityEngine;

[System.Serializable]
public class collision_detection : MonoBehaviour
{
    mission_manager mission_manager_script;
    fighter fighter_script;
    Carrier carrier_script;
    GameObject thePlayer;
    GameObject takeoff_hints;
    GameObject fuelAreaIndicator;

    public virtual void Start()
    {
        mission_manager_script = (mission_manager)this.GetComponent(typeof(mission_manager));
        fighter_script = this.gameObject.GetComponent("fighter") as fighter;
        GameObject tempCarrierObj = GameObject.Find("LiaoNing");
        carrier_script = tempCarrierObj.GetComponent("Carrier") as Carrier;
        takeoff_hints = GameObject.Find("TakeoffHints");
        thePlayer = GameObject.Find("Player");
        fuelAreaIndicator = GameObject.Find("fuelAreaIndicator");
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Contacts are ignored while the camera is in INIT or state 2.
        if (fighter_script != null)
        {
            if ((fighter_script.cameraState == cameraStates.INIT) || (fighter_script.cameraState == 2))
            {
                return;
            }
        }
        foreach (ContactPoint contact_point in collision.contacts)
        {
            // Body, wing or rudder contacts: water gives Crash(-2), and any other object except
            // connector gives Crash(-3) when the relative speed is above zero.
            if (contact_point.thisCollider.name == "body" || contact_point.thisCollider.name == "f_wing" || contact_point.thisCollider.name == "rudder")
			{
				if (contact_point.otherCollider.name == "WaterPlane")
				{
					mission_manager_script.Crash(-2);
				}
				else if (contact_point.otherCollider.name != "connector")
				{
					if (collision.relativeVelocity.magnitude > 0)
					{
						mission_manager_script.Crash(-3);
					}
				}
			}
			else if (contact_point.thisCollider.name == "f_wheel" || contact_point.thisCollider.name == "rl_wheel" || contact_point.thisCollider.name == "rr_wheel")
			{
				if (contact_point.otherCollider.name == "WaterPlane")
				{
					mission_manager_script.Crash(-2);
				}
				else if (contact_point.otherCollider.name == "roof")
				{
					if (global.Mission == 1)
					{
						mission_manager_script.SetTaskFlag(1, 0, true);
					}
					if (global.Mission == 2)
					{
						mission_manager_script.SetTaskFlag(2, 3, true);
					}
				}
			}
        }
    }

    public virtual void OnCollisionStay(Collision hit)
    {
        // Each stay contact with an unlisted object clears both parents, so the last stay callback
        // in a step decides the parent.
        if (hit.gameObject.name == "elevetor1" || hit.gameObject.name == "elevetor2" || hit.gameObject.name == "roof" || hit.gameObject.name == "takeoff_l" || hit.gameObject.name == "takeoff_r")
        {
            this.transform.parent = hit.gameObject.transform;
            thePlayer.transform.parent = hit.gameObject.transform;
        }
        else
        {
            this.transform.parent = null;
            thePlayer.transform.parent = null;
        }
    }

    public virtual void OnCollisionExit(Collision hit)
    {
        // Only leaving roof clears the parents here; the other listed objects are dropped by a
        // later stay contact with something else.
        if (hit.gameObject.name == "roof")
        {
            this.transform.parent = null;
            thePlayer.transform.parent = null;
        }
    }

    public virtual void OnTriggerEnter(Collider trigger)
    {
        int mission = global.Mission;
        switch (mission)
        {
            case 0:
                if (trigger.name == "takeoff_zone_l" || trigger.name == "takeoff_zone_r")
                {
                    // The flag check makes this run once: the first entry sets flag (0,0) and
                    // moves TaskIndex to 1.
                    if (mission_manager_script.TaskIndex == 0 && !mission_manager_script.GetTaskFlag(0, 0))
                    {
                        mission_manager_script.SetTaskFlag(0, 0, true);
                        mission_manager_script.TaskIndex = 1;
                    }
                }
                break;

            case 1:
                if (trigger.name == "landing_hookup_area")
                {
                    // Entering the hook area in mission 1 sets both landing flags and records the
                    // hook landing on the fighter and in global.
                    mission_manager_script.SetTaskFlag(1, 0, true);
                    mission_manager_script.SetTaskFlag(1, 1, true);
                    fighter_script.LandedWithHook = true;
                    global.LandedWithinHookArea = true;
                }
                break;

            case 2:
                if (trigger.name == "landing_hookup_area")
                {
                    mission_manager_script.SetTaskFlag(2, 3, true);
                    mission_manager_script.SetTaskFlag(2, 4, true);
                    fighter_script.LandedWithHook = true;
                    global.LandedWithinHookArea = true;
                }
                else if (trigger.name == "fuelArea" && fighter_script.fuelState == fuelStates.NOT_IN_FUEL)
                {
                    Vector3 direction_1 = Vector3.Normalize(fuelAreaIndicator.transform.TransformDirection(Vector3.forward));
                    Vector3 direction_2 = Vector3.Normalize(this.transform.TransformDirection(Vector3.forward));
                    if (global.g_Speed >= 1000 && global.g_Speed <= 1500)
                    {
                        if (Vector3.Dot(direction_1, direction_2) > 0.98f)
                        {
                            fighter_script.fuelState = 1;
                        }
                    }
                }
                break;

            default:
                break;

        }
    }

    public virtual void OnTriggerStay(Collider trigger)
    {
        if (global.Mission == 0)
        {
            if (trigger.name == "takeoff_zone_l" || trigger.name == "takeoff_zone_r")
            {
                // All of these must hold in the same physics step: task index 1, flag (0,0) set,
                // flag (0,1) not yet set, and the brake on.
                if (this.mission_manager_script.TaskIndex == 1 && this.mission_manager_script.GetTaskFlag(0, 0) && !this.mission_manager_script.GetTaskFlag(0, 1) && fighter_script.brakeIsOn)
                {
					Vector3 direction_1 = Vector3.Normalize(trigger.gameObject.transform.TransformDirection(Vector3.forward));
					Vector3 direction_2 = Vector3.Normalize(this.transform.TransformDirection(Vector3.forward));
					// The same 0.98 dot limit: the nose must point within about 11.5 degrees of
					// the zone's forward before that side of the carrier moves to state 1.
					if (Vector3.Dot(direction_1, direction_2) > 0.98f)
					{
						this.mission_manager_script.TaskDone();
						if (trigger.name == "takeoff_zone_l")
						{
							carrier_script.TakeOffLeftState(1);
						}
						else
						{
							carrier_script.TakeOffRightState(1);
						}
						takeoff_hints.SetActiveRecursively(false);
						this.fighter_script.demo_state = 1;
					}
                }
            }
        }
    }

    public virtual void OnTriggerExit(Collider trigger)
    {
        if (global.Mission == 0)
        {
            // Leaving a zone whose carrier state is 2 or more sets it to 3 and restarts mission 0
            // from task 0 with all its flags cleared.
            if (trigger.name == "takeoff_zone_l" && carrier_script.getTakeoffLState() >= 2)
            {
                carrier_script.TakeOffLeftState(3);
                this.mission_manager_script.ResetAllFlags(0);
                this.mission_manager_script.TaskIndex = 0;
            }
            else if (trigger.name == "takeoff_zone_r" && carrier_script.getTakeoffRState() >= 2)
            {
                carrier_script.TakeOffRightState(3);
                this.mission_manager_script.ResetAllFlags(0);
                this.mission_manager_script.TaskIndex = 0;
            }
        }
    }

    public virtual void Main()
    {
    }
}
