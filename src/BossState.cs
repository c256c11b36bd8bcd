/// <summary>
/// Boss state.
/// </summary>
public enum BossState {
	None,
	First,
	Second,
	Third
}
