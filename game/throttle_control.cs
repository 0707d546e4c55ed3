/*
 * Runs the fighter's engine: throttle ramping, a four-value engine state, thrust, drag and engine
 * sounds. Update polls the HUD throttle and turns a change into a start or stop request, then
 * carries that request out. FixedUpdate moves ThrottleValue toward the goal, shapes it into
 * thrust, applies drag and hook braking, and shuts the engine off when fuel runs out. Start
 * expects three AudioSources on this object, in the order loop, start, shutdown.
 */
using UnityEngine;

[System.Serializable]
public class throttle_control : MonoBehaviour{
	public float MaxThrust = 5000;
	public Vector3 Drag = new Vector3(3, 5, 0.1f);
	private float HookBrake = 2.5f;
	
	private GameObject JetEngine;
	
	private fighter fighter_script;
	private ui_receiver hud_script;
	
	public float ThrottleValue;
	private float ThrottleGoal;
	
	public float ThrottleEffeciency = 0.01f;
	
	private float Throttle3;
	
	
	private float Thrust;
	
	private AudioSource EngineSound;
	private AudioSource EngineStart;
	private AudioSource EngineShutDown;
	
	/// <summary>
	/// Values: 0 off, 1 start requested, 2 running, 3 stop requested.
	/// </summary>
	private int EngineState;
	
	public void startEngine(bool immediate){
		if(fighter_script.fuel <= 0){
			return;
		}
		JetEngine.SetActiveRecursively(true);
		if(!immediate){
			EngineStart.pitch = 1.0f;
			EngineStart.Play();
	
			EngineSound.pitch = 1.0f;
			// The loop sound begins when the start clip ends.
			EngineSound.PlayDelayed(EngineStart.clip.length);
		}
		else{
			// An immediate start jumps the throttle straight to full.
			ThrottleValue = 1;
			ThrottleGoal = 1;
			EngineSound.pitch = 1.0f;
			EngineSound.Play();
		}
		
		EngineState = 2;
	}
	public void shutdownEngine(bool immediate){
		
		JetEngine.SetActiveRecursively(false);
		EngineSound.Stop();
		if(!immediate)
			EngineShutDown.Play();
		
		EngineState = 0;
	}
	
	// keep this in FixedUpdate
	public void  FixedUpdate(){
		// Moves ThrottleValue by ThrottleEffeciency per physics step. At 0.01, a full change from
		// 0 to 1 takes 100 steps.
		if( ThrottleValue < ThrottleGoal ){
			ThrottleValue += ThrottleEffeciency;
			if( ThrottleValue > ThrottleGoal )
				ThrottleValue = ThrottleGoal;
		} else if( ThrottleValue > ThrottleGoal ){
			ThrottleValue -= ThrottleEffeciency;
			if( ThrottleValue < ThrottleGoal )
				ThrottleValue = ThrottleGoal;
		}
		
		
		float Throttle2 = 0;
		
		
		// Response curve: quadratic up to 0.3, then linear, meeting at 0.09. Examples: 0.2 gives
		// 0.04, and 1.0 gives 0.79, so full thrust is 0.79 times MaxThrust.
		if(ThrottleValue <= 0.3f)
			Throttle2 = ThrottleValue * ThrottleValue;
		else
			Throttle2 = ThrottleValue - 0.3f + 0.09f;
		
		if(EngineStart.isPlaying)
			EngineStart.pitch = 1.0f + Throttle2*0.5f;
		else if (EngineShutDown.isPlaying)
			EngineShutDown.pitch = 1.0f;
		else{
			EngineSound.pitch = 1.0f + Throttle2*0.5f;
			EngineStart.pitch = 1.0f;
		}
		
		
		if(fighter_script.fuel > 0 && EngineState == 2){
			// The force acts along the local negative Z axis.
			Thrust = -MaxThrust*Throttle2;
			rigidbody.AddRelativeForce(0, 0, Thrust);

		}else{
			// Out of fuel while running: stops the engine with the shutdown sound.
			if(EngineState == 2)
				shutdownEngine(false);
		}
		if(@global.Mission != (int)eMission.REFUEL){
		// Drag on each local axis is local velocity times speed, so it grows with the square of
		// speed. Being hooked adds HookBrake on z. A lowered hook adds braking in proportion to
		// speed over MaxSpeed.
		Vector3 vel = transform.InverseTransformDirection(rigidbody.velocity);
		Vector3 deaccel = Drag + new Vector3(0,0,fighter_script.GetIsHooked()?HookBrake:0);
		if(fighter_script.hookIsDown){
			float newBrake = fighter_script.DeaccelerateForce*rigidbody.velocity.magnitude/fighter_script.MaxSpeed;
			deaccel.z += newBrake;
		}		
		Vector3 moveforce = -Vector3.Scale(vel, deaccel) * rigidbody.velocity.magnitude;
		rigidbody.AddForce(transform.TransformDirection(moveforce));
		}
		else if(@global.Mission == (int)eMission.REFUEL 
			&& (fighter_script.fuelState == fuelStates.NOT_IN_FUEL || fighter_script.fuelState == fuelStates.REFUEL_DONE )){
			// In the refuel mission, drag applies only while not fueling.
			Vector3 vel = transform.InverseTransformDirection(rigidbody.velocity);
			Vector3 deaccel = Drag + new Vector3(0,0,fighter_script.GetIsHooked()?HookBrake:0);
			if(fighter_script.hookIsDown){
				float newBrake = fighter_script.DeaccelerateForce*rigidbody.velocity.magnitude/fighter_script.MaxSpeed;
				deaccel.z += newBrake;
			}		
			Vector3 moveforce = -Vector3.Scale(vel, deaccel) * rigidbody.velocity.magnitude;
			rigidbody.AddForce(transform.TransformDirection(moveforce));
		}
	}
	
	// Throttle Control
	public void  Start(){
		fighter_script = gameObject.GetComponent("fighter") as fighter;
		hud_script = fighter_script.Get_HUD_Script();
		JetEngine = GameObject.Find("jet_engine");
		Component[] audioSources = GetComponents(typeof(AudioSource));
		EngineSound = audioSources[0] as AudioSource;
		EngineStart = audioSources[1] as AudioSource;
		EngineShutDown = audioSources[2] as AudioSource;
		// Starts the engine off and silent.
		shutdownEngine(true);
	}

	public void Update(){
		// The shutdown source's mute flag marks whether all three sources are muted, so the switch
		// happens once per pause or resume.
		if(Time.timeScale == 0 && EngineShutDown.mute == false){
			EngineSound.mute = true;
			EngineStart.mute = true;
			EngineShutDown.mute = true;
		}
		else if(Time.timeScale != 0 && EngineShutDown.mute == true){
			EngineSound.mute = false;
			EngineStart.mute = false;
			EngineShutDown.mute = false;
		}
		// Only throttle changes are forwarded, which keeps the start or stop request logic from
		// rerunning every frame.
		if(hud_script.Throttle != ThrottleGoal){
			OnThrottleChange(hud_script.Throttle);
		}
		if(EngineState == 1)
			startEngine(false);
		else if(EngineState == 3)
			shutdownEngine(false);
	}
	
	/// <summary>
	/// Raising the value above 0 while off requests a start. Dropping it to 0 or below while
	/// running requests a stop. The goal always follows the value.
	/// </summary>
	public void OnThrottleChange (float value ){
		if(EngineState == 0 && value > 0)	
			EngineState = 1;
		if(EngineState == 2 && value <= 0)
			EngineState = 3;
		
		ThrottleGoal = value;
	}
	public void Main(){
	}
}
