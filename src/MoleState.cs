/// <summary>
/// Mole state.
/// </summary>
public enum MoleState {
	Hurt,
	HurtDown,
	MoveUp,
	MoveDown,
	Top,
	Bottom,
	None
}
