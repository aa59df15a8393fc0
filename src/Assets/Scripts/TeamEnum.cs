// the sides of the battle; the names are the units' object tags: A, B the player, C, D the enemy, Z neutral
public enum TeamEnum
{
	A,
	B,
	C,
	D,
	Z
}
