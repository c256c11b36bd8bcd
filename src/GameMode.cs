/// <summary>
/// Game mode.
/// </summary>
public enum GameMode {
	General,
	Boss
}
