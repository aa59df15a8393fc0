// the states of a unit in battle
public enum CStates
{
	Idle,
	Walking,
	Attack,
	Behit,
	Death,
	Win,
	start,
	H,
	idleNoking
}
