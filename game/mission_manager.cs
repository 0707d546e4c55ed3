/*
 * Tracks task flags for the mission in global.Mission and ends that mission on success, crash or
 * timeout. Start picks one of three flag arrays as Tasks: take-off, landing, or refuel for any
 * other mission id. Start also clears the global result values. Each ending writes a result into
 * global.MissionCompleted, starts the completion countdown and locks the camera, and most endings
 * also hide the HUD. Other code sets the flags through SetTaskFlag or TaskDone, while Update
 * checks the conditions that close each mission.
 */
using UnityEngine;

[System.Serializable]
public class mission_manager : MonoBehaviour{
	public GameObject theModel;
	public GameObject theEngine;
	public GameObject theShadow;
	public GameObject brokenFighter;
	private GameObject hud;
	
	private fighter fighter_script;
	
	/// <summary>
	/// Task counts are fixed: four take-off flags, three landing flags and six refuel flags.
	/// Indices come from the task enums used in Update.
	/// </summary>
	private bool[] TakeOffTasks = new bool[4];
	private bool[] LandingTasks = new bool[3];
	private bool[] RefuelTasks = new bool[6];
	
	/// <summary>
	/// Tasks points at one of the three arrays, so TaskDone and SetTaskFlag for the current mission
	/// write to the same flags.
	/// </summary>
	private bool[] Tasks;
	
	public int TaskIndex = 0;
	
	// Use this for initialization
	public void Start(){
		// The HUD may not exist yet, so Update repeats this lookup while hud is null.
		hud = GameObject.Find("HUD_NGUI/UI Root (2D)/Camera/Anchor/Panel/hud");
		fighter_script = GetComponent("fighter") as fighter;
		ResetAllFlags(global.Mission);
		switch(global.Mission){
			case (int)eMission.TAKE_OFF:
				Tasks = TakeOffTasks;
				break;
			case (int)eMission.LANDING:
				Tasks = LandingTasks;
				break;
			default:
				Tasks = RefuelTasks;
				break;
		}
		global.MissionCompleted = 0;
		global.MissionCompletedCountingDown = 0;
	}
	
	/// <summary>
	/// Hides the model, engine and shadow, and freezes the rigidbody's rotation while leaving its
	/// position free.
	/// </summary>
	public void CrashDisable(){
		theModel.SetActiveRecursively(false);
		theEngine.SetActiveRecursively(false);
		theShadow.SetActiveRecursively(false);
		transform.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
	}
	
	/// <summary>
	/// After a -3 or -2 crash has hidden the model, later calls return at once. Any other id only
	/// runs the shared ending steps, without effects.
	/// </summary>
	public void Crash(int id){
		if(theModel.active == false)
			return;
		global.MissionCompleted = id;
		
		if(id == -3){
			//Crash
			CrashDisable();
			Object explosion = Instantiate(Resources.Load("CrashExplosion"), transform.position, Quaternion.identity);
			
			
			if(brokenFighter != null){
				brokenFighter.SetActiveRecursively(true);
				brokenFighter.transform.position = transform.position;
				brokenFighter.transform.rotation = transform.rotation;
				// Each broken piece takes the fighter's current velocity, so the debris keeps
				// moving the way the fighter was moving.
				Rigidbody[] rigidbodies = brokenFighter.GetComponentsInChildren(typeof(Rigidbody)) as Rigidbody[];
				if(rigidbodies != null){
					for(int i = 0; i < rigidbodies.Length; i++)
						rigidbodies[i].velocity = rigidbody.velocity;
				}
	
			}
			
			
		}
		else if(id == -2){
			
			CrashDisable();
			Object splash = Instantiate(Resources.Load("CrashSplash"), transform.position, Quaternion.identity);
		}
		hud.SetActiveRecursively(false);
		global.MissionCompletedCountingDown = global.MissionCompletedCountingDownSeconds;
		
		fighter_script.cameraState = cameraStates.LOCKED;
	}
	
	/// <summary>
	/// The arguments are boxed objects. index must hold an int and bValue a bool, or the unboxing
	/// casts throw. An unknown mission is ignored.
	/// </summary>
	public void SetTaskFlag(object mission, object index, object bValue){
		switch(mission){
			case (int)eMission.TAKE_OFF:
				TakeOffTasks[(int)index] = (bool)bValue;
				break;
			case (int)eMission.LANDING:
				LandingTasks[(int)index] = (bool)bValue;
				break;
			case (int)eMission.REFUEL:
				RefuelTasks[(int)index] = (bool)bValue;
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Returns false for a mission that matches no case.
	/// </summary>
	public bool GetTaskFlag(object mission, object index){
		bool bRet = false;
		switch(mission){
			case (int)eMission.TAKE_OFF:
				bRet = TakeOffTasks[(int)index];
				break;
			case (int)eMission.LANDING:
				bRet = LandingTasks[(int)index];
				break;
			case (int)eMission.REFUEL:
				bRet = RefuelTasks[(int)index];
				break;
			default:
				break;
		}	
		return bRet;
	}
	
	public void ResetAllFlags(object mission){
		int i = 0;
		switch(mission){
			case (int)eMission.TAKE_OFF:
				for(i=0; i<TakeOffTasks.Length; i++){
					TakeOffTasks[i] = false;
				}
				break;
			case (int)eMission.LANDING:
				for(i=0; i<LandingTasks.Length; i++){
					LandingTasks[i] = false;
				}
				break;
			case (int)eMission.REFUEL:
				for(i=0; i<RefuelTasks.Length; i++){
					RefuelTasks[i] = false;
				}
				break;
			default:
				break;
		}
		return ;
	}
	
	/// <summary>
	/// Marks tasks strictly in order: the flag at TaskIndex is set whichever task was actually met.
	/// For take-off, the fourth call reaches Tasks.Length and gives a success result of 1, without
	/// hiding the HUD. Callers must stop after completion, because TaskIndex then equals the array
	/// length.
	/// </summary>
	public void TaskDone(){
		Tasks[TaskIndex] = true;
		TaskIndex++;
		
		if(TaskIndex>= Tasks.Length){
			global.MissionCompleted = 1;
			global.MissionCompletedCountingDown = global.MissionCompletedCountingDownSeconds;
			fighter_script.cameraState = cameraStates.LOCKED;
		}
	}
	 
	public void Update() {
		if(hud == null){
			hud = GameObject.Find("HUD_NGUI/UI Root (2D)/Camera/Anchor/Panel/hud");
		}
		// Once any result is set, no further mission checks run.
		if(global.MissionCompleted !=0 || fighter_script.cameraState == cameraStates.INIT)
			return;
		switch(global.Mission){
			case (int)eMission.TAKE_OFF:
				// Reaching altitude 5000 counts only after the top-view task is done, and only
				// until the height task is set.
				if(Tasks[(int)TakeOffTask.CHANGE_TO_TOP_VIEW] && (!Tasks[(int)TakeOffTask.REACH_TARJET_HEIGHT]) && (fighter_script.altitude >= 5000)){
					TaskDone();
				}
				else if(fighter_script.timer <= 0){
					if(!Tasks[(int)TakeOffTask.REACH_TARJET_HEIGHT]){
						global.MissionCompleted = (int)currentMissionState.TIMEOUT;
						fighter_script.timer = 0;
						hud.SetActiveRecursively(false);
						global.MissionCompletedCountingDown = global.MissionCompletedCountingDownSeconds;
						fighter_script.cameraState = cameraStates.LOCKED;
					}
				}
				break;
			case (int)eMission.LANDING:
				// A full stop ends the landing only if either landing flag is set. The landed fuel
				// is recorded and the refueled amount is zeroed.
				if(global.g_Speed <= 0){
					if(LandingTasks[(int)LandingTask.LANDING_ON_CARRIER] || LandingTasks[(int)LandingTask.LANDING_TRAINING_TARGET]){
						LandingTasks[(int)LandingTask.REFUELED] = true;
						global.MissionCompleted = 1;
						hud.SetActiveRecursively(false);
						global.RefueledFuelLeft = 0;
						global.LandedFuelLeft = fighter_script.fuel;
						global.MissionCompletedCountingDown = global.MissionCompletedCountingDownSeconds;
						fighter_script.cameraState = cameraStates.LOCKED;
					}
				}
				break;
			case (int)eMission.REFUEL:
				// Refuel needs a full stop plus all four earlier steps. Only then is the REFUELED
				// flag set.
				if(global.g_Speed <= 0 &&RefuelTasks[(int)refuleTask.LANDING_ON_DECK] && RefuelTasks[(int)refuleTask.GET_OUT_OF_COCKPIT] 
					&& RefuelTasks[(int)refuleTask.PREPARE_FUEL_NOZZLE] && RefuelTasks[(int)refuleTask.PUT_IN_FUEL_NOZZLE]){
					RefuelTasks[(int)refuleTask.REFUELED] = true;
					global.MissionCompleted = 1;
					hud.SetActiveRecursively(false);
					global.LandedFuelLeft = fighter_script.fuel;
					global.MissionCompletedCountingDown = global.MissionCompletedCountingDownSeconds;
					fighter_script.cameraState = cameraStates.LOCKED;
				}
				break;
			default:
				break;
		}
	}
		
	public void Main(){
	}
}
