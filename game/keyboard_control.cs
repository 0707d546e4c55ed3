/*
 * Reads the keyboard to fly the fighter and to send HUD toggle commands. FixedUpdate stops all
 * flight input once a mission result is set or while the camera is still in its INIT state. It
 * calls the rudder, elevator and aileron handlers only when the fighter is not fueling and the
 * camera is MOVING. Start must run first, because every handler uses the fighter script, and the
 * HUD script, that it fetches. The elevator and aileron handlers keep a ramp value between physics
 * steps, so holding a key grows the deflection step by step.
 */
using UnityEngine;

[System.Serializable]
public class keyboard_control : MonoBehaviour{
	private fighter		fighter_script;
	private ui_receiver		hud_script;
	private Animation		anim;
	private bool		grounded = true;
	private WheelCollider		collider_f_wheel;
	private WheelCollider		collider_rl_wheel;
	private WheelCollider		collider_rr_wheel;
	private GameObject		hud_ngui;
	private GameObject		hud_panel;
	private bool		hud_initialied = false; 
	/// <summary>
	/// Ramp state kept between physics steps. Its sign is the last direction, and its size grows by
	/// 0.1 per held step.
	/// </summary>
	private float rec_elevetorUpDown = 0.0f;
	private float rec_rollLR = 0.0f;
	// Use this for initialization
	public void Start() {
		fighter_script = gameObject.GetComponent("fighter") as fighter;
		hud_script = fighter_script.Get_HUD_Script();
		anim = fighter_script.GetAnimation();
		collider_f_wheel = fighter_script.Get_collider_f_wheel();
		collider_rl_wheel = fighter_script.Get_collider_rl_wheel();
		collider_rr_wheel = fighter_script.Get_collider_rr_wheel();
	}
	
	/// <summary>
	/// Shares the global pedal ownership flags with the HUD: 1 means the keyboard holds that pedal
	/// and -1 means it is free. A key only takes a pedal that is free or already held by the
	/// keyboard. Releasing the key sends the Up message and frees the pedal. A pedal held down on
	/// the HUD still adds to the sum.
	/// </summary>
	public void RudderControl() {
		if(fighter_script.cameraState != cameraStates.MOVING){return;}
		var leftRight = 0;
		// Left Shift turns these same keys into roll input (see AileronControl), so the rudder
		// ignores them while it is held.
		if ( (Input.GetKey (KeyCode.LeftArrow) || Input.GetKey (KeyCode.A)) && !Input.GetKey(KeyCode.LeftShift)){
			if(global.g_LPedalControledBy == -1 || global.g_LPedalControledBy == 1){
				leftRight -= 1;
				hud_script.SendMessage("LeftPedalDown", true, SendMessageOptions.DontRequireReceiver);  
				global.g_LPedalControledBy = 1;
			}
		}
		else{
			if(global.g_LPedalControledBy == 1){
				hud_script.SendMessage("LeftPedalUp", true, SendMessageOptions.DontRequireReceiver);
				global.g_LPedalControledBy = -1;
			}
			else if(hud_script.IsLeftPedalDown){
				leftRight -= 1;
			}
		}
		if ( (Input.GetKey (KeyCode.RightArrow) || Input.GetKey (KeyCode.D)) && !Input.GetKey(KeyCode.LeftShift)){
			if(global.g_RPedalControledBy == -1 || global.g_RPedalControledBy == 1){
				leftRight += 1;
				hud_script.SendMessage("RightPedalDown", true, SendMessageOptions.DontRequireReceiver);  
				global.g_RPedalControledBy = 1;
			}
		}
		else{
			if(global.g_RPedalControledBy == 1){
				hud_script.SendMessage("RightPedalUp", true, SendMessageOptions.DontRequireReceiver);
				global.g_RPedalControledBy = -1;
			}
			else if(hud_script.IsRightPedalDown){
				leftRight += 1;
			}
		}
		if(global.g_LPedalControledBy == 1 || global.g_RPedalControledBy == 1 || global.g_RPedalControledBy == -1){
			fighter_script.RudderTurnLeftRight(leftRight);
		}
	}
	
	public void ElevetorControl() {
		int upDown = 0;
		if ( Input.GetKey (KeyCode.UpArrow) || Input.GetKey (KeyCode.W)) {
			upDown += 1;
		}
		// If both Up and Down are held, they cancel to 0, which resets the ramp below.
		if ( Input.GetKey (KeyCode.DownArrow) || Input.GetKey (KeyCode.S)) {
			upDown -= 1;
		}
		// Worked ramp: holding Up gives 0.1, 0.2, 0.3 on successive steps, and reversing jumps
		// straight to -0.1. The cap is checked before the add, so the value can pass 1 for one
		// step before it is set back to 1.0.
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
		// Direction comes from upDown, and the ramp supplies only the magnitude.
		fighter_script.ElevetorUpDown(upDown, Mathf.Abs(rec_elevetorUpDown));
	}
	
	/// <summary>
	/// Roll reacts only while Left Shift is held, using the same arrow and A/D keys that steer the
	/// rudder otherwise.
	/// </summary>
	public void  AileronControl() {
		int leftRight = 0;
		if ( Input.GetKey (KeyCode.RightArrow) ||  Input.GetKey (KeyCode.D)) {
			if(Input.GetKey (KeyCode.LeftShift)){
				leftRight += 1;
			}
		}
		if ( Input.GetKey (KeyCode.LeftArrow) ||  Input.GetKey (KeyCode.A)) {
			if(Input.GetKey (KeyCode.LeftShift)){
				leftRight -= 1;
			}
		}
			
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
		fighter_script.AileronLeftRight(leftRight, Mathf.Abs(rec_rollLR));
	}
	
	/// <summary>
	/// Key-up events last one rendered frame, so they are read here rather than in FixedUpdate.
	/// </summary>
	public void Update(){
		if(!hud_initialied){
			hud_ngui = GameObject.Find("HUD_NGUI");
			hud_panel = GameObject.Find("HUD_NGUI/UI Root (2D)/Camera/Anchor/Panel");
			// Retries each frame until both HUD objects exist. The frame that finds them returns
			// before reading any key.
			hud_initialied = (hud_ngui != null && hud_panel != null);
			return;
		}
		
		if(Input.GetKeyUp (KeyCode.G)){
			hud_ngui.SendMessage("GearUpDown", true, SendMessageOptions.DontRequireReceiver); 
		}
		if(Input.GetKeyUp (KeyCode.H)){
			hud_ngui.SendMessage("HookUpDown", true, SendMessageOptions.DontRequireReceiver);  
		}
		if(Input.GetKeyUp (KeyCode.B)){
			hud_ngui.SendMessage("BrakeOnOff", true, SendMessageOptions.DontRequireReceiver);
		}
		if(Input.GetKeyUp (KeyCode.Escape)){
			hud_panel.SendMessage("showPauseMenu", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// keep this in FixedUpdate
	public void  FixedUpdate() {
		// grounded is refreshed from the fighter each step, before the fuel and camera checks.
		if(global.MissionCompleted != 0 || fighter_script.cameraState == cameraStates.INIT){return;}
		grounded = fighter_script.grounded;
		if( fighter_script.fuelState == fuelStates.NOT_IN_FUEL || fighter_script.fuelState == fuelStates.REFUEL_DONE){
			if(fighter_script.cameraState == cameraStates.MOVING){
				RudderControl();
				ElevetorControl();
				AileronControl();
			}
		}
	}
	
	public void Main(){
	}
}
