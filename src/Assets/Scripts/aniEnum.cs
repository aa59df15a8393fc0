// the Spine animation names of a unit
public enum aniEnum
{
	attack1,
	attack2,
	attack3,
	behit,
	death,
	idle,
	idleNoKing,
	run,
	win
}
