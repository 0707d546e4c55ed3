/*
 * Runs the player aircraft in a Unity scene. Awake and Start find scene objects, wheel colliders,
 * sounds and animation clips by name or by component order. FixedUpdate then runs each physics
 * step. It works out speed and altitude, applies lift and stall forces, handles the carrier hook
 * cable, steps an in-air refueling sequence keyed on fuelState, burns fuel, and keeps brake, gear
 * and hook in step with the HUD script's flags. The control-surface methods (rudder, elevator,
 * aileron and their linear variants) are public entry points that this class never calls itself;
 * each animates its surface and adds torque only while airborne. Speed, altitude, grounded state
 * and timer are published to @global fields.
 */
using System;

[System.Serializable]
public class fighter : UnityEngine.MonoBehaviour
{
	public float GroundTurnAngle;
	
	public float PitchForce;
	
	public float RollForce;
	
	public float RollSpeed;
	
	public float YawForce;
	
	/// <summary>
	/// Multiplier on the aircraft's weight, used as lift once speed passes 80 percent of MaxSpeed
	/// (see FixedUpdate).
	/// </summary>
	public float ElevetionForceRatio;
	
	public float BrakeForce;
	
	public float DeaccelerateForce;
	
	/// <summary>
	/// Compared against the speed reading, not raw velocity; at or below it FixedUpdate adds
	/// StallElevetionForce.
	/// </summary>
	public int StallSpeed;
	
	public UnityEngine.Vector3 StallElevetionForce;
	
	/// <summary>
	/// Converts forward velocity into the speed reading: with 5, a forward velocity of 120 reads as
	/// 600.
	/// </summary>
	public int SpeedAdjustmentFactor;
	
	public float MaxSpeed;
	
	public bool LandedWithHook;
	
	/// <summary>
	/// Fuel level from 0 (empty) to 1 (full); FixedUpdate clamps burn at 0 and refueling at 1, and
	/// the HUD fuel bar shows it.
	/// </summary>
	public float fuel;
	
	public float fuelConsumption;
	
	/// <summary>
	/// Refuel sequence state: FixedUpdate handles 1, LOCK_ELEVETOR_DOWN, 3 and 4 in turn, and any
	/// other value falls through to the normal flight branch.
	/// </summary>
	public int fuelState;
	
	private UnityEngine.GameObject fuelArea;
	
	private UnityEngine.GameObject fuelConnector;
	
	private UnityEngine.GameObject fuelAreaIndicator;
	
	private UnityEngine.GameObject fuelConnectorIndicator;
	
	private UnityEngine.GameObject theCarrier;
	
	private UnityEngine.GameObject thePlayer;
	
	private ui_receiver hud_script;
	
	private CameraControl camera_script;
	
	private UnityEngine.GameObject body;
	
	private UnityEngine.Animation anim;
	
	private UnityEngine.Transform stall_pullup_point;
	
	private UnityEngine.WheelCollider collider_f_wheel;
	
	private UnityEngine.WheelCollider collider_rl_wheel;
	
	private UnityEngine.WheelCollider collider_rr_wheel;
	
	private UnityEngine.GameObject gearUp;
	
	private UnityEngine.GameObject gearDown;
	
	private UnityEngine.GameObject brakeOn;
	
	private UnityEngine.GameObject hookUp;
	
	private UnityEngine.GameObject hookDown;
	
	private UnityEngine.GameObject brakeOff;
	
	private UnityEngine.Transform unistorm_transform;
	
	private UnityEngine.GameObject water_plane;
	
	/// <summary>
	/// Its world position is measured against the arrestor cable's anchor each physics step to
	/// decide whether the cable is caught.
	/// </summary>
	public UnityEngine.GameObject hook;
	
	private UnityEngine.GameObject ac_hookup_cable;
	
	private UnityEngine.LineRenderer ac_hookup_cable_renderer;
	
	/// <summary>
	/// Rest endpoint of the cable line in the cable parent's local space, used both for drawing and
	/// as the catch threshold.
	/// </summary>
	private UnityEngine.Vector3 ac_hookup_cable_dft_pos;
	
	private UnityEngine.Vector3 ac_hookup_cable_pos;
	
	private bool isHooked;
	
	private UnityEngine.AudioSource EngineStartSound;
	
	private UnityEngine.AudioSource EngineOnSound;
	
	private UnityEngine.AudioSource EngineStopSound;
	
	private UnityEngine.AudioSource GearUpDownSound;
	
	private UnityEngine.AudioSource FrictionSound;
	
	private UnityEngine.AudioSource OceanSound;
	
	private UnityEngine.AudioSource ByPassSound;
	
	public int cameraState = 0;
	
	public bool grounded = true;
	
	public bool brakeIsOn = true;
	
	public bool gearIsDown = true;
	
	public bool hookIsDown = false;
	
	/// <summary>
	/// Animation states from -3 to 3 for the rudder, elevator and ailerons, advanced by the
	/// matching control methods below.
	/// </summary>
	public int rudderState = 0;
	
	public int elevetorState = 0;
	
	public int aileronState = 0;
	
	public int speed = 0;
	
	public int altitude = 0;
	
	/// <summary>
	/// Countdown in seconds, lowered every frame in Update and never below 0.
	/// </summary>
	public float timer = 0.0f;
	
	public bool closeToTankAircraft = false;
	
	public UnityEngine.GameObject il78;
	
	private UnityEngine.GameObject throttle;
	
	/// <summary>
	/// Any nonzero value makes FixedUpdate return right after setting sound volumes.
	/// </summary>
	public int demo_state = 0;
	
	private mission_manager missionManager;
	
	/// <summary>
	/// Local z speed of the back-and-forth drift while locked behind the tanker; its sign flips at
	/// fuelBackThreshold and fuelForthThreshold.
	/// </summary>
	private float fuelBackForthSpeed = -10F;
	
	private float fuelBackThreshold = 80F;
	
	private float fuelForthThreshold = 100F;
	
	private int fuelAlignUpDown = 0;
	
	private float[] fuelYAlignmentValues = new float[]{-1.0F, -1.0F, -1.0F, -1.0F};
	
	/// <summary>
	/// Defaults for the tuning fields. Unity applies serialized inspector values after
	/// construction, so these only hold where the component has no stored value. The cable endpoint
	/// starts at the rest position for both the rest copy and the working copy.
	/// </summary>
	public fighter() : base()
	{
		this.GroundTurnAngle = 20.0F;
		this.PitchForce = 3000.0F;
		this.RollForce = 3000.0F;
		this.RollSpeed = 20.0F;
		this.YawForce = 3000.0F;
		this.ElevetionForceRatio = 50.0F;
		this.BrakeForce = 200.0F;
		this.StallSpeed = 200;
		this.StallElevetionForce = new UnityEngine.Vector3(0, 500.0F, 0);
		this.SpeedAdjustmentFactor = 5;
		this.MaxSpeed = 1000.0F;
		this.fuel = 1.0F;
		this.fuelConsumption = 0.1F;
		this.ac_hookup_cable_dft_pos = new UnityEngine.Vector3(2.25F, 0.05F, -48);
		this.ac_hookup_cable_pos = new UnityEngine.Vector3(2.25F, 0.05F, -48);
	}
	
	/// <summary>
	/// Finds every dependency by scene object name or by component order, and a missing object
	/// throws here. Order inside matters: hud_script, anim and the gear and hook indicator objects
	/// must be assigned before InitGearUpDown and InitHookUpDown run near the end.
	/// </summary>
	public virtual void Awake()
	{
		this.theCarrier = UnityEngine.GameObject.Find("AircraftCarrierLiaoNing");
		this.hud_script = (ui_receiver) UnityEngine.GameObject.Find("HUD_NGUI").GetComponent("ui_receiver");
		this.body = UnityEngine.GameObject.Find("fighter_model");
		// The sounds are taken by position in the component list, so this object needs at least
		// five AudioSources, in the order start, running, stop, gear and friction.
		UnityEngine.Component[] audioSources = this.GetComponents(typeof(UnityEngine.AudioSource));
		this.EngineStartSound = ((UnityEngine.AudioSource) audioSources[0]);
		this.EngineOnSound = ((UnityEngine.AudioSource) audioSources[1]);
		this.EngineStopSound = ((UnityEngine.AudioSource) audioSources[2]);
		this.GearUpDownSound = ((UnityEngine.AudioSource) audioSources[3]);
		this.FrictionSound = ((UnityEngine.AudioSource) audioSources[4]);
		this.stall_pullup_point = this.transform.Find("stall_pullup_point");
		this.collider_f_wheel = (UnityEngine.WheelCollider) UnityEngine.GameObject.Find("f_wheel").GetComponent(typeof(UnityEngine.WheelCollider));
		this.collider_rl_wheel = (UnityEngine.WheelCollider) UnityEngine.GameObject.Find("rl_wheel").GetComponent(typeof(UnityEngine.WheelCollider));
		this.collider_rr_wheel = (UnityEngine.WheelCollider) UnityEngine.GameObject.Find("rr_wheel").GetComponent(typeof(UnityEngine.WheelCollider));
		this.gearUp = UnityEngine.GameObject.Find("gear_up");
		this.gearDown = UnityEngine.GameObject.Find("gear_down");
		this.brakeOn = UnityEngine.GameObject.Find("brake_on");
		this.brakeOff = UnityEngine.GameObject.Find("brake_off");
		this.hookUp = UnityEngine.GameObject.Find("hook_up");
		this.hookDown = UnityEngine.GameObject.Find("hook_down");
		this.unistorm_transform = UnityEngine.GameObject.Find("UniStormMobile_JavaScript").transform;
		this.water_plane = UnityEngine.GameObject.Find("WaterPlane");
		this.thePlayer = UnityEngine.GameObject.Find("Player");
		// In missions 1 and 2 the Player object carries two AudioSources (ocean, then bypass).
		// Otherwise only the ocean sound is used and ByPassSound stays null, which FixedUpdate
		// checks before setting its volume.
		if(@global.Mission == 1 || @global.Mission == 2)
		{
			UnityEngine.Component[] playerAudioSources = this.thePlayer.GetComponents(typeof(UnityEngine.AudioSource));
			this.OceanSound = (UnityEngine.AudioSource) playerAudioSources[0];
			this.ByPassSound = (UnityEngine.AudioSource) playerAudioSources[1];
		}
		else
		{
			this.OceanSound = (UnityEngine.AudioSource) this.thePlayer.GetComponent(typeof(UnityEngine.AudioSource));
			this.ByPassSound = null;
		}
		
		this.camera_script = (CameraControl) this.thePlayer.GetComponent("CameraControl");
		this.camera_script.target = this.transform;
		this.cameraState = cameraStates.INIT;
		this.anim = (UnityEngine.Animation) this.body.GetComponent(typeof(UnityEngine.Animation));
		// Each surface group gets its own animation layer: left aileron 10, right aileron 9,
		// elevator 8, flaps 7 and 6, gear 5, rudder 4, hook 3. Play and CrossFade stop or fade out
		// other clips on the same layer, so separate layers let all surfaces animate together.
		// Deflection clips play once and neutral clips loop.
		this.anim.wrapMode = UnityEngine.WrapMode.Loop;
		this.anim["aileron_left_up"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["aileron_left_down"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["aileron_left_neutral"].wrapMode = UnityEngine.WrapMode.Loop;
		this.anim["aileron_left_up"].layer = 10;
		this.anim["aileron_left_down"].layer = 10;
		this.anim["aileron_left_neutral"].layer = 10;
		this.anim.Play("aileron_left_neutral");
		this.anim["aileron_right_up"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["aileron_right_neutral"].wrapMode = UnityEngine.WrapMode.Loop;
		this.anim["aileron_right_down"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["aileron_right_up"].layer = 9;
		this.anim["aileron_right_neutral"].layer = 9;
		this.anim["aileron_right_down"].layer = 9;
		this.anim.Play("aileron_right_neutral");
		this.anim["elevetor_up"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["elevetor_neutral"].wrapMode = UnityEngine.WrapMode.Loop;
		this.anim["elevetor_down"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["elevetor_up"].layer = 8;
		this.anim["elevetor_neutral"].layer = 8;
		this.anim["elevetor_down"].layer = 8;
		this.anim.Play("elevetor_neutral");
		this.anim["flaps_left_up"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["flaps_left_neutral"].wrapMode = UnityEngine.WrapMode.Loop;
		this.anim["flaps_left_down"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["flaps_left_up"].layer = 7;
		this.anim["flaps_left_neutral"].layer = 7;
		this.anim["flaps_left_down"].layer = 7;
		this.anim.Play("flaps_left_neutral");
		this.anim["flaps_right_up"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["flaps_right_neutral"].wrapMode = UnityEngine.WrapMode.Loop;
		this.anim["flaps_right_down"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["flaps_right_up"].layer = 6;
		this.anim["flaps_right_neutral"].layer = 6;
		this.anim["flaps_right_down"].layer = 6;
		this.anim.Play("flaps_right_neutral");
		this.anim["gear_up_down"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["gear_up_down"].layer = 5;
		// Puts the gear in its starting down pose at once, without the gear sound.
		this.InitGearUpDown(this.gearIsDown);
		this.anim["rudder_turn_left"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["rudder_turn_right"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["rudder_neutral"].wrapMode = UnityEngine.WrapMode.Loop;
		this.anim["rudder_turn_left"].layer = 4;
		this.anim["rudder_turn_right"].layer = 4;
		this.anim["rudder_neutral"].layer = 4;
		this.anim.Play("rudder_neutral");
		this.anim["hook_up_down"].wrapMode = UnityEngine.WrapMode.Once;
		this.anim["hook_up_down"].layer = 3;
		// The hook always starts raised.
		this.InitHookUpDown(false);
		this.missionManager = (mission_manager) this.gameObject.GetComponent("mission_manager");
		@global.MissionCompleted = 0;
		keyboard_control keyboardControl = (keyboard_control) this.gameObject.GetComponent("keyboard_control");
		touch_control touchControl = (touch_control) this.gameObject.GetComponent("touch_control");
		// Desktop platforms get keyboard control and iPhone or Android get touch control; on any
		// other platform both components keep their current enabled state.
		if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsWebPlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXWebPlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer)
		{
			keyboardControl.enabled = true;
			touchControl.enabled = false;
		}
		else
		{
			if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
			{
				keyboardControl.enabled = false;
				touchControl.enabled = true;
			}
		}
	}
	
	public virtual void Start()
	{
		this.fuelArea = UnityEngine.GameObject.Find("fuelArea");
		this.fuelAreaIndicator = UnityEngine.GameObject.Find("fuelAreaIndicator");
		this.fuelConnector = UnityEngine.GameObject.Find("connector");
		this.fuelConnectorIndicator = UnityEngine.GameObject.Find("indicator");
		if(@global.Mission > 0)
		{
			this.ac_hookup_cable = UnityEngine.GameObject.Find("cable1");
			this.ac_hookup_cable_renderer = (UnityEngine.LineRenderer) this.ac_hookup_cable.GetComponent("LineRenderer");
		}
	}
	
	public virtual UnityEngine.GameObject GetBody()
	{
		return this.body;
	}
	
	public virtual UnityEngine.Animation GetAnimation()
	{
		return this.anim;
	}
	
	public virtual UnityEngine.WheelCollider Get_collider_f_wheel()
	{
		return this.collider_f_wheel;
	}
	
	public virtual UnityEngine.WheelCollider Get_collider_rl_wheel()
	{
		return this.collider_rl_wheel;
	}
	
	public virtual UnityEngine.WheelCollider Get_collider_rr_wheel()
	{
		return this.collider_rr_wheel;
	}
	
	public virtual ui_receiver Get_HUD_Script()
	{
		return this.hud_script;
	}
	
	/// <summary>
	/// All three wheel colliders are switched together, and InitGearUpDown calls this to match the
	/// gear state it sets.
	/// </summary>
	public virtual void SetGearColliderState(bool IsGearDown)
	{
		this.collider_f_wheel.enabled = IsGearDown;
		this.collider_rr_wheel.enabled = IsGearDown;
		this.collider_rl_wheel.enabled = IsGearDown;
	}
	
	/// <summary>
	/// Sets the gear pose at once instead of animating it. Clip time 0 is the gear-down pose and
	/// the clip end is gear-up. For gear down the clip starts at 0 playing backward, and for gear
	/// up it starts at its end playing forward, so either way it stops where it begins.
	/// GearUpDown(true) then only updates the indicator objects, with no sound.
	/// </summary>
	public virtual void InitGearUpDown(bool IsGearDown)
	{
		this.hud_script.IsGearDown = IsGearDown;
		this.gearIsDown = IsGearDown;
		if(this.gearIsDown)
		{
			this.anim["gear_up_down"].time = 0;
			this.anim["gear_up_down"].speed = -1;
		}
		else
		{
			this.anim["gear_up_down"].time = this.anim["gear_up_down"].length;
			this.anim["gear_up_down"].speed = 1;
		}
		
		this.anim.Play("gear_up_down");
		this.SetGearColliderState(this.gearIsDown);
		this.GearUpDown(true);
	}
	
	/// <summary>
	/// Mirror of InitGearUpDown with the opposite clip mapping: hook_up_down starts at the hook-up
	/// pose and ends at the hook-down pose.
	/// </summary>
	public virtual void InitHookUpDown(bool IsHookDown)
	{
		this.hud_script.IsHookDown = IsHookDown;
		this.hookIsDown = IsHookDown;
		if(IsHookDown)
		{
			this.anim["hook_up_down"].time = this.anim["hook_up_down"].length;
			this.anim["hook_up_down"].speed = 1;
		}
		else
		{
			this.anim["hook_up_down"].time = 0;
			this.anim["hook_up_down"].speed = -1;
		}
		
		this.anim.Play("hook_up_down");
		this.HookUpDown(true);
	}
	
	/// <summary>
	/// Counts the timer down by frame time and clamps it at 0, so 0.3 minus a 0.5 s frame becomes
	/// 0. It then publishes whole seconds truncated, so 2.9 shows as 2.
	/// </summary>
	public virtual void Update()
	{
		this.timer -= UnityEngine.Time.deltaTime;
		if(!(this.timer >= 0))
		{
			this.timer = 0;
		}
		
		@global.g_Timer = (int) this.timer;
		// The camera update is split between Update and FixedUpdate. It runs here only when the
		// player object has no parent and the aircraft is airborne; FixedUpdate covers the
		// opposite case, so exactly one of them updates the camera in any given state.
		if(this.thePlayer.transform.parent == null && !this.grounded)
		{
			this.camera_script.UpdateCamera();
		}
	}
	
	/// <summary>
	/// Convert.ToInt32 gives 0 for null, rounds fractional numbers, and throws on values it cannot
	/// convert.
	/// </summary>
	public virtual void setFuelAlignUpDown(System.Object upDown)
	{
		this.fuelAlignUpDown = System.Convert.ToInt32(upDown);
	}
	
	/// <summary>
	/// FixedUpdate resets this to false and recomputes it each physics step, so it reflects only
	/// the most recent step.
	/// </summary>
	public virtual bool GetIsHooked()
	{
		return this.isHooked;
	}
	
	/// <summary>
	/// Runs each physics step in a fixed order: sound volumes, the demo early return, the grounded
	/// and hook-cable checks, then exactly one branch of the refuel chain (state 1,
	/// LOCK_ELEVETOR_DOWN, 3, 4, or normal flight). After that come world following, brake, gear
	/// and hook sync, the camera and fuel burn. Time.deltaTime here is the fixed step length.
	/// </summary>
	public virtual void FixedUpdate()
	{
		float forward_speed = 0;
		float altitude_factor = 0;
		float speed_percent = 0;
		// Volumes are reapplied every step, so changes to @global.g_SoundVolume take effect at
		// once; the ocean runs at half volume.
		this.EngineStartSound.volume = @global.g_SoundVolume;
		this.EngineOnSound.volume = @global.g_SoundVolume;
		this.EngineStopSound.volume = @global.g_SoundVolume;
		this.GearUpDownSound.volume = @global.g_SoundVolume;
		this.FrictionSound.volume = @global.g_SoundVolume;
		this.OceanSound.volume = @global.g_SoundVolume * 0.5F;
		if(this.ByPassSound != null)
		{
			this.ByPassSound.volume = @global.g_SoundVolume;
		}
		
		// A nonzero demo_state skips everything below: forces, cable, HUD sync, camera and fuel
		// burn.
		if(this.demo_state != 0)
		{
			return ;
		}
		
		// Grounded if any one of the three wheels touches a surface.
		this.grounded = this.collider_f_wheel.isGrounded || this.collider_rl_wheel.isGrounded || this.collider_rr_wheel.isGrounded;
		// Clears the hook-landing flag and its global copy once the aircraft is airborne above
		// altitude 50. The altitude used is the one computed on an earlier step.
		if(!this.grounded && this.LandedWithHook && this.altitude > 50)
		{
			this.LandedWithHook = @global.LandedWithinHookArea = false;
		}
		
		this.isHooked = false;
		if(this.hook != null && this.ac_hookup_cable != null)
		{
			if(this.LandedWithHook && this.hookIsDown)
			{
				// Expresses the offset from the cable anchor to the hook in the axes of the
				// cable's parent. MultiplyVector applies rotation and scale but not translation,
				// which suits an offset vector.
				this.ac_hookup_cable_pos = this.ac_hookup_cable.transform.parent.worldToLocalMatrix.MultiplyVector(this.hook.transform.position - this.ac_hookup_cable.transform.position);
				// The cable counts as caught only if the hook is at least as far away as the rest
				// endpoint and its z is not above -48, that is, pulled back past the rest point.
				// Otherwise the endpoint snaps back to rest. Example: offset (2, 0, -50) has
				// squared length 2504, above about 2309 for rest, and -50 is not above -48, so the
				// line stretches to the hook and isHooked becomes true.
				if(this.ac_hookup_cable_pos.sqrMagnitude < this.ac_hookup_cable_dft_pos.sqrMagnitude || this.ac_hookup_cable_pos.z > this.ac_hookup_cable_dft_pos.z)
				{
					this.ac_hookup_cable_renderer.SetPosition(1, this.ac_hookup_cable_dft_pos);
				}
				else
				{
					this.ac_hookup_cable_renderer.SetPosition(1, this.ac_hookup_cable_pos);
					this.isHooked = true;
				}
			}
			else
			{
				this.ac_hookup_cable_renderer.SetPosition(1, this.ac_hookup_cable_dft_pos);
			}
		}
		
		// State 1 starts docking. The throttle control is found once and cached, then hidden. The
		// fuel area markers go inactive, gravity and velocity are removed, and the fighter is
		// parented to il78 so it moves with the tanker. The next step handles LOCK_ELEVETOR_DOWN.
		if(this.fuelState == 1)
		{
			if(this.throttle == null)
			{
				this.throttle = UnityEngine.GameObject.Find("Throttle");
			}
			
			this.throttle.SetActiveRecursively(false);
			this.fuelArea.active = false;
			this.fuelAreaIndicator.active = false;
			this.rigidbody.useGravity = false;
			this.rigidbody.velocity = UnityEngine.Vector3.zero;
			this.gameObject.transform.parent = this.il78.transform;
			this.fuelState = fuelStates.LOCK_ELEVETOR_DOWN;
		}
		else
		{
			// While locked, velocity is zeroed every step and rotation and height ease toward the
			// tanker-relative target. Each step covers a deltaTime fraction of the remaining gap,
			// so a 0.02 s step closes 2 percent.
			if(this.fuelState == fuelStates.LOCK_ELEVETOR_DOWN)
			{
				this.rigidbody.velocity = UnityEngine.Vector3.zero;
				// The altitude reading grows faster than height: factor = y / 100 + 1, so y = 200
				// gives factor 3 and altitude 600, and y = 50 gives 1.5 and 75. Every branch uses
				// the same formula.
				altitude_factor = this.transform.position.y / 100 + 1;
				this.altitude = (int) (this.transform.position.y * altitude_factor);
				@global.g_Altitude = this.altitude;
				this.transform.localRotation = UnityEngine.Quaternion.Lerp(this.transform.localRotation, UnityEngine.Quaternion.identity, UnityEngine.Time.deltaTime);
				this.transform.localPosition = new UnityEngine.Vector3(this.transform.localPosition.x, UnityEngine.Mathf.Lerp(this.transform.localPosition.y, this.fuelYAlignmentValues[@global.Fighter], UnityEngine.Time.deltaTime), this.transform.localPosition.z);
				// z moves at fuelBackForthSpeed per second. The sign flips when moving positive at
				// z of 100 or more, or moving negative at z of 80 or less. Starting at z 100 with
				// speed -10, the fighter reaches 80 after 2 seconds and then drifts back.
				this.transform.localPosition = new UnityEngine.Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z + this.fuelBackForthSpeed * UnityEngine.Time.deltaTime);
				if(!(this.fuelBackForthSpeed <= 0) && this.transform.localPosition.z >= this.fuelForthThreshold || !(this.fuelBackForthSpeed >= 0) && !(this.transform.localPosition.z > this.fuelBackThreshold))
				{
					this.fuelBackForthSpeed = -this.fuelBackForthSpeed;
				}
				
				// Pedal or arrow input slides local x by 2 units per second, left toward +x and
				// right toward -x; holding both cancels out.
				if(this.hud_script.IsLeftPedalDown || UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow))
				{
					this.transform.localPosition = new UnityEngine.Vector3(this.transform.localPosition.x + 2 * UnityEngine.Time.deltaTime, this.transform.localPosition.y, this.transform.localPosition.z);
				}
				
				if(this.hud_script.IsRightPedalDown || UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow))
				{
					this.transform.localPosition = new UnityEngine.Vector3(this.transform.localPosition.x - 2 * UnityEngine.Time.deltaTime, this.transform.localPosition.y, this.transform.localPosition.z);
				}
				
				// Running out of fuel while locked releases the fighter: gravity returns, the
				// tanker parent is dropped and the state becomes NOT_IN_FUEL.
				if(!(this.fuel > 0))
				{
					this.rigidbody.useGravity = true;
					this.gameObject.transform.parent = null;
					this.fuelState = fuelStates.NOT_IN_FUEL;
				}
			}
			else
			{
				// State 3 is the fill phase. Each step it copies the current fuel to
				// @global.RefueledFuelLeft before filling, sets task flag (2,0), hides the
				// connector and holds the fighter still. Fuel rises by fuelConsumption times 30
				// per second, which is 3 per second with the default 0.1, so 0.4 fills to 1.0 in
				// 0.2 s. Throttle burn at the end of this method still applies meanwhile.
				if(this.fuelState == 3)
				{
					@global.RefueledFuelLeft = this.fuel;
					this.missionManager.SetTaskFlag(2, 0, true);
					this.fuelConnector.active = false;
					this.fuelConnectorIndicator.SetActiveRecursively(false);
					this.rigidbody.velocity = UnityEngine.Vector3.zero;
					altitude_factor = this.transform.position.y / 100 + 1;
					this.altitude = (int) (this.transform.position.y * altitude_factor);
					@global.g_Altitude = this.altitude;
					this.fuel += this.fuelConsumption * UnityEngine.Time.deltaTime * 30;
					// On reaching full, fuel is clamped to 1, task flag (2,1) is set and the next
					// step handles state 4.
					if(!(this.fuel < 1.0F))
					{
						this.missionManager.SetTaskFlag(2, 1, true);
						this.fuel = 1.0F;
						this.fuelState = 4;
					}
				}
				else
				{
					// State 4 releases the fighter with a push of local (0, 0, -70) turned into
					// world space. Forward speed is measured along local -z, so this is 70
					// forward, a speed reading of 350 with factor 5. Turning the throttle control
					// back on relies on it having been cached in state 1.
					if(this.fuelState == 4)
					{
						this.missionManager.SetTaskFlag(2, 2, true);
						this.rigidbody.useGravity = true;
						this.gameObject.transform.parent = null;
						this.rigidbody.velocity = this.transform.TransformDirection(UnityEngine.Vector3.forward * -70);
						this.throttle.SetActiveRecursively(true);
						this.fuelState = fuelStates.REFUEL_DONE;
					}
					else
					{
						// The touchdown sound fires on the step where grounded turns true while
						// @global.FighterIsGrounded still holds the previous false. This check
						// must therefore stay before the global is updated just below. It also
						// needs speed above 50 and no completed mission.
						if(this.grounded && !@global.FighterIsGrounded && this.speed > 50 && @global.MissionCompleted == 0)
						{
							this.FrictionSound.Play();
						}
						
						// On a change of grounded state the fighter is parented to the carrier, so
						// it rides along with the deck, and unparented again on takeoff.
						if(@global.FighterIsGrounded != this.grounded)
						{
							@global.FighterIsGrounded = this.grounded;
							if(this.grounded)
							{
								this.transform.parent = this.theCarrier.transform;
							}
							else
							{
								this.transform.parent = null;
							}
						}
						
						// Forward speed is the negated local z velocity, so the nose points along
						// local -z. Example: local z velocity -120 gives 120 forward, then speed
						// 600 with factor 5, capped at MaxSpeed. The reading is negative when
						// moving backward.
						forward_speed = -this.transform.InverseTransformDirection(this.rigidbody.velocity).z;
						this.speed = (int) (forward_speed * this.SpeedAdjustmentFactor);
						if(this.speed > this.MaxSpeed)
						{
							this.speed = (int) this.MaxSpeed;
						}
						
						@global.g_Speed = this.speed;
						altitude_factor = this.transform.position.y / 100 + 1;
						this.altitude = (int) (this.transform.position.y * altitude_factor);
						@global.g_Altitude = this.altitude;
						// An int divided by a float gives a float fraction, so speed 600 over 1000
						// is 0.6.
						speed_percent = this.speed / this.MaxSpeed;
						// Lift is applied only while gravity is on, which excludes docking. It
						// acts upward in local axes, scaled to the weight (mass times g). Up to 50
						// percent of max speed it is proportional, so speed 300 gives 30 percent
						// of the weight. Up to 80 percent it equals the weight, and above that it
						// is ElevetionForceRatio times the weight.
						if(this.rigidbody.useGravity)
						{
							if(!(speed_percent > 0.5F))
							{
								this.rigidbody.AddRelativeForce(0, speed_percent * this.rigidbody.mass * -UnityEngine.Physics.gravity.y, 0);
							}
							else
							{
								if(!(speed_percent > 0.8F))
								{
									this.rigidbody.AddRelativeForce(0, this.rigidbody.mass * -UnityEngine.Physics.gravity.y, 0);
								}
								else
								{
									this.rigidbody.AddRelativeForce(0, this.ElevetionForceRatio * this.rigidbody.mass * -UnityEngine.Physics.gravity.y, 0);
								}
							}
							
							// At or below StallSpeed a world-space force is added at
							// stall_pullup_point. Where that point is off the center of mass, the
							// force adds torque as well as lift.
							if(this.speed <= this.StallSpeed)
							{
								this.rigidbody.AddForceAtPosition(this.StallElevetionForce, this.stall_pullup_point.position);
							}
						}
					}
				}
			}
		}
		
		// The weather object and water plane follow the fighter on x and z and keep their own
		// height, so they stay centred under it.
		this.unistorm_transform.position = new UnityEngine.Vector3(this.transform.position.x, this.unistorm_transform.position.y, this.unistorm_transform.position.z);
		this.unistorm_transform.position = new UnityEngine.Vector3(this.unistorm_transform.position.x, this.unistorm_transform.position.y, this.transform.position.z);
		this.water_plane.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.water_plane.transform.position.y, this.water_plane.transform.position.z);
		this.water_plane.transform.position = new UnityEngine.Vector3(this.water_plane.transform.position.x, this.water_plane.transform.position.y, this.transform.position.z);
		// The brake is resynced only when the HUD flag differs from the cached brakeIsOn.
		if(this.brakeIsOn != this.hud_script.IsBrakeOn)
		{
			this.BrakeOnOff();
		}
		
		// Gear and hook poll the HUD flags every step and animate only when a flag has changed.
		this.GearUpDown(false);
		this.HookUpDown(false);
		if(this.thePlayer.transform.parent != null || this.grounded)
		{
			this.camera_script.UpdateCamera();
		}
		
		// Burn equals fuelConsumption times the step length times the HUD Throttle, clamped at 0.
		// At Throttle 1 and the default 0.1, a full tank lasts 10 seconds. This runs in every fuel
		// state and feeds the 0 to 1 value to the HUD fuel bar.
		this.fuel -= this.fuelConsumption * UnityEngine.Time.deltaTime * this.hud_script.Throttle;
		if(!(this.fuel >= 0))
		{
			this.fuel = 0;
		}
		
		this.hud_script.SetFuelBar(this.fuel);
	}
	
	/// <summary>
	/// With forceUpdate it only sets the indicator objects from hookIsDown. Otherwise it acts when
	/// the HUD flag changes. If the clip is still playing, only its direction flips, so it reverses
	/// from the current pose. If not, it restarts from the matching end (0 when lowering, length
	/// when raising) and crossfades in.
	/// </summary>
	public virtual void HookUpDown(bool forceUpdate)
	{
		if(forceUpdate)
		{
			this.hookUp.active = !this.hookIsDown;
			this.hookDown.active = this.hookIsDown;
		}
		else
		{
			if(this.hookIsDown != this.hud_script.IsHookDown)
			{
				this.hookIsDown = this.hud_script.IsHookDown;
				if(this.anim["hook_up_down"].enabled)
				{
					this.anim["hook_up_down"].speed = !this.hookIsDown ? -1 : 1;
				}
				else
				{
					this.anim["hook_up_down"].speed = !this.hookIsDown ? -1 : 1;
					this.anim["hook_up_down"].time = !this.hookIsDown ? this.anim["hook_up_down"].length : 0;
					this.anim.CrossFade("hook_up_down");
				}
				
				this.hookUp.active = !this.hookIsDown;
				this.hookDown.active = this.hookIsDown;
			}
		}
	}
	
	/// <summary>
	/// Works like HookUpDown with the clip direction reversed: speed 1 from time 0 raises the gear
	/// and -1 from the end lowers it. The gear sound plays on every HUD change.
	/// </summary>
	public virtual void GearUpDown(bool forceUpdate)
	{
		if(forceUpdate)
		{
			this.gearUp.active = !this.gearIsDown;
			this.gearDown.active = this.gearIsDown;
		}
		else
		{
			if(this.gearIsDown != this.hud_script.IsGearDown)
			{
				this.GearUpDownSound.Play();
				this.gearIsDown = this.hud_script.IsGearDown;
				if(this.anim["gear_up_down"].enabled)
				{
					this.gearUp.active = false;
					this.gearDown.active = true;
					this.anim["gear_up_down"].speed = !this.gearIsDown ? 1 : -1;
				}
				else
				{
					this.anim["gear_up_down"].speed = !this.gearIsDown ? 1 : -1;
					this.anim["gear_up_down"].time = !this.gearIsDown ? 0 : this.anim["gear_up_down"].length;
					this.anim.CrossFade("gear_up_down");
				}
				
				this.gearUp.active = !this.gearIsDown;
				this.gearDown.active = this.gearIsDown;
			}
		}
	}
	
	/// <summary>
	/// Brake torque goes only to the two rear wheels (BrakeForce, 200 by default), and releasing
	/// sets it to 0. Caching brakeIsOn means FixedUpdate calls this again only after the next HUD
	/// change.
	/// </summary>
	public virtual void BrakeOnOff()
	{
		if(!this.hud_script.IsBrakeOn)
		{
			this.collider_rl_wheel.brakeTorque = 0;
			this.collider_rr_wheel.brakeTorque = 0;
			this.brakeOn.active = false;
			this.brakeOff.active = true;
		}
		else
		{
			this.collider_rl_wheel.brakeTorque = this.BrakeForce;
			this.collider_rr_wheel.brakeTorque = this.BrakeForce;
			this.brakeOn.active = true;
			this.brakeOff.active = false;
		}
		
		this.brakeIsOn = this.hud_script.IsBrakeOn;
	}
	
	/// <summary>
	/// A six-state machine: 0 is neutral, -2 swinging left (clip forward), -1 held left (clip
	/// finished) and -3 returning (clip backward); 2, 1 and 3 mirror these for the right. The state
	/// is read once, so each call makes at most one transition. Pressing again mid-return flips the
	/// clip direction without restarting it.
	/// </summary>
	public virtual void RudderTurnLeftRight(float leftRight)
	{
		int lrstatus = 0;
		int lrstatus_2 = 0;
		lrstatus = this.rudderState;
		// From neutral, negative input starts the left clip from 0 and positive input starts the
		// right one. Zero input centres the nose wheel on the ground and crossfades to the neutral
		// loop if it is not already playing.
		if(lrstatus == 0)
		{
			if(!(leftRight >= 0))
			{
				this.anim["rudder_turn_left"].speed = 1;
				this.anim["rudder_turn_left"].time = 0;
				this.anim.CrossFade("rudder_turn_left");
				this.rudderState = -2;
			}
			else
			{
				if(!(leftRight <= 0))
				{
					this.anim["rudder_turn_right"].speed = 1;
					this.anim["rudder_turn_right"].time = 0;
					this.anim.CrossFade("rudder_turn_right");
					this.rudderState = 2;
				}
				else
				{
					if(this.grounded)
					{
						this.collider_f_wheel.steerAngle = 0;
					}
					
					if(!this.anim["rudder_neutral"].enabled)
					{
						this.anim.CrossFade("rudder_neutral");
					}
				}
			}
		}
		else
		{
			// From a held position, releasing or reversing the input plays the clip backward from
			// its end.
			if(lrstatus == -1)
			{
				if(!(leftRight < 0))
				{
					this.anim["rudder_turn_left"].speed = -1;
					this.anim["rudder_turn_left"].time = this.anim["rudder_turn_left"].length;
					this.anim.Play("rudder_turn_left");
					this.rudderState = -3;
				}
			}
			else
			{
				if(lrstatus == 1)
				{
					if(!(leftRight > 0))
					{
						this.anim["rudder_turn_right"].speed = -1;
						this.anim["rudder_turn_right"].time = this.anim["rudder_turn_right"].length;
						this.anim.Play("rudder_turn_right");
						this.rudderState = 3;
					}
				}
				else
				{
					if(lrstatus == -2)
					{
						if(!this.anim["rudder_turn_left"].enabled)
						{
							this.rudderState = -1;
						}
						else
						{
							if(!(leftRight < 0))
							{
								this.anim["rudder_turn_left"].speed = -1;
								this.rudderState = -3;
							}
						}
					}
					else
					{
						if(lrstatus == 2)
						{
							if(!this.anim["rudder_turn_right"].enabled)
							{
								this.rudderState = 1;
							}
							else
							{
								if(!(leftRight > 0))
								{
									this.anim["rudder_turn_right"].speed = -1;
									this.rudderState = 3;
								}
							}
						}
						else
						{
							if(lrstatus == -3)
							{
								if(!this.anim["rudder_turn_left"].enabled)
								{
									this.rudderState = 0;
								}
								else
								{
									if(!(leftRight >= 0))
									{
										if(this.grounded)
										{
											this.collider_f_wheel.steerAngle = 0;
										}
										
										this.anim["rudder_turn_left"].speed = 1;
										this.rudderState = -2;
									}
								}
							}
							else
							{
								// The right-side return ends when the clip time reaches 0; the
								// left side at the -3 check above ends when its clip stops.
								if(lrstatus == 3)
								{
									if(!(this.anim["rudder_turn_right"].time > 0))
									{
										this.rudderState = 0;
									}
									else
									{
										if(!(leftRight <= 0))
										{
											if(this.grounded)
											{
												this.collider_f_wheel.steerAngle = 0;
											}
											
											this.anim["rudder_turn_right"].speed = 1;
											this.rudderState = 2;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		// The effect follows the state after the transition. States -1 and -2 steer the nose wheel
		// to minus GroundTurnAngle on the ground, or add YawForce times leftRight about local y in
		// the air; 1 and 2 mirror this. Other states centre the wheel on the ground and add no
		// torque. Example: leftRight -0.5 in the air gives torque -1500.
		lrstatus_2 = this.rudderState;
		if(lrstatus_2 == -1 || lrstatus_2 == -2)
		{
			if(this.grounded)
			{
				this.collider_f_wheel.steerAngle = -this.GroundTurnAngle;
			}
			else
			{
				this.rigidbody.AddRelativeTorque(0, this.YawForce * leftRight, 0);
			}
		}
		else
		{
			if(lrstatus_2 == 1 || lrstatus_2 == 2)
			{
				if(this.grounded)
				{
					this.collider_f_wheel.steerAngle = this.GroundTurnAngle;
				}
				else
				{
					this.rigidbody.AddRelativeTorque(0, this.YawForce * leftRight, 0);
				}
			}
			else
			{
				if(this.grounded)
				{
					this.collider_f_wheel.steerAngle = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the same six-state pattern as the rudder, driving the elevator and both flaps together
	/// but checking only the elevator clip. Negative upDown plays elevetor_down with flaps up
	/// (state -2), and positive plays elevetor_up with flaps down (state 2).
	/// </summary>
	public virtual void ElevetorUpDown(int upDown, float forceRate)
	{
		int elstatus = 0;
		int elstatus_3 = 0;
		elstatus = this.elevetorState;
		if(elstatus == 0)
		{
			if(upDown < 0)
			{
				this.anim["elevetor_down"].speed = 1;
				this.anim["elevetor_down"].time = 0;
				this.anim["flaps_left_up"].speed = 1;
				this.anim["flaps_left_up"].time = 0;
				this.anim["flaps_right_up"].speed = 1;
				this.anim["flaps_right_up"].time = 0;
				this.anim.Play("elevetor_down");
				this.anim.Play("flaps_left_up");
				this.anim.Play("flaps_right_up");
				this.elevetorState = -2;
			}
			else
			{
				if(upDown > 0)
				{
					this.anim["elevetor_up"].speed = 1;
					this.anim["elevetor_up"].time = 0;
					this.anim["flaps_left_down"].speed = 1;
					this.anim["flaps_left_down"].time = 0;
					this.anim["flaps_right_down"].speed = 1;
					this.anim["flaps_right_down"].time = 0;
					this.anim.Play("elevetor_up");
					this.anim.Play("flaps_left_down");
					this.anim.Play("flaps_right_down");
					this.elevetorState = 2;
				}
				else
				{
					if(!this.anim["elevetor_neutral"].enabled)
					{
						this.anim.CrossFade("elevetor_neutral");
						this.anim.CrossFade("flaps_left_neutral");
						this.anim.CrossFade("flaps_right_neutral");
					}
				}
			}
		}
		else
		{
			if(elstatus == -1)
			{
				if(upDown >= 0)
				{
					this.anim["elevetor_down"].speed = -1;
					this.anim["flaps_left_up"].speed = -1;
					this.anim["flaps_right_up"].speed = -1;
					this.anim["elevetor_down"].time = this.anim["elevetor_down"].length;
					this.anim["flaps_left_up"].time = this.anim["flaps_left_up"].length;
					this.anim["flaps_right_up"].time = this.anim["flaps_right_up"].length;
					this.anim.Play("elevetor_down");
					this.anim.Play("flaps_left_up");
					this.anim.Play("flaps_right_up");
					this.elevetorState = -3;
				}
			}
			else
			{
				if(elstatus == 1)
				{
					if(upDown <= 0)
					{
						this.anim["elevetor_up"].speed = -1;
						this.anim["flaps_left_down"].speed = -1;
						this.anim["flaps_right_down"].speed = -1;
						this.anim["elevetor_up"].time = this.anim["elevetor_up"].length;
						this.anim["flaps_left_down"].time = this.anim["flaps_left_down"].length;
						this.anim["flaps_right_down"].time = this.anim["flaps_right_down"].length;
						this.anim.Play("elevetor_up");
						this.anim.Play("flaps_left_down");
						this.anim.Play("flaps_right_down");
						this.elevetorState = 3;
					}
				}
				else
				{
					if(elstatus == -2)
					{
						if(!this.anim["elevetor_down"].enabled)
						{
							this.elevetorState = -1;
						}
						else
						{
							if(upDown >= 0)
							{
								this.anim["elevetor_down"].speed = -1;
								this.anim["flaps_left_up"].speed = -1;
								this.anim["flaps_right_up"].speed = -1;
								this.elevetorState = -3;
							}
						}
					}
					else
					{
						if(elstatus == 2)
						{
							if(!this.anim["elevetor_up"].enabled)
							{
								this.elevetorState = 1;
							}
							else
							{
								if(upDown <= 0)
								{
									this.anim["elevetor_up"].speed = -1;
									this.anim["flaps_left_down"].speed = -1;
									this.anim["flaps_right_down"].speed = -1;
									this.elevetorState = 3;
								}
							}
						}
						else
						{
							if(elstatus == -3)
							{
								if(!this.anim["elevetor_down"].enabled)
								{
									this.elevetorState = 0;
								}
								else
								{
									if(upDown < 0)
									{
										this.anim["elevetor_down"].speed = 1;
										this.anim["flaps_left_up"].speed = 1;
										this.anim["flaps_right_up"].speed = 1;
										this.elevetorState = -2;
									}
								}
							}
							else
							{
								if(elstatus == 3)
								{
									if(!this.anim["elevetor_up"].enabled)
									{
										this.elevetorState = 0;
									}
									else
									{
										if(upDown > 0)
										{
											this.anim["elevetor_up"].speed = 1;
											this.anim["flaps_left_down"].speed = 1;
											this.anim["flaps_right_down"].speed = 1;
											this.elevetorState = 2;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		// Only while airborne: states -1 and -2 add PitchForce times forceRate about local x, and
		// 1 and 2 add the negative. forceRate 0.5 gives 1500.
		if(!this.grounded)
		{
			elstatus_3 = this.elevetorState;
			if(elstatus_3 == -1 || elstatus_3 == -2)
			{
				this.rigidbody.AddRelativeTorque(this.PitchForce * forceRate, 0, 0);
			}
			else
			{
				if(elstatus_3 == 1 || elstatus_3 == 2)
				{
					this.rigidbody.AddRelativeTorque(-this.PitchForce * forceRate, 0, 0);
				}
			}
		}
	}
	
	/// <summary>
	/// A proportional variant that neither reads nor changes elevetorState. It freezes clips at
	/// fraction t of their length (speed 0) and crossfades to that pose, so t 0.5 is halfway.
	/// Positive upDown uses elevetor_down with flaps up, and negative uses elevetor_up with flaps
	/// down. Torque scales with the signed upDown: 0.5 with forceRate 1 gives 1500. Zero returns to
	/// the neutral loops.
	/// </summary>
	public virtual void ElevetorLinearUpDown(float upDown, float forceRate, float t)
	{
		if(!(upDown <= 0))
		{
			this.anim["elevetor_down"].time = this.anim["elevetor_down"].length * t;
			this.anim["elevetor_down"].speed = 0;
			this.anim.CrossFade("elevetor_down");
			this.anim["flaps_left_up"].time = this.anim["flaps_left_up"].length * t;
			this.anim["flaps_left_up"].speed = 0;
			this.anim.CrossFade("flaps_left_up");
			this.anim["flaps_right_up"].time = this.anim["flaps_right_up"].length * t;
			this.anim["flaps_right_up"].speed = 0;
			this.anim.CrossFade("flaps_right_up");
			if(!this.grounded)
			{
				this.rigidbody.AddRelativeTorque(this.PitchForce * forceRate * upDown, 0, 0);
			}
		}
		else
		{
			if(!(upDown >= 0))
			{
				this.anim["elevetor_up"].time = this.anim["elevetor_up"].length * t;
				this.anim["elevetor_up"].speed = 0;
				this.anim.CrossFade("elevetor_up");
				this.anim["flaps_left_down"].time = this.anim["flaps_left_down"].length * t;
				this.anim["flaps_left_down"].speed = 0;
				this.anim.CrossFade("flaps_left_down");
				this.anim["flaps_right_down"].time = this.anim["flaps_right_down"].length * t;
				this.anim["flaps_right_down"].speed = 0;
				this.anim.CrossFade("flaps_right_down");
				if(!this.grounded)
				{
					this.rigidbody.AddRelativeTorque(this.PitchForce * forceRate * upDown, 0, 0);
				}
			}
			else
			{
				this.anim.CrossFade("elevetor_neutral");
				this.anim.CrossFade("flaps_left_neutral");
				this.anim.CrossFade("flaps_right_neutral");
			}
		}
	}
	
	/// <summary>
	/// Same six-state pattern again. Negative leftRight raises the left aileron and lowers the
	/// right (state -2); positive does the opposite (state 2).
	/// </summary>
	public virtual void AileronLeftRight(int leftRight, float forceRate)
	{
		int arstatus = 0;
		int arstatus_2 = 0;
		arstatus = this.aileronState;
		if(arstatus == 0)
		{
			if(leftRight < 0)
			{
				this.anim["aileron_left_up"].time = 0;
				this.anim["aileron_left_up"].speed = 1;
				this.anim["aileron_right_down"].time = 0;
				this.anim["aileron_right_down"].speed = 1;
				this.anim.Play("aileron_left_up");
				this.anim.Play("aileron_right_down");
				this.aileronState = -2;
			}
			else
			{
				if(leftRight > 0)
				{
					this.anim["aileron_left_down"].time = 0;
					this.anim["aileron_left_down"].speed = 1;
					this.anim["aileron_right_up"].time = 0;
					this.anim["aileron_right_up"].speed = 1;
					this.anim.Play("aileron_left_down");
					this.anim.Play("aileron_right_up");
					this.aileronState = 2;
				}
				else
				{
					if(!this.anim["aileron_left_neutral"].enabled)
					{
						this.anim.CrossFade("aileron_left_neutral");
					}
					
					if(!this.anim["aileron_right_neutral"].enabled)
					{
						this.anim.CrossFade("aileron_right_neutral");
					}
				}
			}
		}
		else
		{
			if(arstatus == -1)
			{
				if(leftRight >= 0)
				{
					this.anim["aileron_left_up"].speed = -1;
					this.anim["aileron_right_down"].speed = -1;
					this.anim["aileron_left_up"].time = this.anim["aileron_left_up"].length;
					this.anim["aileron_right_down"].time = this.anim["aileron_right_down"].length;
					this.anim.Play("aileron_left_up");
					this.anim.Play("aileron_right_down");
					this.aileronState = -3;
				}
			}
			else
			{
				if(arstatus == 1)
				{
					if(leftRight <= 0)
					{
						this.anim["aileron_left_down"].speed = -1;
						this.anim["aileron_right_up"].speed = -1;
						this.anim["aileron_left_down"].time = this.anim["aileron_left_down"].length;
						this.anim["aileron_right_up"].time = this.anim["aileron_right_up"].length;
						this.anim.Play("aileron_left_down");
						this.anim.Play("aileron_right_up");
						this.aileronState = 3;
					}
				}
				else
				{
					if(arstatus == -2)
					{
						if(!this.anim["aileron_left_up"].enabled)
						{
							this.aileronState = -1;
						}
						else
						{
							if(leftRight >= 0)
							{
								this.anim["aileron_left_up"].speed = -1;
								this.anim["aileron_right_down"].speed = -1;
								this.aileronState = -3;
							}
						}
					}
					else
					{
						if(arstatus == 2)
						{
							// State 2 counts as finished once the right clip's time leaves the
							// open range between 0 and its length, rather than by the clip's
							// enabled flag.
							if(!(this.anim["aileron_right_up"].time < this.anim["aileron_right_up"].length) || !(this.anim["aileron_right_up"].time > 0))
							{
								this.aileronState = 1;
							}
							else
							{
								if(leftRight <= 0)
								{
									this.anim["aileron_left_down"].speed = -1;
									this.anim["aileron_right_up"].speed = -1;
									this.aileronState = 3;
								}
							}
						}
						else
						{
							if(arstatus == -3)
							{
								if(!this.anim["aileron_left_up"].enabled)
								{
									this.aileronState = 0;
								}
								else
								{
									if(leftRight < 0)
									{
										this.anim["aileron_left_up"].speed = 1;
										this.anim["aileron_right_down"].speed = 1;
										this.aileronState = -2;
									}
								}
							}
							else
							{
								if(arstatus == 3)
								{
									if(!this.anim["aileron_right_up"].enabled)
									{
										this.aileronState = 0;
									}
									else
									{
										if(leftRight > 0)
										{
											this.anim["aileron_left_down"].speed = 1;
											this.anim["aileron_right_up"].speed = 1;
											this.aileronState = 2;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		// Only while airborne: states -1 and -2 add minus RollForce times forceRate about local z,
		// and 1 and 2 add the positive value.
		if(!this.grounded)
		{
			arstatus_2 = this.aileronState;
			if(arstatus_2 == -1 || arstatus_2 == -2)
			{
				this.rigidbody.AddRelativeTorque(0, 0, -this.RollForce * forceRate);
			}
			else
			{
				if(arstatus_2 == 1 || arstatus_2 == 2)
				{
					this.rigidbody.AddRelativeTorque(0, 0, this.RollForce * forceRate);
				}
			}
		}
	}
	
	/// <summary>
	/// A proportional variant that leaves aileronState alone. Positive leftRight poses left up and
	/// right down at fraction t and adds minus RollForce times forceRate times leftRight. Negative
	/// leftRight poses the other pair and negates the input, so the torque is positive: -0.4 with
	/// forceRate 1 gives 1200. Zero returns both ailerons to neutral.
	/// </summary>
	public virtual void AileronLinearLeftRight(float leftRight, float forceRate, float t, float dir_y)
	{
		if(!(leftRight <= 0))
		{
			this.anim["aileron_left_up"].time = this.anim["aileron_left_up"].length * t;
			this.anim["aileron_left_up"].speed = 0;
			this.anim.CrossFade("aileron_left_up");
			this.anim["aileron_right_down"].time = this.anim["aileron_right_down"].length * t;
			this.anim["aileron_right_down"].speed = 0;
			this.anim.CrossFade("aileron_right_down");
			if(!this.grounded)
			{
				this.rigidbody.AddRelativeTorque(0, 0, -this.RollForce * forceRate * leftRight);
			}
		}
		else
		{
			if(!(leftRight >= 0))
			{
				this.anim["aileron_left_down"].time = this.anim["aileron_left_down"].length * t;
				this.anim["aileron_left_down"].speed = 0;
				this.anim.CrossFade("aileron_left_down");
				this.anim["aileron_right_up"].time = this.anim["aileron_right_up"].length * t;
				this.anim["aileron_right_up"].speed = 0;
				this.anim.CrossFade("aileron_right_up");
				if(!this.grounded)
				{
					leftRight = -leftRight;
					this.rigidbody.AddRelativeTorque(0, 0, this.RollForce * forceRate * leftRight);
				}
			}
			else
			{
				this.anim.CrossFade("aileron_left_neutral");
				this.anim.CrossFade("aileron_right_neutral");
			}
		}
	}
	
}
