/// <summary>
/// Values of fighter.fuelState: 0 normal flight, 1 attaching, 2 in formation, 3 transferring, 4
/// full, 5 released.
/// </summary>
public static class fuelStates
{
	public const int NOT_IN_FUEL = 0;
	public const int LOCK_ELEVETOR_DOWN = 2;
	public const int REFUEL_DONE = 5;
}
