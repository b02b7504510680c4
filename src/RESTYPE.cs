/// <summary>
/// What a character's price is paid in: coins, or one of the stored totals of distance, fire deaths and plays.
/// </summary>
public enum RESTYPE {
	COINS,
	DISTANCE,
	FIREDEATHS,
	PLAYS
}
