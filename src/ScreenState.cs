/// <summary>
/// Menu.Update switches this to Game when the mask fade reaches FadeOut.
/// </summary>
public enum ScreenState {
	Menu,
	Game
}
