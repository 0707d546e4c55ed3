/*
 * Flies the fighter by device tilt and by HUD pedal touches. Start takes the current forward tilt,
 * clamped to -0.9..-0.1, as neutral, with a band of plus or minus 0.4 around it. FixedUpdate
 * remaps the accelerometer axes each physics step. While the camera is MOVING, it either runs the
 * rudder, elevator and aileron handlers, or, under the fuel elevator lock, passes raw z tilt to
 * the fighter's fuel alignment. Elevator and roll use the same 0.1-step ramp as the keyboard
 * handlers but send the signed value.
 */
using UnityEngine;

[System.Serializable]
public class touch_control : MonoBehaviour
{
	public float ElevetorSensitive = 0.5f;
	public float AileronSensitive = 0.5f;
	
	private fighter		fighter_script;
	private ui_receiver		hud_script;
	private accelerometer		accelerometer_script;
	private Animation		anim;
	private bool		grounded = true;
	private WheelCollider		collider_f_wheel;
	private WheelCollider		collider_rl_wheel;
	private WheelCollider		collider_rr_wheel;
	
	private float start_dir_x;
	private float max_dir_x;
	private float min_dir_x;
	private float dir_x_range = 0.4f;
	
	private Vector3 acc_dir;
	
	private float rec_elevetorUpDown = 0.0f;
	private float rec_rollLR = 0.0f;
	// Use this for initialization
	public void Start() {
		fighter_script = gameObject.GetComponent("fighter") as fighter;
		hud_script = fighter_script.Get_HUD_Script();
		accelerometer_script = gameObject.GetComponent("accelerometer") as accelerometer;
		anim = fighter_script.GetAnimation();
		collider_f_wheel = fighter_script.Get_collider_f_wheel();
		collider_rl_wheel = fighter_script.Get_collider_rl_wheel();
		collider_rr_wheel = fighter_script.Get_collider_rr_wheel();
		
		// Neutral comes from how the device is held when the scene starts.
		start_dir_x = Mathf.Clamp (Input.acceleration.y, -0.9f, -0.1f);
		max_dir_x = start_dir_x + dir_x_range;
		min_dir_x = start_dir_x - dir_x_range;
		
	
	}
	
	
	
	public void RudderControl() {
		int leftRight = 0;
		Debug.Log( "tap: hud_script.IsLeftPedalDown=" +hud_script.IsLeftPedalDown + "; hud_script.IsRightPedalDown=" + hud_script.IsRightPedalDown);
		// Touch pedals steer only while the keyboard holds neither pedal, which means both flags
		// are -1.
		if(global.g_RPedalControledBy == -1 && global.g_LPedalControledBy == -1){
			if(hud_script.IsLeftPedalDown)
				leftRight -= 1;
			if(hud_script.IsRightPedalDown)
				leftRight += 1;
			
			fighter_script.RudderTurnLeftRight(leftRight);
		}
	}
	
	public void ElevetorControl(Vector3 dir) {
		int upDown = 0;
		float pitchSpeedDelta = 0;
		float pitchDelta = 0;
		
		// For positive z, x is shifted by -1 before being compared with the neutral value.
		float newDirX = (dir.z <= 0)?dir.x:(-1.0f+dir.x);
		// Truncates toward zero to one decimal: -0.75 becomes -0.7. Only the speed term uses this
		// value, while pitchDelta keeps the exact tilt.
		int newDirX10 = (int)(newDirX*10.0f);
		float newDirX1 = newDirX10;
		newDirX1 = newDirX1/10.0f;
		// Example with neutral -0.5 and tilt -0.75: upDown is +1 and the rounded tilt is -0.7.
		// Speed is 0.2 squared times 0.5, which is 0.02, and pitchDelta is 0.25/0.4, or 0.625.
		// Beyond the band, speed is fixed at 0.08 and pitchDelta at 1.
		if(newDirX<start_dir_x){
			upDown += 1;
			if(newDirX>=min_dir_x){
				pitchSpeedDelta = Mathf.Abs(newDirX1-start_dir_x);
				pitchSpeedDelta = pitchSpeedDelta*pitchSpeedDelta * ElevetorSensitive;
				pitchDelta = Mathf.Abs(newDirX-start_dir_x)/dir_x_range;
			}
			else{
				pitchSpeedDelta = dir_x_range*dir_x_range * ElevetorSensitive;
				pitchDelta = 1;
			}
		}
		if(newDirX>start_dir_x){
			upDown -= 1;
			if(newDirX<=max_dir_x){
				pitchSpeedDelta = Mathf.Abs(newDirX1-start_dir_x);
				pitchSpeedDelta = pitchSpeedDelta*pitchSpeedDelta * ElevetorSensitive;
				pitchDelta = Mathf.Abs(newDirX-start_dir_x)/dir_x_range;
			}
			else{
				pitchSpeedDelta = dir_x_range*dir_x_range * ElevetorSensitive;
				pitchDelta = 1;
			}
		}
		
		if(upDown>0){
			if(rec_elevetorUpDown <=0)
				rec_elevetorUpDown = 0.1f;
			else if(rec_elevetorUpDown >= 1)
				rec_elevetorUpDown = 1.0f;
			else
				rec_elevetorUpDown += 0.1f;
		}
		else if(upDown<0){
			if(rec_elevetorUpDown >=0)
				rec_elevetorUpDown = -0.1f;
			else if(rec_elevetorUpDown <= -1)
				rec_elevetorUpDown = -1.0f;
			else
				rec_elevetorUpDown -= 0.1f;
		}
		else{
			rec_elevetorUpDown = 0;
		}
		fighter_script.ElevetorLinearUpDown(rec_elevetorUpDown, pitchSpeedDelta, pitchDelta);
	}
	
	public void FuelElevetionUpDown(object upDown){
		Debug.Log("fighter_script.setFuelAlignUpDown(upDown):"+upDown);
		fighter_script.setFuelAlignUpDown(upDown);
	}
	
	public void  AileronControl(Vector3 dir) {
		int leftRight = 0;
		float rollSpeed = 0;
		float rollDelta = 0;
		if(dir.y>0)
			leftRight += 1;
		if(dir.y<0)
			leftRight -= 1;
		
		// Example: a y tilt of 0.3 gives a roll speed of 0.15 at the default sensitivity.
		rollDelta = Mathf.Abs(dir.y);
		rollSpeed = rollDelta*AileronSensitive;
			
		
		if(leftRight>0){
			if(rec_rollLR <=0)
				rec_rollLR = 0.1f;
			else if(rec_rollLR >= 1)
				rec_rollLR = 1.0f;
			else
				rec_rollLR += 0.1f;
		}
		else if(leftRight<0){
			if(rec_rollLR >=0)
				rec_rollLR = -0.1f;
			else if(rec_rollLR <= -1)
				rec_rollLR = -1.0f;
			else
				rec_rollLR -= 0.1f;
		}
		else{
			rec_rollLR = 0;
		}
		fighter_script.AileronLinearLeftRight(rec_rollLR, rollSpeed, rollDelta, dir.y);
	}
	
	// keep this in FixedUpdate
	public void  FixedUpdate() {
		if(global.MissionCompleted != 0 || fighter_script.cameraState == cameraStates.INIT){return;}
		
		// Get accelerometer input and remap x and y axes
		
		Vector3 acceleration = Input.acceleration; 
		// Remaps the axes so that x holds forward tilt and y holds inverted sideways tilt.
		acc_dir.x = acceleration.y;
     	acc_dir.y = -acceleration.x;
     	acc_dir.z = acceleration.z;
		grounded = fighter_script.grounded;
		
		if(fighter_script.cameraState == cameraStates.MOVING){
			if( fighter_script.fuelState == fuelStates.NOT_IN_FUEL || fighter_script.fuelState == fuelStates.REFUEL_DONE){
				RudderControl();
				ElevetorControl(acc_dir);
				AileronControl(acc_dir);
			}
			else if(fighter_script.fuelState == fuelStates.LOCK_ELEVETOR_DOWN){
				// While the elevator is locked for fueling, raw z tilt drives the fuel alignment
				// instead.
				FuelElevetionUpDown(acceleration.z);
			}
		}
   	}
	
	public void Main(){
	}
}
