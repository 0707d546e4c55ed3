/// <summary>
/// Take-off tasks in order: zone entry 0, lined up 1, catapult end 2, target height 3.
/// </summary>
public enum TakeOffTask {
	CHANGE_TO_TOP_VIEW = 2,
	REACH_TARJET_HEIGHT = 3,
}
