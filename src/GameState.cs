/// <summary>
/// Game state.
/// </summary>
public enum GameState {
	Help,
	Init,
	Playing,
	Pause,
	Over
}
