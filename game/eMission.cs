/// <summary>
/// Mission kinds numbered 0 to 2: take-off, landing, refuelling.
/// </summary>
public enum eMission {
	TAKE_OFF = 0,
	LANDING = 1,
	REFUEL = 2,
}
