/// <summary>
/// Mole type.
/// </summary>
public enum MoleType {
	AddTime,
	General,
	General2,
	Cute,
	Boss
}
