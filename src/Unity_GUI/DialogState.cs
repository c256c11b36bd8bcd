namespace Unity_GUI{
	/// <summary>
	/// Dialog state.
	/// </summary>
	public enum DialogState {
		Resume,
		Stop
	}
}
