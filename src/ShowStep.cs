/// <summary>
/// A one-shot flag: None becomes Show, the action runs, then it is set to Complete.
/// </summary>
public enum ShowStep{
	None,
	Show,
	Complete
}
