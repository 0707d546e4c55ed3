/// <summary>
/// Refuel task flags: 0 to 2 are set by the fighter while refuelling, 3 by a deck landing, 5 when
/// the mission is won.
/// </summary>
public enum refuleTask {
	GET_OUT_OF_COCKPIT = 0,
	PREPARE_FUEL_NOZZLE = 1,
	PUT_IN_FUEL_NOZZLE = 2,
	LANDING_ON_DECK = 3,
	REFUELED = 5,
}
