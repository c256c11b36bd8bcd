/// <summary>
/// Game Over state.
/// </summary>
public enum OverState {
	None,
	Save,
	Complete
}
