/// <summary>
/// Backward state.
/// </summary>
public enum BackwardState {
	Three,
	Two,
	One,
	GO1,
	GO2,
	Complete
}
