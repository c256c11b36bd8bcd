/// <summary>
/// Touch state.
/// </summary>
public enum TouchState {
	Up,
	Down
}
