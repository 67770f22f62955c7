/// <summary>
/// What the horse is doing, for the animation ThirdPersonController picks.
/// </summary>
public enum CharacterState
{
	Idle = 0,
	Running = 1,
	Jumping = 2
}
