/// <summary>
/// Mission state values; its one member, TIMEOUT, is minus one.
/// </summary>
public enum currentMissionState {
	TIMEOUT = -1,
}
