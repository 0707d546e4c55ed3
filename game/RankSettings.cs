/// <summary>
/// What a pilot rank allows: the take-off time limit in seconds, the fuel a landing or a refuel
/// mission starts with, and whether landing and refuelling are unlocked.
/// </summary>
public class RankSettings
{
	public float takeOffTimeLimit;
	public float landingFuel;
	public float refuelFuel;
	public bool landingUnlocked;
	public bool refuelUnlocked;

	public RankSettings(float takeOffTimeLimit, float landingFuel, float refuelFuel, bool landingUnlocked, bool refuelUnlocked)
	{
		this.takeOffTimeLimit = takeOffTimeLimit;
		this.landingFuel = landingFuel;
		this.refuelFuel = refuelFuel;
		this.landingUnlocked = landingUnlocked;
		this.refuelUnlocked = refuelUnlocked;
	}
}
