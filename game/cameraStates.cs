/// <summary>
/// Values of fighter.cameraState: 0 approach, 1 follow, 2 fly-by, 3 mission over.
/// </summary>
public static class cameraStates
{
	public const int INIT = 0;
	public const int MOVING = 1;
	public const int LOCKED = 3;
}
