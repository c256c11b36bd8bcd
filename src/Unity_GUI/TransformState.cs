namespace Unity_GUI{
	/// <summary>
	/// Transform state.
	/// </summary>
	public enum TransformState{
		FadeIn,
		FadeOut,
		Complete
	}
}
